using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace ResourceEditor
{
    /// <summary>
    /// Registers the options page that Setting reads through DTE.Properties["ResourceEditor", "Options"].
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
    [Guid("8f80323f-7482-4995-a5b9-1fe1ebd63b20")]
    [ProvideOptionPage(typeof(OptionsPage), "ResourceEditor", "Options", 0, 0, true)]
    public sealed class ResourceEditorPackage : AsyncPackage
    {
    }
}
