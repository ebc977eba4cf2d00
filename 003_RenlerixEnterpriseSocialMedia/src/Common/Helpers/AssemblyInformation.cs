using System.Reflection;

namespace Renlerix.Enterprise.SocialMedia.Common.Helpers
{
    /// <summary>
    /// The name, version and copyright of the program's assembly.
    /// </summary>
    public static class AssemblyInformation
    {
        /// <summary>
        /// The assembly that contains this class, which is not necessarily the entry assembly.
        /// </summary>
        private static readonly Assembly Assembly = typeof(AssemblyInformation).Assembly;

        public static string AssemblyName
        {
            get { return Assembly.GetName().Name; }
        }

        public static string AssemblyVersion
        {
            get { return Assembly.GetName().Version.ToString(); }
        }

        public static string AssemblyCopyright
        {
            get
            {
                var attribute = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(Assembly, typeof(AssemblyCopyrightAttribute));
                return attribute == null ? string.Empty : attribute.Copyright;
            }
        }
    }
}
