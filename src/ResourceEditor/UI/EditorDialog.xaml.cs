/*
 * A dialog for looking up a resource entry by key or text, which the user then accepts or cancels.
 * On load it copies Key into the input box and searches at once; after that, Return searches
 * again, Ctrl+Return accepts and Escape cancels. Each search replaces Entry and shows its key
 * together with its en-US and zh-CN texts, or "[NULL]" and empty boxes when nothing is found.
 * After the window closes, callers read Canceled and Entry.
 */
using Microsoft.VisualStudio.Text.Editor;
using ML;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ResourceEditor;
using ResourceEditor.Repository;
using ML.Model;

namespace ResourceEditor.UI
{
    public partial class EditorDialog : Window
    {
        /// <summary>
        /// Created together with the dialog, so opening the dialog reads Setting and creates either
        /// the local service or the service channel.
        /// </summary>
        readonly ResourceRepository repository = new ResourceRepository();

        /// <summary>
        /// True until the accept handler runs, so closing the window by its title bar or Alt+F4
        /// counts as a cancel; callers read it after the dialog closes to tell which path ran.
        /// </summary>
        public bool Canceled { get; private set; } = true;
        public string Key { get; set; }
        public Entry Entry { get; private set; }

        private void ButtonAccept_Click(object sender, RoutedEventArgs e)
        {
            Canceled = false;
            this.Close();

        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {

            Canceled = true;
            this.Close();
        }
        private IWpfTextViewHost textViewHost;
        public EditorDialog()
        {
            InitializeComponent();
        }
        public EditorDialog(IWpfTextViewHost textViewHost)
        {
            InitializeComponent();
            this.textViewHost = textViewHost;

        }


        private void Search()
        {
            // Blank input leaves the previous Entry and the displayed texts unchanged.
            if (string.IsNullOrWhiteSpace(txtInput.Text))
            {
                return;
            }
            Entry = repository.Get(txtInput.Text);
            if (Entry != null)
            {
                lblHeader.Content = "[" + Entry.Key + "]";
                // The entry is indexed by culture name, one lookup for each language box.
                txtEnglish.Text = Entry["en-US"];
                txtChinese.Text = Entry["zh-CN"];
            }
            else
            {
                lblHeader.Content = "[NULL]";
                txtEnglish.Text = string.Empty;
                txtChinese.Text = string.Empty;
            }

        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Search();

        }
        private void xtoolbar_Loaded(object sender, RoutedEventArgs e)
        {
            // Key should be set before the window loads; a blank Key makes the first Search return
            // without a lookup.
            txtInput.Text = Key;
            txtInput.SelectAll();
            txtInput.Focus();
            Search();
        }

        private void txtInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) ||
                    Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                {
                    // The accept and cancel handlers ignore sender and event args, so null is
                    // passed for both.
                    ButtonAccept_Click(null, null);
                }
            }
            // Runs for every Return, including right after Ctrl+Return has already accepted and
            // closed the dialog.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                Search();
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                ButtonCancel_Click(null, null);
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) ||
                    Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                {
                    ButtonAccept_Click(null, null);
                }
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                ButtonCancel_Click(null, null);
            }
        }
    }
}
