using System.Drawing;
using System.Windows.Forms;

namespace Installer
{
    /// <summary>
    /// The installer's window: the scanner page, then the printer page, with Back ("&lt;") and
    /// Forward ("&gt;") arrows. An arrow goes to the page itself first; when the page has no step
    /// further that way, the window shows the page before or after it, and Forward past the last
    /// page closes the window.
    /// </summary>
    public class FormInstaller : Form
    {
        private readonly Button _buttonBack = new Button { Name = "buttonBack", Text = "<", Location = new Point(8, 440), Size = new Size(48, 32) };
        private readonly Button _buttonForward = new Button { Name = "buttonForward", Text = ">", Location = new Point(537, 440), Size = new Size(48, 32) };
        private readonly CtrlScanner _ctrlScanner = new CtrlScanner();
        private readonly CtrlPrinter _ctrlPrinter = new CtrlPrinter();
        private readonly UserControl[] _pages;
        private int _page;

        public FormInstaller()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Setup";
            ClientSize = new Size(593, 480);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;

            var stringHandler = new StringHandlerST();
            _ctrlScanner.myStringHandler = stringHandler;
            _ctrlScanner.myArrowEnabler = EnableArrow;
            _ctrlScanner.mySkipStep = () => ShowPage(1);
            _ctrlPrinter.myStringHandler = stringHandler;
            _ctrlPrinter.myArrowEnabler = EnableArrow;
            _pages = new UserControl[] { _ctrlScanner, _ctrlPrinter };

            _buttonBack.Click += (sender, e) => Arrow(0);
            _buttonForward.Click += (sender, e) => Arrow(1);
            Controls.Add(_buttonBack);
            Controls.Add(_buttonForward);
            ShowPage(0);
            ResumeLayout(false);
        }

        private void EnableArrow(int nArrow, bool fEnable)
        {
            (nArrow == 0 ? _buttonBack : _buttonForward).Enabled = fEnable;
        }

        private void Arrow(int nArrow)
        {
            if (_page == 0 ? _ctrlScanner.HandlerArrow(nArrow) : _ctrlPrinter.HandlerArrow(nArrow))
                return;
            if (nArrow == 0 && _page > 0)
                ShowPage(_page - 1);
            else if (nArrow != 0 && _page < _pages.Length - 1)
                ShowPage(_page + 1);
            else if (nArrow != 0)
                Close();
        }

        /// <summary>A page joins the window when it is first shown, so its Load runs then.</summary>
        private void ShowPage(int page)
        {
            _page = page;
            foreach (var control in _pages)
                control.Visible = control == _pages[page];
            if (!Controls.Contains(_pages[page]))
                Controls.Add(_pages[page]);
        }
    }
}
