namespace Converters
{
    partial class MainForm2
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
            if (disposing)
            {
                TrayIcon.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
            this.button1 = new System.Windows.Forms.Button();
            this.btnGetTwo = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.pictureboxHeadr = new System.Windows.Forms.PictureBox();
            this.pbResult = new System.Windows.Forms.PictureBox();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrws = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTop = new System.Windows.Forms.TextBox();
            this.topFontDialog = new System.Windows.Forms.FontDialog();
            this.btnTopFont = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.p_rtImage = new System.Windows.Forms.PictureBox();
            this.btnBottomFont = new System.Windows.Forms.Button();
            this.txtBottom = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bottomFontDialog = new System.Windows.Forms.FontDialog();
            this.bgColorDialog = new System.Windows.Forms.ColorDialog();
            this.pbIdPreview = new System.Windows.Forms.PictureBox();
            this.linkLabel1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnSetBackground = new System.Windows.Forms.Button();
            this.lblBackground = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lblBorder = new System.Windows.Forms.Label();
            this.borderColorDialog = new System.Windows.Forms.ColorDialog();
            this.btnNoCrop = new System.Windows.Forms.Button();
            this.btnSaveAsJPG = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxHeadr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_rtImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIdPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(764, 402);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(114, 41);
            this.button1.TabIndex = 2;
            this.button1.Text = "Crop";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnGetTwo
            // 
            this.btnGetTwo.Location = new System.Drawing.Point(907, 470);
            this.btnGetTwo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnGetTwo.Name = "btnGetTwo";
            this.btnGetTwo.Size = new System.Drawing.Size(114, 46);
            this.btnGetTwo.TabIndex = 3;
            this.btnGetTwo.Text = "Generate";
            this.btnGetTwo.UseVisualStyleBackColor = true;
            this.btnGetTwo.Click += new System.EventHandler(this.BtnGetTwo_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.Location = new System.Drawing.Point(840, 39);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(137, 25);
            this.labelHeader.TabIndex = 4;
            this.labelHeader.Text = "Photo Tools";
            // 
            // pictureboxHeadr
            // 
            this.pictureboxHeadr.Image = ((System.Drawing.Image)(resources.GetObject("pictureboxHeadr.Image")));
            this.pictureboxHeadr.Location = new System.Drawing.Point(678, 25);
            this.pictureboxHeadr.Margin = new System.Windows.Forms.Padding(4);
            this.pictureboxHeadr.Name = "pictureboxHeadr";
            this.pictureboxHeadr.Size = new System.Drawing.Size(82, 90);
            this.pictureboxHeadr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureboxHeadr.TabIndex = 71;
            this.pictureboxHeadr.TabStop = false;
            // 
            // pbResult
            // 
            this.pbResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbResult.Location = new System.Drawing.Point(822, 535);
            this.pbResult.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pbResult.Name = "pbResult";
            this.pbResult.Size = new System.Drawing.Size(164, 182);
            this.pbResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbResult.TabIndex = 1;
            this.pbResult.TabStop = false;
            this.pbResult.Click += new System.EventHandler(this.pbResult_Click);
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(23, 50);
            this.pbImage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(623, 746);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label1.Location = new System.Drawing.Point(782, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 25);
            this.label1.TabIndex = 72;
            this.label1.Text = "Real Passport Size";
            // 
            // btnBrws
            // 
            this.btnBrws.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrws.Location = new System.Drawing.Point(759, 132);
            this.btnBrws.Name = "btnBrws";
            this.btnBrws.Size = new System.Drawing.Size(270, 32);
            this.btnBrws.TabIndex = 79;
            this.btnBrws.Text = "Choose Photo";
            this.btnBrws.UseVisualStyleBackColor = true;
            this.btnBrws.Click += new System.EventHandler(this.BtnBrws_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Supported Files(*.bmp; *.jpg; *.png; *.tiff; *.pdf)|*.bmp; *.jpg; *.png; *.tiff; " +
    "*.pdf";
            this.openFileDialog1.Title = "Photo Tools";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "png";
            this.saveFileDialog1.Filter = "JPEG Files (*.jpg)|*.jpg";
            this.saveFileDialog1.Title = "Photo Tools";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(753, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 20);
            this.label5.TabIndex = 80;
            this.label5.Text = "Remark:";
            // 
            // txtTop
            // 
            this.txtTop.Location = new System.Drawing.Point(816, 187);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(143, 22);
            this.txtTop.TabIndex = 81;
            this.txtTop.TextChanged += new System.EventHandler(this.txtTop_TextChanged);
            // 
            // topFontDialog
            // 
            this.topFontDialog.FontMustExist = true;
            this.topFontDialog.ShowColor = true;
            // 
            // btnTopFont
            // 
            this.btnTopFont.Location = new System.Drawing.Point(966, 185);
            this.btnTopFont.Name = "btnTopFont";
            this.btnTopFont.Size = new System.Drawing.Size(63, 25);
            this.btnTopFont.TabIndex = 84;
            this.btnTopFont.Text = "Font";
            this.btnTopFont.UseVisualStyleBackColor = true;
            this.btnTopFont.Click += new System.EventHandler(this.btnTopFont_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ImageAdjuster.ImageResources.yt;
            this.pictureBox2.Location = new System.Drawing.Point(1514, 14);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(72, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 89;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.yt_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(764, 470);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(114, 46);
            this.btnEdit.TabIndex = 91;
            this.btnEdit.Text = "Edit Photo";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // p_rtImage
            // 
            this.p_rtImage.Image = ImageAdjuster.ImageResources.rotate_right;
            this.p_rtImage.Location = new System.Drawing.Point(310, 6);
            this.p_rtImage.Name = "p_rtImage";
            this.p_rtImage.Size = new System.Drawing.Size(46, 37);
            this.p_rtImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.p_rtImage.TabIndex = 92;
            this.p_rtImage.TabStop = false;
            this.p_rtImage.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnBottomFont
            // 
            this.btnBottomFont.Location = new System.Drawing.Point(967, 222);
            this.btnBottomFont.Name = "btnBottomFont";
            this.btnBottomFont.Size = new System.Drawing.Size(63, 25);
            this.btnBottomFont.TabIndex = 95;
            this.btnBottomFont.Text = "Font";
            this.btnBottomFont.UseVisualStyleBackColor = true;
            this.btnBottomFont.Click += new System.EventHandler(this.btnBottomFont_Click);
            // 
            // txtBottom
            // 
            this.txtBottom.Location = new System.Drawing.Point(817, 224);
            this.txtBottom.Name = "txtBottom";
            this.txtBottom.Size = new System.Drawing.Size(143, 22);
            this.txtBottom.TabIndex = 94;
            this.txtBottom.TextChanged += new System.EventHandler(this.txtBottom_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(754, 222);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 20);
            this.label2.TabIndex = 93;
            this.label2.Text = "Number:";
            // 
            // bottomFontDialog
            // 
            this.bottomFontDialog.FontMustExist = true;
            this.bottomFontDialog.ShowColor = true;
            // 
            // bgColorDialog
            // 
            this.bgColorDialog.FullOpen = true;
            // 
            // pbIdPreview
            // 
            this.pbIdPreview.Location = new System.Drawing.Point(1115, 80);
            this.pbIdPreview.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pbIdPreview.Name = "pbIdPreview";
            this.pbIdPreview.Size = new System.Drawing.Size(443, 609);
            this.pbIdPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIdPreview.TabIndex = 99;
            this.pbIdPreview.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.linkLabel1.Location = new System.Drawing.Point(1397, 34);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(101, 20);
            this.linkLabel1.TabIndex = 100;
            this.linkLabel1.Text = "Contact Us";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Setting 1",
            "Setting 2",
            "Setting 3",
            "Setting 4"});
            this.comboBox1.Location = new System.Drawing.Point(762, 271);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(267, 24);
            this.comboBox1.TabIndex = 101;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.cmbLayout_SelectedIndexChanged);
            // 
            // btnSetBackground
            // 
            this.btnSetBackground.FlatAppearance.BorderSize = 0;
            this.btnSetBackground.Location = new System.Drawing.Point(919, 313);
            this.btnSetBackground.Name = "btnSetBackground";
            this.btnSetBackground.Size = new System.Drawing.Size(110, 23);
            this.btnSetBackground.TabIndex = 103;
            this.btnSetBackground.UseVisualStyleBackColor = true;
            this.btnSetBackground.Click += new System.EventHandler(this.btnSetBackground_Click);
            // 
            // lblBackground
            // 
            this.lblBackground.AutoSize = true;
            this.lblBackground.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackground.Location = new System.Drawing.Point(758, 316);
            this.lblBackground.Name = "lblBackground";
            this.lblBackground.Size = new System.Drawing.Size(153, 20);
            this.lblBackground.TabIndex = 102;
            this.lblBackground.Text = "Background Color:";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(1228, 705);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(76, 41);
            this.btnPrint.TabIndex = 104;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Location = new System.Drawing.Point(1337, 705);
            this.btnSaveAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Size = new System.Drawing.Size(76, 41);
            this.btnSaveAll.TabIndex = 105;
            this.btnSaveAll.Text = "Save";
            this.btnSaveAll.UseVisualStyleBackColor = true;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            // 
            // button2
            // 
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.Location = new System.Drawing.Point(884, 350);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(147, 23);
            this.button2.TabIndex = 109;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblBorder
            // 
            this.lblBorder.AutoSize = true;
            this.lblBorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBorder.Location = new System.Drawing.Point(760, 353);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new System.Drawing.Size(118, 20);
            this.lblBorder.TabIndex = 108;
            this.lblBorder.Text = "Border Color:";
            // 
            // borderColorDialog
            // 
            this.borderColorDialog.Color = System.Drawing.Color.White;
            this.borderColorDialog.FullOpen = true;
            // 
            // btnNoCrop
            // 
            this.btnNoCrop.Location = new System.Drawing.Point(907, 402);
            this.btnNoCrop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnNoCrop.Name = "btnNoCrop";
            this.btnNoCrop.Size = new System.Drawing.Size(114, 41);
            this.btnNoCrop.TabIndex = 110;
            this.btnNoCrop.Text = "No Crop";
            this.btnNoCrop.UseVisualStyleBackColor = true;
            this.btnNoCrop.Click += new System.EventHandler(this.btnNoCrop_Click);
            // 
            // btnSaveAsJPG
            // 
            this.btnSaveAsJPG.Location = new System.Drawing.Point(869, 733);
            this.btnSaveAsJPG.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSaveAsJPG.Name = "btnSaveAsJPG";
            this.btnSaveAsJPG.Size = new System.Drawing.Size(76, 41);
            this.btnSaveAsJPG.TabIndex = 111;
            this.btnSaveAsJPG.Text = "Save";
            this.btnSaveAsJPG.UseVisualStyleBackColor = true;
            this.btnSaveAsJPG.Click += new System.EventHandler(this.btnSaveAsJPG_Click);
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1607, 829);
            this.Controls.Add(this.btnSaveAsJPG);
            this.Controls.Add(this.btnNoCrop);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lblBorder);
            this.Controls.Add(this.btnSaveAll);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSetBackground);
            this.Controls.Add(this.lblBackground);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.pbIdPreview);
            this.Controls.Add(this.btnBottomFont);
            this.Controls.Add(this.txtBottom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.p_rtImage);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.btnTopFont);
            this.Controls.Add(this.txtTop);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnBrws);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureboxHeadr);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.btnGetTwo);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pbResult);
            this.Controls.Add(this.pbImage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "MainForm2";
            this.Text = "Photo Tools";
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxHeadr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.p_rtImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIdPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.PictureBox pbResult;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnGetTwo;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.PictureBox pictureboxHeadr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrws;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTop;
        private System.Windows.Forms.FontDialog topFontDialog;
        private System.Windows.Forms.Button btnTopFont;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.PictureBox p_rtImage;
        private System.Windows.Forms.Button btnBottomFont;
        private System.Windows.Forms.TextBox txtBottom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FontDialog bottomFontDialog;
        private System.Windows.Forms.ColorDialog bgColorDialog;
        private System.Windows.Forms.PictureBox pbIdPreview;
        private System.Windows.Forms.Label linkLabel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnSetBackground;
        private System.Windows.Forms.Label lblBackground;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lblBorder;
        private System.Windows.Forms.ColorDialog borderColorDialog;
        private System.Windows.Forms.Button btnNoCrop;
        private System.Windows.Forms.Button btnSaveAsJPG;
    }
}
