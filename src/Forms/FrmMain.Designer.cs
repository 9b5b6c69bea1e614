namespace ZALRERIA.Forms
{
    partial class FrmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.lsbXBC = new System.Windows.Forms.ListBox();
            this.btnClose = new MaterialSkin.Controls.MaterialButton();
            this.btnExport = new MaterialSkin.Controls.MaterialButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSLDV = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGuide = new MaterialSkin.Controls.MaterialButton();
            this.btnDownLoad = new MaterialSkin.Controls.MaterialButton();
            this.lsbSLDV = new System.Windows.Forms.ListBox();
            this.btnDienSLDV = new MaterialSkin.Controls.MaterialButton();
            this.tabTHKQXL = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tabVeMatCat = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.lsbVeMatCat = new System.Windows.Forms.ListBox();
            this.btnVeMatCat = new MaterialSkin.Controls.MaterialButton();
            this.btnStopXBC = new MaterialSkin.Controls.MaterialButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtExpiredDate = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabSLDV.SuspendLayout();
            this.tabTHKQXL.SuspendLayout();
            this.tabVeMatCat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lsbXBC
            // 
            this.lsbXBC.FormattingEnabled = true;
            this.lsbXBC.Location = new System.Drawing.Point(142, 132);
            this.lsbXBC.Name = "lsbXBC";
            this.lsbXBC.Size = new System.Drawing.Size(609, 264);
            this.lsbXBC.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnClose.Depth = 0;
            this.btnClose.HighEmphasis = true;
            this.btnClose.Icon = null;
            this.btnClose.Location = new System.Drawing.Point(854, 514);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnClose.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnClose.Name = "btnClose";
            this.btnClose.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnClose.Size = new System.Drawing.Size(64, 36);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "ĐÓNG";
            this.btnClose.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnClose.UseAccentColor = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExport
            // 
            this.btnExport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExport.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnExport.Depth = 0;
            this.btnExport.HighEmphasis = true;
            this.btnExport.Icon = null;
            this.btnExport.Location = new System.Drawing.Point(142, 56);
            this.btnExport.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnExport.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnExport.Name = "btnExport";
            this.btnExport.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnExport.Size = new System.Drawing.Size(125, 36);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "XUẤT BÁO CÁO";
            this.btnExport.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnExport.UseAccentColor = false;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl.Controls.Add(this.tabSLDV);
            this.tabControl.Controls.Add(this.tabTHKQXL);
            this.tabControl.Controls.Add(this.tabVeMatCat);
            this.tabControl.Location = new System.Drawing.Point(5, 67);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(919, 444);
            this.tabControl.TabIndex = 3;
            // 
            // tabSLDV
            // 
            this.tabSLDV.Controls.Add(this.label2);
            this.tabSLDV.Controls.Add(this.btnDownLoad);
            this.tabSLDV.Controls.Add(this.lsbSLDV);
            this.tabSLDV.Controls.Add(this.btnDienSLDV);
            this.tabSLDV.Location = new System.Drawing.Point(4, 25);
            this.tabSLDV.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabSLDV.Name = "tabSLDV";
            this.tabSLDV.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabSLDV.Size = new System.Drawing.Size(911, 415);
            this.tabSLDV.TabIndex = 1;
            this.tabSLDV.Text = "CẬP NHẬT SLĐV";
            this.tabSLDV.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 110);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Quá trình thực hiện:";
            // 
            // btnGuide
            // 
            this.btnGuide.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnGuide.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnGuide.Depth = 0;
            this.btnGuide.HighEmphasis = true;
            this.btnGuide.Icon = null;
            this.btnGuide.Location = new System.Drawing.Point(654, 514);
            this.btnGuide.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnGuide.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnGuide.Name = "btnGuide";
            this.btnGuide.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnGuide.Size = new System.Drawing.Size(106, 36);
            this.btnGuide.TabIndex = 6;
            this.btnGuide.Text = "HƯỚNG DẪN";
            this.btnGuide.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnGuide.UseAccentColor = false;
            this.btnGuide.UseVisualStyleBackColor = true;
            this.btnGuide.Click += new System.EventHandler(this.btnGuide_Click);
            // 
            // btnDownLoad
            // 
            this.btnDownLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDownLoad.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnDownLoad.Depth = 0;
            this.btnDownLoad.HighEmphasis = true;
            this.btnDownLoad.Icon = null;
            this.btnDownLoad.Location = new System.Drawing.Point(815, 8);
            this.btnDownLoad.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnDownLoad.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnDownLoad.Name = "btnDownLoad";
            this.btnDownLoad.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnDownLoad.Size = new System.Drawing.Size(80, 36);
            this.btnDownLoad.TabIndex = 5;
            this.btnDownLoad.Text = "TẢI MẪU";
            this.btnDownLoad.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnDownLoad.UseAccentColor = false;
            this.btnDownLoad.UseVisualStyleBackColor = true;
            this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_ClickAsync);
            // 
            // lsbSLDV
            // 
            this.lsbSLDV.FormattingEnabled = true;
            this.lsbSLDV.Location = new System.Drawing.Point(142, 139);
            this.lsbSLDV.Name = "lsbSLDV";
            this.lsbSLDV.Size = new System.Drawing.Size(609, 251);
            this.lsbSLDV.TabIndex = 3;
            // 
            // btnDienSLDV
            // 
            this.btnDienSLDV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDienSLDV.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnDienSLDV.Depth = 0;
            this.btnDienSLDV.HighEmphasis = true;
            this.btnDienSLDV.Icon = null;
            this.btnDienSLDV.Location = new System.Drawing.Point(142, 60);
            this.btnDienSLDV.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnDienSLDV.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnDienSLDV.Name = "btnDienSLDV";
            this.btnDienSLDV.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnDienSLDV.Size = new System.Drawing.Size(133, 36);
            this.btnDienSLDV.TabIndex = 1;
            this.btnDienSLDV.Text = "Cập nhật SLĐV";
            this.btnDienSLDV.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnDienSLDV.UseAccentColor = false;
            this.btnDienSLDV.UseVisualStyleBackColor = true;
            this.btnDienSLDV.Click += new System.EventHandler(this.btnDienSLDV_Click);
            // 
            // tabTHKQXL
            // 
            this.tabTHKQXL.Controls.Add(this.label1);
            this.tabTHKQXL.Controls.Add(this.lsbXBC);
            this.tabTHKQXL.Controls.Add(this.btnExport);
            this.tabTHKQXL.Location = new System.Drawing.Point(4, 25);
            this.tabTHKQXL.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabTHKQXL.Name = "tabTHKQXL";
            this.tabTHKQXL.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabTHKQXL.Size = new System.Drawing.Size(911, 415);
            this.tabTHKQXL.TabIndex = 0;
            this.tabTHKQXL.Text = "TỔNG HỢP KQXL";
            this.tabTHKQXL.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(140, 102);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Quá trình thực hiện:";
            // 
            // tabVeMatCat
            // 
            this.tabVeMatCat.Controls.Add(this.label3);
            this.tabVeMatCat.Controls.Add(this.lsbVeMatCat);
            this.tabVeMatCat.Controls.Add(this.btnVeMatCat);
            this.tabVeMatCat.Location = new System.Drawing.Point(4, 25);
            this.tabVeMatCat.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabVeMatCat.Name = "tabVeMatCat";
            this.tabVeMatCat.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabVeMatCat.Size = new System.Drawing.Size(911, 415);
            this.tabVeMatCat.TabIndex = 2;
            this.tabVeMatCat.Text = "TẠO MÔ HÌNH";
            this.tabVeMatCat.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(140, 100);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Quá trình thực hiện:";
            // 
            // lsbVeMatCat
            // 
            this.lsbVeMatCat.FormattingEnabled = true;
            this.lsbVeMatCat.Location = new System.Drawing.Point(142, 130);
            this.lsbVeMatCat.Name = "lsbVeMatCat";
            this.lsbVeMatCat.Size = new System.Drawing.Size(609, 264);
            this.lsbVeMatCat.TabIndex = 4;
            // 
            // btnVeMatCat
            // 
            this.btnVeMatCat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnVeMatCat.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnVeMatCat.Depth = 0;
            this.btnVeMatCat.HighEmphasis = true;
            this.btnVeMatCat.Icon = null;
            this.btnVeMatCat.Location = new System.Drawing.Point(142, 54);
            this.btnVeMatCat.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnVeMatCat.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnVeMatCat.Name = "btnVeMatCat";
            this.btnVeMatCat.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnVeMatCat.Size = new System.Drawing.Size(116, 36);
            this.btnVeMatCat.TabIndex = 3;
            this.btnVeMatCat.Text = "TẠO MÔ HÌNH";
            this.btnVeMatCat.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnVeMatCat.UseAccentColor = false;
            this.btnVeMatCat.UseVisualStyleBackColor = true;
            this.btnVeMatCat.Click += new System.EventHandler(this.btnVeMatCat_Click);
            // 
            // btnStopXBC
            // 
            this.btnStopXBC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStopXBC.Density = MaterialSkin.Controls.MaterialButton.MaterialButtonDensity.Default;
            this.btnStopXBC.Depth = 0;
            this.btnStopXBC.HighEmphasis = true;
            this.btnStopXBC.Icon = null;
            this.btnStopXBC.Location = new System.Drawing.Point(776, 514);
            this.btnStopXBC.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.btnStopXBC.MouseState = MaterialSkin.MouseState.HOVER;
            this.btnStopXBC.Name = "btnStopXBC";
            this.btnStopXBC.NoAccentTextColor = System.Drawing.Color.Empty;
            this.btnStopXBC.Size = new System.Drawing.Size(64, 36);
            this.btnStopXBC.TabIndex = 3;
            this.btnStopXBC.Text = "DỪNG";
            this.btnStopXBC.Type = MaterialSkin.Controls.MaterialButton.MaterialButtonType.Contained;
            this.btnStopXBC.UseAccentColor = false;
            this.btnStopXBC.UseVisualStyleBackColor = true;
            this.btnStopXBC.Click += new System.EventHandler(this.btnStopXBC_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 510);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(74, 53);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // txtExpiredDate
            // 
            this.txtExpiredDate.AutoSize = true;
            this.txtExpiredDate.Location = new System.Drawing.Point(148, 538);
            this.txtExpiredDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtExpiredDate.Name = "txtExpiredDate";
            this.txtExpiredDate.Size = new System.Drawing.Size(74, 13);
            this.txtExpiredDate.TabIndex = 10;
            this.txtExpiredDate.Text = "Ngày hết hạn:";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 569);
            this.Controls.Add(this.txtExpiredDate);
            this.Controls.Add(this.btnGuide);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnStopXBC);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabControl);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "V2.1 - Kỹ sư Lê Minh Hòa - 0900 000 000 - soil-tools.example";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.tabControl.ResumeLayout(false);
            this.tabSLDV.ResumeLayout(false);
            this.tabSLDV.PerformLayout();
            this.tabTHKQXL.ResumeLayout(false);
            this.tabTHKQXL.PerformLayout();
            this.tabVeMatCat.ResumeLayout(false);
            this.tabVeMatCat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lsbXBC;
        private MaterialSkin.Controls.MaterialButton btnClose;
        private MaterialSkin.Controls.MaterialButton btnExport;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabTHKQXL;
        private System.Windows.Forms.TabPage tabSLDV;
        private System.Windows.Forms.ListBox lsbSLDV;
        private MaterialSkin.Controls.MaterialButton btnDienSLDV;
        private MaterialSkin.Controls.MaterialButton btnGuide;
        private MaterialSkin.Controls.MaterialButton btnDownLoad;
        private System.Windows.Forms.Label label2;
        private MaterialSkin.Controls.MaterialButton btnStopXBC;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtExpiredDate;
        private System.Windows.Forms.TabPage tabVeMatCat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lsbVeMatCat;
        private MaterialSkin.Controls.MaterialButton btnVeMatCat;
    }
}
