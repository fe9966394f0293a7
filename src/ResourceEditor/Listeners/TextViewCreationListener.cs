using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace ResourceEditor.Listeners
{
    /// <summary>
    /// Exported for document views with "text" content; the attributes on the property below
    /// declare the adornment layer, and TextViewCreated adds nothing to the view.
    /// </summary>
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("text")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    internal class TextViewCreationListener : IWpfTextViewCreationListener
    {
        /// <summary>
        /// Same string as the Name on the layer definition, so a lookup of the layer by Tag finds
        /// it.
        /// </summary>
        public const string Tag = "ResourceEditorAdornmentLayer";

        /// <summary>
        /// Defines the adornment layer for this extension's adornments. This layer is ordered
        /// after the text layer in the Z-order
        /// </summary>
        [Export(typeof(AdornmentLayerDefinition))]
        [Order(After = "Text")]
        [Name(Tag)]
        public AdornmentLayerDefinition AdornmentLayerDefinition
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the <see cref="IEditorOperationsFactoryService"/> which is
        /// imported by MEF.
        /// </summary>
        [Import]
        internal IEditorOperationsFactoryService EditorOperationsFactoryService { get; set; }

        void IWpfTextViewCreationListener.TextViewCreated(IWpfTextView textView)
        {
        }
    }

}
