using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text.Adornments;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Projection;
using System.Windows;
using ML.Model;

namespace ResourceEditor
{
    /// <summary>
    /// Same view role, content type and order as the key processor provider, so both attach to the
    /// same code views ahead of default handling.
    /// </summary>
    [TextViewRole(PredefinedTextViewRoles.Document)]
    [Order(Before = "default")]
    [Name("Resource MouseProcessor")]
    [ContentType("code")]
    [Export(typeof(IMouseProcessorProvider))]
    internal class LaunchEditorMouseProcessorProvider : IMouseProcessorProvider
    {
        /// <summary>
        /// Gets or sets the tooltip provider factory.  This is imported by MEF.
        /// </summary>
        [Import]
        [Order(Before = "Text", After = "Caret")]
        private IToolTipProviderFactory ToolTipProviderFactory { get; set; }

        /// <summary>
        /// This method is called by the MEF framework to obtain an instance of the mouse
        /// processor which is then associated with each text view.
        /// </summary>
        /// <param name="wpfTextView">The text view which will be handled by the mouse
        /// processor.</param>
        /// <returns>A text mouse processor object.</returns>
        public IMouseProcessor GetAssociatedProcessor(IWpfTextView wpfTextView)
        {
            // MEF fills the private ToolTipProviderFactory import during composition, before this
            // is called; each view's processor gets that same factory instance.
            return new LaunchEditorMouseProcessor(wpfTextView, this.ToolTipProviderFactory);
        }
    }
}
