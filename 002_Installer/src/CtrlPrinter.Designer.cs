namespace Installer
{
    partial class CtrlPrinter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.reflectionLabel1 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.panelExPict = new DevComponents.DotNetBar.PanelEx();
            this.backgroundWorkerVerifyDriver = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerInstallDriver = new System.ComponentModel.BackgroundWorker();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.textBoxX_hostName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxX_USB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Network = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX_hostName = new DevComponents.DotNetBar.LabelX();
            this.backgroundWorkerInstallNetwork = new System.ComponentModel.BackgroundWorker();
            this.superTooltip_Hostname = new DevComponents.DotNetBar.SuperTooltip();
            this.superTooltip_NetworkEthernet = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();
            // 
            // reflectionLabel1
            // 
            this.reflectionLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reflectionLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.reflectionLabel1.Location = new System.Drawing.Point(3, 8);
            this.reflectionLabel1.Name = "reflectionLabel1";
            this.reflectionLabel1.ReflectionEnabled = false;
            this.reflectionLabel1.Size = new System.Drawing.Size(576, 30);
            this.reflectionLabel1.TabIndex = 0;
            this.reflectionLabel1.Text = "Printer Setup";
            // 
            // labelXMsg
            // 
            this.labelXMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXMsg.Location = new System.Drawing.Point(40, 40);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(544, 112);
            this.labelXMsg.TabIndex = 2;
            this.labelXMsg.Text = "labelXMsg";
            this.labelXMsg.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMsg.WordWrap = true;
            // 
            // panelExPict
            // 
            this.panelExPict.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExPict.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExPict.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExPict.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExPict.Location = new System.Drawing.Point(16, 153);
            this.panelExPict.Name = "panelExPict";
            this.panelExPict.Size = new System.Drawing.Size(577, 280);
            this.panelExPict.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExPict.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExPict.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExPict.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExPict.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExPict.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelExPict.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExPict.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExPict.Style.GradientAngle = 90;
            this.panelExPict.TabIndex = 3;
            // 
            // backgroundWorkerVerifyDriver
            // 
            this.backgroundWorkerVerifyDriver.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerVerifyDriver_DoWork);
            this.backgroundWorkerVerifyDriver.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerVerifyDriver_RunWorkerCompleted);
            // 
            // backgroundWorkerInstallDriver
            // 
            this.backgroundWorkerInstallDriver.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerInstallDriver_DoWork);
            this.backgroundWorkerInstallDriver.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerInstallDriver_RunWorkerCompleted);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(0, 40);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(40, 23);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 14;
            // 
            // textBoxX_hostName
            // 
            this.textBoxX_hostName.Border.Class = "TextBoxBorder";
            this.textBoxX_hostName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_hostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX_hostName.Location = new System.Drawing.Point(240, 243);
            this.textBoxX_hostName.MaxLength = 4;
            this.textBoxX_hostName.Name = "textBoxX_hostName";
            this.textBoxX_hostName.PreventEnterBeep = true;
            this.textBoxX_hostName.Size = new System.Drawing.Size(74, 35);
            this.textBoxX_hostName.TabIndex = 21;
            this.textBoxX_hostName.Visible = false;
            this.textBoxX_hostName.WatermarkColor = System.Drawing.Color.LightGray;
            this.textBoxX_hostName.WatermarkFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX_hostName.WatermarkText = "xxxx";
            // 
            // checkBoxX_USB
            // 
            this.checkBoxX_USB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_USB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_USB.FocusCuesEnabled = false;
            this.checkBoxX_USB.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxX_USB.Location = new System.Drawing.Point(184, 158);
            this.checkBoxX_USB.Name = "checkBoxX_USB";
            this.checkBoxX_USB.Size = new System.Drawing.Size(246, 37);
            this.checkBoxX_USB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_USB.TabIndex = 22;
            this.checkBoxX_USB.Text = "USB";
            this.checkBoxX_USB.CheckedChanged += new System.EventHandler(this.checkBoxX_USB_CheckedChanged);
            // 
            // checkBoxX_Network
            // 
            this.checkBoxX_Network.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Network.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_Network.FocusCuesEnabled = false;
            this.checkBoxX_Network.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxX_Network.Location = new System.Drawing.Point(184, 201);
            this.checkBoxX_Network.Name = "checkBoxX_Network";
            this.checkBoxX_Network.Size = new System.Drawing.Size(246, 37);
            this.checkBoxX_Network.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Network.TabIndex = 23;
            this.checkBoxX_Network.Text = "Network / Ethernet";
            this.checkBoxX_Network.CheckedChanged += new System.EventHandler(this.checkBoxX_Network_CheckedChanged);
            // 
            // labelX_hostName
            // 
            this.labelX_hostName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_hostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX_hostName.ForeColor = System.Drawing.Color.DimGray;
            this.labelX_hostName.Location = new System.Drawing.Point(184, 244);
            this.labelX_hostName.Name = "labelX_hostName";
            this.labelX_hostName.Size = new System.Drawing.Size(51, 32);
            this.labelX_hostName.TabIndex = 27;
            this.labelX_hostName.Text = "Kelvo-";
            this.labelX_hostName.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelX_hostName.Visible = false;
            // 
            // backgroundWorkerInstallNetwork
            // 
            this.backgroundWorkerInstallNetwork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerInstallNetwork_DoWork);
            this.backgroundWorkerInstallNetwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerInstallNetwork_RunWorkerCompleted);
            // 
            // superTooltip_Hostname
            // 
            this.superTooltip_Hostname.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip_Hostname.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // superTooltip_NetworkEthernet
            // 
            this.superTooltip_NetworkEthernet.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip_NetworkEthernet.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // CtrlPrinter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBoxX_hostName);
            this.Controls.Add(this.labelXMsg);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.reflectionLabel1);
            this.Controls.Add(this.checkBoxX_Network);
            this.Controls.Add(this.checkBoxX_USB);
            this.Controls.Add(this.labelX_hostName);
            this.Controls.Add(this.panelExPict);
            this.Name = "CtrlPrinter";
            this.Size = new System.Drawing.Size(593, 433);
            this.Load += new System.EventHandler(this.CtrlPrinter_Load);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Controls.ReflectionLabel reflectionLabel1;
        private DevComponents.DotNetBar.LabelX labelXMsg;
        private DevComponents.DotNetBar.PanelEx panelExPict;
        private System.ComponentModel.BackgroundWorker backgroundWorkerVerifyDriver;
        private System.ComponentModel.BackgroundWorker backgroundWorkerInstallDriver;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_hostName;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Network;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_USB;
        private DevComponents.DotNetBar.LabelX labelX_hostName;
        private System.ComponentModel.BackgroundWorker backgroundWorkerInstallNetwork;
        private DevComponents.DotNetBar.SuperTooltip superTooltip_Hostname;
        private DevComponents.DotNetBar.SuperTooltip superTooltip_NetworkEthernet;
    }
}
