/*
 * Settings page whose four public properties DialogPage shows in the options dialog and saves.
 * IsLocal starts true, so entries come from the .lng folder until it is turned off; only then is
 * ServiceAddress used.
 */
using System.ComponentModel;
using Microsoft.VisualStudio.Shell;

namespace ResourceEditor
{
    /// <summary>
    /// Tools > Options > ResourceEditor > Options; the property names are the ones Setting.Init reads.
    /// </summary>
    public class OptionsPage : DialogPage
    {
        [Description("Address of the entry service, used when IsLocal is off.")]
        public string ServiceAddress { get; set; }

        [Description("Cache folder.")]
        public string CacheFolder { get; set; }

        [Description("Read the entries from the .lng files in LocalResourceFolder instead of the entry service.")]
        public bool IsLocal { get; set; } = true;

        [Description("Folder of the .lng files (key=text, one file per language code, e.g. zh-CN.lng).")]
        public string LocalResourceFolder { get; set; }
    }
}
