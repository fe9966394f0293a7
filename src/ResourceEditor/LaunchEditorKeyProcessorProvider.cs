using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;

namespace ResourceEditor
{
    /// <summary>
    /// Only document views of code content. Order Before default places this processor ahead of the
    /// editor's default key handling.
    /// </summary>
    [TextViewRole(PredefinedTextViewRoles.Document)]
    [Name("Resource KeyProcessor")]
    [Order(Before = "default")]
    [ContentType("code")]
    [Export(typeof(IKeyProcessorProvider))]
    internal sealed class LaunchEditorKeyProcessorProvider : IKeyProcessorProvider
    {
        /// <summary>
        /// This method is called by the MEF framework to obtain an instance of the key
        /// processor which is then associated with each text view.
        /// </summary>
        /// <param name="wpfTextView">The text view which will be handled by the key
        /// processor.</param>
        /// <returns>A text key processor object.</returns>
        public KeyProcessor GetAssociatedProcessor(IWpfTextView wpfTextView)
        {

            // A new processor per view, so no key state is shared between views.
            return new LaunchEditorKeyProcessor(wpfTextView);
        }
    }
}
