/*
 * Keeps one process-wide UI culture and pushes it into the static Culture property of every class
 * named Resources in the loaded assemblies. A private singleton, built in the static constructor,
 * records the qualifying assemblies that are already loaded. It also records those loaded later
 * through the AppDomain AssemblyLoad event, and syncRoot guards this list. Setting Culture updates
 * the calling thread's UI culture, recomputes the right-to-left flag and rewrites the resource
 * culture of every recorded assembly under the same lock. SetRightToLeft and its extension form
 * apply that flag to a WinForms control.
 */
using MivaTro.Enterprise.Infrastructure.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.Localization
{
	public class AssemblyLocalization
    {
        /// <summary>
        /// Set from the UI culture of whichever thread first touches the type; after that, only the
        /// Culture setter changes it.
        /// </summary>
        private static CultureInfo cultureInfo;
        private static Boolean isRightToLeft;
        private static AssemblyLocalization instance;
        private List<Assembly> loadedAssemblies;
        private Object syncRoot;

        static AssemblyLocalization()
        {
            // The instance is built before cultureInfo is read, so cultureInfo is still null while
            // the constructor runs.
            instance = new AssemblyLocalization();
            cultureInfo = Thread.CurrentThread.CurrentUICulture;
            isRightToLeft = cultureInfo.TextInfo.IsRightToLeft;
        }

        private AssemblyLocalization()
        {
            try
            {
                this.loadedAssemblies = new List<Assembly>();
                this.syncRoot = new Object();

                // At design time, for example inside the WinForms designer, no event is hooked and
                // the list stays empty. Any exception below is swallowed, which leaves the list
                // filled only as far as it got.
                if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                {
                    // The handler is subscribed before the scan, so an assembly loaded during the
                    // scan is still seen by it.
                    AppDomain.CurrentDomain.AssemblyLoad += this.OnAssemblyLoadEvent;

                    lock (this.syncRoot)
                    {
                        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                        {
                            if (IsAssemblyResourceContaining(assembly))
                            {
                                this.loadedAssemblies.Add(assembly);
                            }
                        }
                    }
                }
            }
            catch{ }
        }

        private static AssemblyLocalization Instance
        {
            get { return AssemblyLocalization.instance; }
        }

		public static CultureInfo Culture
		{
			get { return AssemblyLocalization.cultureInfo; }
			// Only the calling thread's UI culture changes; other threads keep their own.
			set 
            {
                Thread.CurrentThread.CurrentUICulture = value;
                AssemblyLocalization.cultureInfo = value;
                AssemblyLocalization.isRightToLeft = cultureInfo.TextInfo.IsRightToLeft;

				instance.SetResourceCultureForAllLoadedAssemblies();
            }
		}

        public static Boolean IsRightToLeft
        {
            get { return AssemblyLocalization.isRightToLeft; }
        }

        /// <summary>
        /// Detection goes by the simple type name only, in any namespace, so any class called
        /// Resources qualifies.
        /// </summary>
        private static Boolean IsAssemblyResourceContaining(Assembly assembly)
        {
            foreach (var type in GetLoadableTypes(assembly))
            {
                if (type != null && type.IsClass && type.Name == "Resources")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When some types fail to load, the exception's Types array holds the loaded ones and null
        /// for the rest, which is why callers test each entry for null.
        /// </summary>
        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }

        /// <summary>
        /// Runs on the thread that loaded the assembly. The new assembly gets the current culture
        /// at once, so it matches the assemblies already recorded.
        /// </summary>
        private void OnAssemblyLoadEvent(Object sender, AssemblyLoadEventArgs args)
        {
            if (!IsAssemblyResourceContaining(args.LoadedAssembly )) return;

            lock (this.syncRoot)
            {
                this.loadedAssemblies.Add(args.LoadedAssembly);
                this.SetResourceCultureForAssembly(args.LoadedAssembly);
            }
        }

        private void SetResourceCultureForAllLoadedAssemblies()
        {
            lock (this.syncRoot)
            {
                foreach (var assembly in this.loadedAssemblies)
                {
                    this.SetResourceCultureForAssembly(assembly);
                }
            }
        }

        /// <summary>
        /// Looks first for a non-public static Culture property, since designer-generated resource
        /// classes declare it internal, then for a public one. GetSetMethod(true) also returns a
        /// non-public setter. The method returns after the first Resources class that has such a
        /// property, so a second one in the same assembly is left unchanged.
        /// </summary>
        private void SetResourceCultureForAssembly(Assembly assembly)
        {
            foreach (var type in GetLoadableTypes(assembly))
            {
                if (type != null && type.IsClass && type.Name == "Resources")
                {
                    var bindingFlags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty;
                    var propertyInfo = type.GetProperty("Culture", bindingFlags);
                    if (propertyInfo == null)
                    {
                        bindingFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty;
                        propertyInfo = type.GetProperty("Culture", bindingFlags);
                    }

                    if (propertyInfo != null)
                    {
                        propertyInfo.GetSetMethod(true).Invoke(null, new Object[] { AssemblyLocalization.cultureInfo });
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Right-to-left cultures get RightToLeft.Yes plus ApplyRightToLeftLayout. Otherwise only
        /// RightToLeft.No is set, and no layout call is made.
        /// </summary>
        public static void SetRightToLeft(Control control )
        {
            if( AssemblyLocalization.isRightToLeft )
            {
                control.RightToLeft = RightToLeft.Yes;
                control.ApplyRightToLeftLayout();
            }
            else
            {
                control.RightToLeft = RightToLeft.No;
            }
        }
    }

    public static class FormExtensions
    {
        /// <summary>
        /// Extension form, so callers can write control.SetRightToLeft().
        /// </summary>
        public static void SetRightToLeft(this Control control)
        {
            AssemblyLocalization.SetRightToLeft(control);
        }
    }
}
