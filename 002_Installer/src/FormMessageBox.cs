using System.Drawing;
using System.Windows.Forms;

namespace Installer
{
    /// <summary>The installer's modal message: the text and one button that closes it with the given result.</summary>
    public class FormMessageBox : Form
    {
        public FormMessageBox(string message, string caption, string buttonText, DialogResult result)
        {
            var labelMessage = new Label { Name = "labelMessage", Text = message, Dock = DockStyle.Fill, Padding = new Padding(12) };
            var button = new Button { Name = "buttonClose", Text = buttonText, DialogResult = result, Dock = DockStyle.Bottom, Height = 32 };
            Text = caption;
            ClientSize = new Size(400, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(labelMessage);
            Controls.Add(button);
            AcceptButton = button;
        }
    }
}
