/*
 * Holds the extension's options, read once from the "ResourceEditor"/"Options" property page
 * through DTE when the class is first used. The values are set only in Init, so later edits on
 * that page are not seen by this class.
 */
using System.ComponentModel.Composition;
using System.Windows;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;

namespace ResourceEditor
{
    internal class Setting
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so Init runs after DTE has
        /// been assigned.
        /// </summary>
        public static DTE DTE = Package.GetGlobalService(typeof(DTE)) as DTE;


        static Setting()
        {
            Init();
        }
        public static string ServiceAddress { get; private set; }
        public static string CacheFolder { get; private set; }
        public static bool IsLocal { get; private set; }
        public static string LocalResourceFolder { get; private set; }

        private static void Init()
        {
            var c = DTE.Properties["ResourceEditor", "Options"];
            ServiceAddress = (string)c.Item("ServiceAddress").Value;
            CacheFolder = (string)c.Item("CacheFolder").Value;
            IsLocal = (bool)c.Item("IsLocal").Value;
            LocalResourceFolder = (string)c.Item("LocalResourceFolder").Value;

        }
    }
}
