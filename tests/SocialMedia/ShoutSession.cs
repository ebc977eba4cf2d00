using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Starts the program as Main does and then begins behind the licence check: the stand-in
    /// refuses, so the test sets LicenseManager's state itself and runs the loading that the splash
    /// screen runs after a valid licence.
    /// </summary>
    public static class ShoutSession
    {
        private static readonly List<MainWindow> Windows = new List<MainWindow>();

        public static MainWindow Start(LicenseType licenseType = LicenseType.Full, bool clearData = true)
        {
            if (clearData)
            {
                ClearData();
            }
            // DeviceManager.Instance is the first manager made in the process; in the program that
            // is the one the start makes, so a manager of an earlier test (a device test's has no
            // window, and closing the main window hides the Instance's) goes first.
            typeof(DeviceManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            MainWindow window = null;
            WithDialog<LicenseForm>(() => window = new MainWindow(), form => form.Close());
            Windows.Add(window);

            var manager = LicenseManager.Instance;
            typeof(LicenseManager).GetProperty("Validated").SetValue(manager, true);
            manager.LicenseType = licenseType;

            var controller = window.Controller;
            var splash = typeof(MainWindowController).GetField("splashScreen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
            splash.GetType().GetMethod("LoadWindowInformation", BindingFlags.NonPublic | BindingFlags.Instance)
                  .Invoke(splash, new object[] { controller.ApplicationController, window });
            controller.ApplicationController.LoadDeviceManager();
            controller.ApplicationController.LoadApplicationInformationData();
            controller.UpdateTabHeaderFont();
            return window;
        }

        /// <summary>
        /// Removes the application data and documents folders, so a start finds nothing saved.
        /// The windows of earlier tests go first: one that a failed test left open is disposed,
        /// and the file watchers of each are released (each is an inotify instance under Mono,
        /// 128 per user by default), so none of them answers what the next test writes.
        /// </summary>
        public static void ClearData()
        {
            foreach (var window in Windows.ToList())
            {
                window.Dispose();
                foreach (var page in window.Controller.ApplicationController.UserTabManager.Pages)
                {
                    foreach (var field in typeof(UserTabPage).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(FileSystemWatcher)))
                    {
                        ((FileSystemWatcher) field.GetValue(page)).Dispose();
                    }
                }
                Windows.Remove(window);
            }
            foreach (var path in new[] { FileIo.GetAppDataPath(), FileIo.GetMyDocumentsPath() }.Select(p => p.Replace('\\', '/')))
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
            }
        }

        /// <summary>
        /// Runs the action while a timer hands each open form of type T to the handler; returns how
        /// many times a form was handed on.
        /// </summary>
        public static int WithDialog<T>(Action action, Action<T> handler) where T : Form
        {
            var seen = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (var form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                    {
                        seen++;
                        handler(form);
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        /// <summary>
        /// The control of type T (with this name and passing this test, if they are given) inside parent.
        /// </summary>
        public static T Find<T>(Control parent, string name = null, Func<T, bool> test = null) where T : Control
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c as T, Find(c, name, test) })
                         .FirstOrDefault(c => c != null && (name == null || c.Name == name) && (test == null || test(c)));
        }

        /// <summary>
        /// Waits until the tab page has been neither updating nor writing for a second: moves are
        /// ignored while a tab writes, and a writing tab holds its own file watchers off.
        /// </summary>
        public static void WaitForIdle(UserTabPage page)
        {
            var idleSince = DateTime.Now;
            Xunit.Assert.True(WaitFor(() =>
            {
                if (page.Updating || page.LockMove) idleSince = DateTime.Now;
                return DateTime.Now - idleSince > TimeSpan.FromSeconds(1);
            }, 30000));
        }

        /// <summary>
        /// Pumps window messages until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }
}
