// STAND-IN for the DevComponents DotNetBar control library, which no registry serves. It holds only
// the controls and members the Installer's pages use, built on the plain Windows Forms controls:
// LabelX and ReflectionLabel show "<br/>" as line breaks; PanelEx paints Style.BackgroundImage
// (centred or tiled) and its single-line border; CircularProgress spins while IsRunning; a CheckBoxX
// in RadioButton style unchecks its sibling radio CheckBoxX; SuperTooltip shows the body text as the
// control's tooltip. LicenseKey is only stored: there is no licensed mode.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eDotNetBarStyle { Office2007, OfficeXP, StyleManagerControlled }

    public enum eBackgroundImagePosition { Center, Tile }

    public enum eColorSchemePart { PanelBorder, PanelText }

    public enum eBorderType { None, SingleLine }

    public enum eCheckBoxStyle { CheckBox, RadioButton }

    public enum eButtonColor { OrangeWithBackground }

    public enum eTooltipColor { Gray }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
    }

    public class StyleColor
    {
        public byte Alpha { get; set; } = 255;
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class PanelStyle
    {
        private readonly Control _owner;
        private Image _backgroundImage;

        internal PanelStyle(Control owner)
        {
            _owner = owner;
        }

        public StringAlignment Alignment { get; set; }
        public StyleColor BackColor1 { get; } = new StyleColor();
        public StyleColor BackColor2 { get; } = new StyleColor();
        public StyleColor BorderColor { get; } = new StyleColor();
        public StyleColor ForeColor { get; } = new StyleColor();
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }

        public Image BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                _backgroundImage = value;
                _owner.Invalidate();
            }
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var format = new StringFormat { Alignment = TextAlignment, LineAlignment = TextLineAlignment };
            if (!WordWrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            using (var brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text.Replace("<br/>", "\n"), Font, brush, ClientRectangle, format);
        }
    }

    public class PanelEx : Panel
    {
        public PanelEx()
        {
            Style = new PanelStyle(this);
            ResizeRedraw = true;
        }

        public PanelStyle Style { get; }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }

        /// <summary>
        /// Only the background image and the border are drawn: BackColor1, BackColor2 and
        /// GradientAngle are stored but ignored, whereas DotNetBar's PanelEx fills its background
        /// with that gradient.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var image = Style.BackgroundImage;
            if (image != null && Style.BackgroundImagePosition == eBackgroundImagePosition.Tile)
                using (var brush = new TextureBrush(image))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            else if (image != null)
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            if (Style.Border == eBorderType.SingleLine)
                using (var pen = new Pen(Style.BorderColor.Color))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// ColorTable and CustomColorName are only stored, so the button paints as a plain Windows
        /// Forms button, unlike DotNetBar's ButtonX, which draws that colour scheme.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public string CustomColorName { get; set; }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo()
        {
        }

        /// <summary>
        /// The header and footer texts, both images and the colour are ignored, and only the body
        /// text is kept, unlike DotNetBar, which shows a header and footer too.
        /// </summary>
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image headerImage, Image footerImage, eTooltipColor color)
        {
            BodyText = bodyText;
        }

        public string BodyText { get; set; }
    }

    public class SuperTooltip : ToolTip
    {
        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(Control control, SuperTooltipInfo info) => SetToolTip(control, info?.BodyText);
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ReflectionLabel : LabelX
    {
        /// <summary>
        /// Stored only: no reflection is drawn, unlike DotNetBar's ReflectionLabel.
        /// </summary>
        public bool ReflectionEnabled { get; set; }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public bool PreventEnterBeep { get; set; }
        public Color WatermarkColor { get; set; }
        public Font WatermarkFont { get; set; }
        /// <summary>
        /// The watermark is stored but never drawn, so an empty box shows nothing, unlike
        /// DotNetBar's TextBoxX, which shows this text.
        /// </summary>
        public string WatermarkText { get; set; }
    }

    public class CheckBoxX : CheckBox
    {
        private eCheckBoxStyle _checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return _checkBoxStyle; }
            set
            {
                _checkBoxStyle = value;
                AutoCheck = value == eCheckBoxStyle.CheckBox; // a radio button is not cleared by a click
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton)
                Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (var sibling in Parent.Controls.OfType<CheckBoxX>().Where(c => c != this && c.CheckBoxStyle == eCheckBoxStyle.RadioButton))
                    sibling.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    public class CircularProgress : Control
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private int _angle;

        public CircularProgress()
        {
            DoubleBuffered = true;
            _timer.Tick += (sender, e) =>
            {
                _angle = (_angle + 30) % 360;
                Invalidate();
            };
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        public bool IsRunning
        {
            get { return _timer.Enabled; }
            set
            {
                _timer.Enabled = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRunning)
                return;
            var size = Math.Min(Width, Height) - 4;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(ForeColor, 3))
                e.Graphics.DrawArc(pen, (Width - size) / 2, (Height - size) / 2, size, size, _angle, 270);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
