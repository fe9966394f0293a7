/*
 * Shows a tooltip with an entry's zh-CN and en-US texts while the mouse is over a known key, and
 * opens LaunchEditorKeyProcessor's editor on Ctrl+left-click. Both handlers map the pointer to a
 * token through GetTokenUnderMouse. Each move is compared with the last token, so a pointer
 * staying on one token does no lookup or redraw.
 */
using System.Windows.Input;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Adornments;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using ML.Model;
using ResourceEditor.Repository;

namespace ResourceEditor
{
    /// <summary>
    /// Hovering a known key shows its texts; Ctrl+click opens the lookup dialog on the token.
    /// </summary>
    internal sealed class LaunchEditorMouseProcessor : MouseProcessorBase
    {
        private readonly IWpfTextView view;
        private readonly IToolTipProvider toolTipProvider;
        private ResourceRepository repository;
        /// <summary>
        /// Null when the pointer was over no token; compared by value, so moves within one token
        /// are ignored.
        /// </summary>
        private SnapshotSpan? lastToken;

        public LaunchEditorMouseProcessor(IWpfTextView view, IToolTipProviderFactory toolTipProviderFactory)
        {
            this.view = view;
            this.toolTipProvider = toolTipProviderFactory.GetToolTipProvider(view);
        }

        /// <summary>
        /// Made on first use, so that a code view opens before the options are set.
        /// </summary>
        private ResourceRepository Repository
        {
            get { return repository ?? (repository = new ResourceRepository()); }
        }

        public override void PreprocessMouseMove(MouseEventArgs e)
        {
            SnapshotSpan? token = GetTokenUnderMouse(e);
            if (token == lastToken)
            {
                return;
            }
            lastToken = token;
            // An unknown key and no token both give null, which clears any tooltip left from the
            // previous token.
            Entry entry = token.HasValue ? Repository.Get(token.Value.GetText()) : null;
            if (entry != null)
            {
                // Example: menu_save gives three lines: [menu_save], 保存 and Save.
                string text = "[" + entry.Key + "]\n" + entry["zh-CN"] + "\n" + entry["en-US"];
                toolTipProvider.ShowToolTip(token.Value.Snapshot.CreateTrackingSpan(token.Value, SpanTrackingMode.EdgeExclusive), text);
            }
            else
            {
                toolTipProvider.ClearToolTip();
            }
        }

        public override void PreprocessMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
            {
                return;
            }
            SnapshotSpan? token = GetTokenUnderMouse(e);
            if (token.HasValue)
            {
                LaunchEditorKeyProcessor.LaunchEditor(view, token.Value);
                // Setting Handled keeps the view's own click handling from also acting on this
                // Ctrl+click.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The non-empty token at the buffer position under the mouse, or null.
        /// </summary>
        private SnapshotSpan? GetTokenUnderMouse(MouseEventArgs e)
        {
            var position = e.GetPosition(view.VisualElement);
            // GetPosition is relative to the visual element, while view lines use view
            // coordinates, so the viewport offsets are added; without them a scrolled view would
            // resolve the wrong line or column.
            ITextViewLine line = view.TextViewLines.GetTextViewLineContainingYCoordinate(position.Y + view.ViewportTop);
            SnapshotPoint? point = line != null ? line.GetBufferPositionFromXCoordinate(position.X + view.ViewportLeft) : null;
            if (!point.HasValue)
            {
                return null;
            }
            SnapshotSpan token = LaunchEditorKeyProcessor.GetToken(point.Value);
            return token.IsEmpty ? (SnapshotSpan?)null : token;
        }
    }
}
