/*
 * Code-behind for a dialog view that moves keyboard focus to its first focusable element once
 * loaded and handles paste into the description text box. When that box is single-line, pasted
 * text is flattened to one line and inserted at the caret, replacing the default paste.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using SollaVex.Business;
using SollaVex.Data;

namespace SollaVex.Dialogs.Views
{
    public partial class DecisionsDialog : UserControl
    {
        public DecisionsDialog()
        {
            InitializeComponent();

            // The focus request waits for Loaded because the visual tree is not yet ready for
            // focus navigation in the constructor.
            this.Loaded += (sender, e) =>
            {
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            };

            DataObject.AddPastingHandler(this.descriptionTextBox, OnDescriptionPaste);
        }

        private void OnDescriptionPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                return;
            }

            var txt = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }

            var textBox = (TextBox)sender;
            // A multi-line box keeps the normal paste unchanged.
            if (textBox.AcceptsReturn)
            {
                return;
            }

            // The text is split at the caret; at index 0 the head stays empty and the tail is the
            // whole text.
            var head = "";
            var tail = textBox.Text;
            if (textBox.CaretIndex > 0)
            {
                head = textBox.Text.Substring(0, textBox.CaretIndex);
                tail = textBox.Text.Substring(textBox.CaretIndex);
            }

            // replace newlines with space
            if (txt.Contains("\n") || txt.Contains("\r"))
            {
                // "\r\n" is replaced first so a Windows line break becomes one space rather than
                // two; for example "a\r\nb\n" becomes "a b " and then "a b" after the trim.
                txt = txt.Replace("\r\n", " ");
                txt = txt.Replace("\r", " ");
                txt = txt.Replace("\n", " ");
                txt = txt.Trim();
            }

            var caretIndex = head.Length + txt.Length;

            // Cancelling the default paste keeps the text from being inserted twice.
            e.CancelCommand();
            textBox.Text = head + txt + tail;
            // The caret lands after the inserted text: head "ab" plus "x y" gives index 5.
            textBox.CaretIndex = caretIndex;
        }

        private void RadFilePathPicker_DialogOpening(object sender, DialogOpeningEventArgs e)
        {

        }

 
        private void InactiveButton_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
