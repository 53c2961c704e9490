namespace Installer
{
    partial class CtrlScanner
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlScanner));
            this.buttonXSkipScanner = new DevComponents.DotNetBar.ButtonX();
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.reflectionLabel1 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.backgroundWorkerInstallScanner = new System.ComponentModel.BackgroundWorker();
            this.panelExPicture = new DevComponents.DotNetBar.PanelEx();
            this.panelExTestScanner = new DevComponents.DotNetBar.PanelEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelXScanResult = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.backgroundWorkerWaitForScanner = new System.ComponentModel.BackgroundWorker();
            this.panelExTestScanner.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonXSkipScanner
            // 
            this.buttonXSkipScanner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSkipScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonXSkipScanner.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSkipScanner.CustomColorName = "OEMColor";
            this.buttonXSkipScanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSkipScanner.Location = new System.Drawing.Point(410, 392);
            this.buttonXSkipScanner.Name = "buttonXSkipScanner";
            this.buttonXSkipScanner.Size = new System.Drawing.Size(178, 34);
            this.buttonXSkipScanner.TabIndex = 9;
            this.buttonXSkipScanner.Text = "Skip Scanner >>";
            this.buttonXSkipScanner.Click += new System.EventHandler(this.buttonXSkipScanner_Click);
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
            this.labelXMsg.Size = new System.Drawing.Size(547, 148);
            this.labelXMsg.TabIndex = 7;
            this.labelXMsg.Text = "labelXMsg";
            this.labelXMsg.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMsg.WordWrap = true;
            // 
            // reflectionLabel1
            // 
            this.reflectionLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reflectionLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.reflectionLabel1.Location = new System.Drawing.Point(3, 8);
            this.reflectionLabel1.Name = "reflectionLabel1";
            this.reflectionLabel1.ReflectionEnabled = false;
            this.reflectionLabel1.Size = new System.Drawing.Size(576, 27);
            this.reflectionLabel1.TabIndex = 6;
            this.reflectionLabel1.Text = "Printer Setup";
            // 
            // backgroundWorkerInstallScanner
            // 
            this.backgroundWorkerInstallScanner.WorkerReportsProgress = true;
            this.backgroundWorkerInstallScanner.WorkerSupportsCancellation = true;
            this.backgroundWorkerInstallScanner.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerInstallScanner_DoWork);
            this.backgroundWorkerInstallScanner.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerInstallScanner_RunWorkerCompleted);
            // 
            // panelExPicture
            // 
            this.panelExPicture.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExPicture.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExPicture.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExPicture.Location = new System.Drawing.Point(3, 185);
            this.panelExPicture.Name = "panelExPicture";
            this.panelExPicture.Size = new System.Drawing.Size(142, 241);
            this.panelExPicture.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExPicture.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExPicture.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExPicture.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExPicture.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExPicture.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExPicture.Style.BackgroundImage")));
            this.panelExPicture.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExPicture.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExPicture.Style.GradientAngle = 90;
            this.panelExPicture.TabIndex = 11;
            // 
            // panelExTestScanner
            // 
            this.panelExTestScanner.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExTestScanner.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExTestScanner.Controls.Add(this.labelX2);
            this.panelExTestScanner.Controls.Add(this.labelXScanResult);
            this.panelExTestScanner.Controls.Add(this.labelX1);
            this.panelExTestScanner.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExTestScanner.Location = new System.Drawing.Point(185, 185);
            this.panelExTestScanner.Name = "panelExTestScanner";
            this.panelExTestScanner.Size = new System.Drawing.Size(402, 180);
            this.panelExTestScanner.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExTestScanner.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExTestScanner.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExTestScanner.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExTestScanner.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExTestScanner.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExTestScanner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExTestScanner.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelExTestScanner.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExTestScanner.Style.GradientAngle = 90;
            this.panelExTestScanner.TabIndex = 12;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelX2.Location = new System.Drawing.Point(3, 3);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(271, 28);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Test the Scanner";
            this.labelX2.WordWrap = true;
            // 
            // labelXScanResult
            // 
            this.labelXScanResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXScanResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXScanResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXScanResult.Location = new System.Drawing.Point(66, 74);
            this.labelXScanResult.Name = "labelXScanResult";
            this.labelXScanResult.Size = new System.Drawing.Size(271, 54);
            this.labelXScanResult.TabIndex = 2;
            this.labelXScanResult.Text = "Scan Result:";
            this.labelXScanResult.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelXScanResult.WordWrap = true;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelX1.Location = new System.Drawing.Point(19, 25);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(271, 54);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Scan a barcode from the QuickStart";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            this.labelX1.WordWrap = true;
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(0, 40);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(40, 23);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 13;
            // 
            // CtrlScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelExTestScanner);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.panelExPicture);
            this.Controls.Add(this.buttonXSkipScanner);
            this.Controls.Add(this.labelXMsg);
            this.Controls.Add(this.reflectionLabel1);
            this.Name = "CtrlScanner";
            this.Size = new System.Drawing.Size(593, 433);
            this.Load += new System.EventHandler(this.CtrlScanner_Load);
            this.panelExTestScanner.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX buttonXSkipScanner;
        private DevComponents.DotNetBar.LabelX labelXMsg;
        private DevComponents.DotNetBar.Controls.ReflectionLabel reflectionLabel1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerInstallScanner;
        private DevComponents.DotNetBar.PanelEx panelExPicture;
        private DevComponents.DotNetBar.PanelEx panelExTestScanner;
        private DevComponents.DotNetBar.LabelX labelXScanResult;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWaitForScanner;
    }
}
