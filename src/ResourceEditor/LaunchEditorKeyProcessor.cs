using System.Windows;
using System.Windows.Input;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using ResourceEditor.UI;

namespace ResourceEditor
{
    /// <summary>
    /// Ctrl+Shift+' (Ctrl and '"') opens the lookup dialog on the selection, or on the token at the
    /// caret when nothing is selected.
    /// </summary>
    internal sealed class LaunchEditorKeyProcessor : KeyProcessor
    {
        private readonly IWpfTextView view;
        private readonly KeyTypeConverter converter = new KeyTypeConverter();

        public LaunchEditorKeyProcessor(IWpfTextView view)
        {
            this.view = view;
        }

        public override void KeyDown(KeyEventArgs args)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 || converter.ConvertToChar(args.Key) != '"')
            {
                return;
            }
            SnapshotSpan span = view.Selection.SelectedSpans[0];
            if (span.IsEmpty)
            {
                span = GetToken(view.Caret.Position.BufferPosition);
            }
            LaunchEditor(view, span);
            args.Handled = true;
        }

        /// <summary>
        /// Shows the dialog on the span's text; an accepted entry's key replaces the span.
        /// </summary>
        internal static void LaunchEditor(IWpfTextView view, SnapshotSpan span)
        {
            var dialog = new EditorDialog { Key = span.GetText(), Owner = Application.Current.MainWindow };
            dialog.ShowDialog();
            if (!dialog.Canceled && dialog.Entry != null)
            {
                view.TextBuffer.Replace(span, dialog.Entry.Key);
            }
        }

        /// <summary>
        /// The run of characters around the point that are neither white space nor a quote,
        /// bracket, comma or semicolon: Lang.Get("menu_save") gives menu_save.
        /// </summary>
        internal static SnapshotSpan GetToken(SnapshotPoint point)
        {
            ITextSnapshot snapshot = point.Snapshot;
            int start = point.Position;
            int end = point.Position;
            while (start > 0 && IsTokenChar(snapshot[start - 1]))
            {
                start--;
            }
            while (end < snapshot.Length && IsTokenChar(snapshot[end]))
            {
                end++;
            }
            return new SnapshotSpan(snapshot, start, end - start);
        }

        private static bool IsTokenChar(char c)
        {
            return !char.IsWhiteSpace(c) && "\"'()[]{},;".IndexOf(c) < 0;
        }
    }
}
