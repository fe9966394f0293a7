// Stand-in for ResourceEditor.Setting, which reads Visual Studio's options: the server sets the
// folder of .lng files that EntryService reads.
namespace ResourceEditor
{
    internal class Setting
    {
        public static string LocalResourceFolder { get; set; }
    }
}
