/*
 * A fixed-size modal dialog with a prompt, one text box and OK and Cancel buttons; the caller
 * shows it, checks the dialog result and then reads InputString.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POS_Manager_v2
{
    /// <summary>
    /// Asks for one line of text; InputString holds what was entered.
    /// </summary>
    public class InputBox : Form
    {
        private TextBox txtInput = new TextBox();

        public InputBox(string Title, string Prompt)
        {
            Text = Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 100);

            Label lblPrompt = new Label { Text = Prompt, Location = new Point(10, 10), AutoSize = true };
            txtInput.SetBounds(10, 35, 300, 20);
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 65) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 65) };
            // Enter and Esc press these buttons. Their DialogResult closes a dialog that was
            // opened with ShowDialog.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblPrompt, txtInput, btnOK, btnCancel });
        }

        public string InputString
        {
            // Gives the box's text whichever button closed the dialog, so a caller must check the
            // result first.
            get { return txtInput.Text; }
        }
    }
}
