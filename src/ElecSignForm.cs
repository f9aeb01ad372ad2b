/*
 * A modal dialog with four rows, one per image path, each made of a label, a text box and a browse
 * button. AddFileRow builds each row at a fixed vertical offset and returns its text box, and the
 * constructor keeps those boxes in fields. The public properties read those boxes, so a caller
 * reads the paths after ShowDialog returns OK. The OK and Cancel buttons set DialogResult, which
 * closes the modal dialog with that result. The paths are not checked, so a property can return an
 * empty string or text the user typed by hand.
 */
namespace WirelessRpt
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the electronic signature files of the report: the verifier's and the auditor's
    /// signature and their time images. The paths are read after the dialog closes with OK.
    /// </summary>
    public class ElecSignForm : Form
    {
        private TextBox verPathTB;
        private TextBox audPathTB;
        private TextBox verTimePathTB;
        private TextBox auditTimePathTB;

        public ElecSignForm()
        {
            this.Text = "Electronic Signature";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(460, 170);
            // Rows are 30 pixels apart, from a top of 10 down to 100. The buttons at a top of 135
            // sit below the last row inside the 170-pixel-high client area.
            this.verPathTB = this.AddFileRow("Verifier signature:", 10);
            this.audPathTB = this.AddFileRow("Auditor signature:", 40);
            this.verTimePathTB = this.AddFileRow("Verifier time:", 70);
            this.auditTimePathTB = this.AddFileRow("Auditor time:", 100);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(280, 135) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(370, 135) };
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            // With these set, Enter acts as OK and Escape acts as Cancel.
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
        }

        public string VerPath
        {
            get { return this.verPathTB.Text; }
        }

        public string AudPath
        {
            get { return this.audPathTB.Text; }
        }

        public string verTimePath
        {
            get { return this.verTimePathTB.Text; }
        }

        public string auditTimePath
        {
            get { return this.auditTimePathTB.Text; }
        }

        /// <summary>
        /// Places the label at x 10, shifted down 3 pixels to line up with the box text, the box at
        /// x 140 and the button at x 415. Each button's handler captures its own row's box, so a
        /// chosen file fills only that row.
        /// </summary>
        private TextBox AddFileRow(string caption, int top)
        {
            Label label = new Label { Text = caption, Location = new Point(10, top + 3), AutoSize = true };
            TextBox box = new TextBox { Location = new Point(140, top), Size = new Size(270, 23) };
            Button browse = new Button { Text = "...", Location = new Point(415, top - 1), Size = new Size(35, 25) };
            browse.Click += (sender, e) =>
            {
                OpenFileDialog dialog = new OpenFileDialog { Filter = "Image (*.bmp;*.jpg;*.png)|*.bmp;*.jpg;*.png|All (*.*)|*.*" };
                // If the file dialog is cancelled, the box keeps the text it already had.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    box.Text = dialog.FileName;
                }
            };
            this.Controls.Add(label);
            this.Controls.Add(box);
            this.Controls.Add(browse);
            return box;
        }
    }
}
