// Stand-in for ResourceEditor.Setting, which reads Visual Studio's options: the server sets the
// folder of .lng files that EntryService reads, and the tests set the ResourceRepository options.
namespace ResourceEditor
{
    public class Setting
    {
        public static string LocalResourceFolder { get; set; }
        public static bool IsLocal { get; set; }
        public static string ServiceAddress { get; set; }
    }
}
