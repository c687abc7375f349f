/*
 * A Windows Forms dialog in which the user drags a rectangle over a stretched preview of an image,
 * then crops that area, paints it white, rotates the image or opens an adjust dialog. The mouse
 * handlers keep the selection in preview coordinates, and Crop_Click and apply_Reset_Click scale
 * it to the image's pixels. Results pass out through the static croppedImage and MainForm's static
 * image fields, which btnedit_Click sets before closing. pcbside 4 is a combined mode that edits
 * the shown image in place; other sides show the crop in a second preview box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Win32;

namespace ImageAdjuster
{
    public class CropForm : Form
    {
        Image img;  // this image refer to the Original image or Result image depend on pcb_side variable
        public static Image croppedImage;  //Return the result image after edit
        /// <summary>
        /// The selection in imgbox, a size measured from its start point, and the same rectangle in
        /// the image's pixels.
        /// </summary>
        int start_x, start_y, selection_width, selection_height,modified_image_width, modified_image_height, modified_image_start_x, modified_image_start_y;
        /// <summary>
        /// A black dash-dot-dot pen drawn straight onto imgbox's surface; only the image
        /// constructor sets it and attaches the mouse handlers.
        /// </summary>
        public Pen selectionPen;

        /// <summary>
        /// Set true only by a successful crop outside combined mode and cleared when a crop throws;
        /// btnedit_Click and b2_Click both check it.
        /// </summary>
        bool isCropped;

        private System.ComponentModel.IContainer components;
        private PictureBox imgbox;
        private PictureBox modified_image;
        private Button Crop;
        private Button btnedit;
        private Label label2;
        private Button apply_Reset;
        private PictureBox btn_RotateImg;
        private Button b2;
        private Label label1;

        /// <summary>
        /// A value of 1 gives the front label and sends the result to MainForm.leftImage; any other
        /// value gives the solder label and MainForm.rightImage.
        /// </summary>
        int Orientation = 1;
        /// <summary>
        /// Sides 1 and 3 turn the side preview on end; side 4 is the combined mode whose result
        /// goes to MainForm.combinedImage.
        /// </summary>
        int pcbside;
        public CropForm()
        {
            InitializeComponent();
        }

        public CropForm(Image image, int orientation, int side)
        {
            InitializeComponent();
            img = image;
            Orientation = orientation;
            pcbside = side;
            imgbox.Image = image;
            selectionPen = new Pen(Color.Black, 1);
            selectionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            imgbox.MouseUp += new MouseEventHandler(imgbox_MouseUp);
            imgbox.MouseDown += new MouseEventHandler(imgbox_MouseDown);
            imgbox.MouseMove += new MouseEventHandler(imgbox_MouseMove);

            // Records a page view with MainForm.tracker each time this dialog is built from an
            // image.
            MainForm.tracker.TrackPageViewAsync(Strings.Get(472) + AppInfo.ApplicationVersion, AppInfo.ApplicationVersion + Strings.Get(503), Strings.Get(534), MainForm.analyticsClient);

            if (Orientation == 1)
            {
                label2.Text = "Front Layer";
            }
            else
            {
                label2.Text = "Solder Layer";
            }

            // The 337 by 191 preview box becomes 191 by 337.
            if (pcbside == 1 || pcbside == 3)
            {
                int h = modified_image.Height;
                modified_image.Height = modified_image.Width;
                modified_image.Width = h;
            }

            else if (pcbside == 4)
            {
                // Combined mode starts with the whole image as croppedImage, so the adjust dialog
                // has an image before any crop.
                CropForm.croppedImage = img;
                modified_image.Visible = false;
                label2.Visible = false;
            }
        }

        /// <summary>
        /// While the left button is held, Refresh erases the last rubber band, because drawing
        /// through CreateGraphics is not kept by the control. The size is then taken from the start
        /// point and can be negative until the button is released.
        /// </summary>
        private void imgbox_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            try
            {
                if (imgbox.Image == null)
                {
                    return;
                }
                else if (e.Button == MouseButtons.Left)
                {
                    imgbox.Refresh();
                    selection_width = e.X - start_x;
                    selection_height = e.Y - start_y;

                    using Graphics selectionGraphics = imgbox.CreateGraphics();
                    selectionGraphics.DrawRectangle(selectionPen, start_x, start_y, selection_width, selection_height);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Only the left button records a new start point; Refresh clears any rectangle still
        /// drawn.
        /// </summary>
        private void imgbox_MouseDown(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.Cursor = Cursors.Cross;
                    start_x = e.X;
                    start_y = e.Y;
                }
                imgbox.Refresh();
            }
            catch (Exception)
            {

            }
        }

        private void imgbox_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            // A drag left or up is turned round, so the selection starts at its top-left corner
            // with a positive size.
            if (selection_width < 0) { start_x += selection_width; selection_width = -selection_width; }
            if (selection_height < 0) { start_y += selection_height; selection_height = -selection_height; }
            using Graphics selectionGraphics = imgbox.CreateGraphics();
            selectionGraphics.DrawRectangle(selectionPen, start_x, start_y, selection_width, selection_height);
        }

        
        /// <summary>
        /// Combined mode always returns img. Otherwise a crop must exist, or a tip is shown and the
        /// dialog stays open.
        /// </summary>
        private void btnedit_Click(object sender, EventArgs e)
        {
            if (pcbside == 4)
            {
                MainForm.combinedImage = img;
                Close();
            }
            else if (isCropped)
            {
                if(Orientation == 1)
                {
                    MainForm.leftImage = croppedImage;
                }
                else
                {
                    MainForm.rightImage = croppedImage;
                }
                Close();
            }
            else
            {
                MainForm.TrayIcon.ShowBalloonTip(15000, "", "\nPlease select area \n", ToolTipIcon.Info);
            }
            
        }

        /// <summary>
        /// Paints the selected area white straight into img. At first img is the same object passed
        /// to the constructor, so the caller's image changes too until a rotate or crop replaces
        /// img.
        /// </summary>
        private void apply_Reset_Click(object sender, EventArgs e)
        {
            try
            {
                // Multiplying before dividing keeps precision in integer math: a 619-wide box over
                // a 1238-wide image maps start_x 100 to 100 * 1238 / 619 = 200.
                modified_image_start_x = start_x * imgbox.Image.Width / imgbox.Width;
                modified_image_start_y = start_y * imgbox.Image.Height/ imgbox.Height;
                modified_image_width = selection_width * imgbox.Image.Width / imgbox.Width;
                modified_image_height = selection_height * imgbox.Image.Height / imgbox.Height;

                using Graphics imageGraphics = Graphics.FromImage(img);
                imageGraphics.FillRectangle(Brushes.White, modified_image_start_x, modified_image_start_y, modified_image_width, modified_image_height);
                imgbox.Image = img;
                imgbox.Refresh();
            }
            catch (Exception ex)
            {
                MainForm.TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }

        }


        //Rotating the image 90 degree to right
        private void btn_RotateImg_Click(object sender, EventArgs e)
        {
            try
            {
                // Rotates a copy of img, which takes its place, in imgbox and, in combined mode, as
                // croppedImage (libgdiplus can't turn a shown 24-bit picture in place). The next
                // selection is scaled against the rotated size.
                img = (Image)img.Clone();
                img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                if (pcbside == 4) croppedImage = img;
                imgbox.Image = img;
            }
            catch(Exception ex)
            {
                MainForm.TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
            
        }


        /// <summary>
        /// Opens ImageAdjustForm as a modal dialog, then shows whatever croppedImage holds once it
        /// closes: in imgbox for combined mode, or in the side preview otherwise.
        /// </summary>
        private void b2_Click(object sender, EventArgs e)
        {
            if (pcbside == 4 || isCropped)
            {
                using ImageAdjustForm adjustForm = new ImageAdjustForm(pcbside);
                adjustForm.ShowDialog();

                if (pcbside == 4)
                {
                    img = croppedImage;
                    imgbox.Image = croppedImage;
                    imgbox.Refresh();
                }
                else
                {
                    modified_image.Image = croppedImage;
                    modified_image.Refresh();
                }
            }
            else
            {
                MainForm.TrayIcon.ShowBalloonTip(15000, "", Strings.Get(58), ToolTipIcon.Warning);
            }
        }

        private void Crop_Click(object sender, EventArgs e)
        {
            try
            {
                // The same scaling as apply_Reset_Click: a 749-high box over a 1498-high image
                // maps start_y 50 to 50 * 1498 / 749 = 100, with remainders truncated.
                modified_image_start_x = start_x * imgbox.Image.Width / imgbox.Width;
                modified_image_start_y = start_y * imgbox.Image.Height / imgbox.Height;
                modified_image_width = selection_width * imgbox.Image.Width / imgbox.Width;
                modified_image_height = selection_height * imgbox.Image.Height / imgbox.Height;

                // The cast needs img to be a Bitmap; any other Image throws and lands in the
                // catch.
                Bitmap imgpixel = (Bitmap)img;               
                // Clone throws if the rectangle reaches outside the bitmap or has no area. The
                // catch then clears isCropped.
                croppedImage = imgpixel.Clone(new Rectangle(modified_image_start_x, modified_image_start_y, modified_image_width, modified_image_height), imgpixel.PixelFormat);
                
                // Combined mode crops in place, so the next selection is scaled against the
                // smaller image. Other sides keep img whole and show the crop on the side.
                if (pcbside == 4)
                {
                    imgbox.Image = croppedImage;
                    img = croppedImage;
                }
                else
                {
                    modified_image.Image = croppedImage;
                    isCropped = true;
                }
                
            }
            catch (Exception ex)
            {
                MainForm.TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
                isCropped = false;
            }
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: control names, texts, the font name and the icon key all come from
        /// Strings.Get.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropForm));
            this.Crop = new System.Windows.Forms.Button();
            this.btnedit = new System.Windows.Forms.Button();
            this.modified_image = new System.Windows.Forms.PictureBox();
            this.imgbox = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.apply_Reset = new System.Windows.Forms.Button();
            this.btn_RotateImg = new System.Windows.Forms.PictureBox();
            this.b2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.modified_image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_RotateImg)).BeginInit();
            this.SuspendLayout();
            // 
            // Crop
            // 
            this.Crop.Location = new System.Drawing.Point(807, 80);
            this.Crop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Crop.Name = Strings.Get(133);
            this.Crop.Size = new System.Drawing.Size(75, 33);
            this.Crop.TabIndex = 2;
            this.Crop.Text = Strings.Get(148);
            this.Crop.UseVisualStyleBackColor = true;
            this.Crop.Click += new System.EventHandler(this.Crop_Click);
            // 
            // btnedit
            // 
            this.btnedit.Location = new System.Drawing.Point(989, 80);
            this.btnedit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnedit.Name = Strings.Get(157);
            this.btnedit.Size = new System.Drawing.Size(67, 31);
            this.btnedit.TabIndex = 3;
            this.btnedit.Text = Strings.Get(172);
            this.btnedit.UseVisualStyleBackColor = true;
            this.btnedit.Click += new System.EventHandler(this.btnedit_Click);
            // 
            // modified_image
            // 
            this.modified_image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.modified_image.Location = new System.Drawing.Point(725, 188);
            this.modified_image.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.modified_image.Name = Strings.Get(181);
            this.modified_image.Size = new System.Drawing.Size(337, 191);
            this.modified_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.modified_image.TabIndex = 1;
            this.modified_image.TabStop = false;
            // 
            // imgbox
            // 
            this.imgbox.Location = new System.Drawing.Point(23, 51);
            this.imgbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.imgbox.Name = Strings.Get(202);
            this.imgbox.Size = new System.Drawing.Size(619, 749);
            this.imgbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgbox.TabIndex = 0;
            this.imgbox.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(Strings.Get(225), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(837, 137);
            this.label2.Name = Strings.Get(266);
            this.label2.Size = new System.Drawing.Size(116, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "Front Layer";
            // 
            // apply_Reset
            // 
            this.apply_Reset.Location = new System.Drawing.Point(724, 80);
            this.apply_Reset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.apply_Reset.Name = Strings.Get(302);
            this.apply_Reset.Size = new System.Drawing.Size(75, 33);
            this.apply_Reset.TabIndex = 5;
            this.apply_Reset.Text = Strings.Get(315);
            this.apply_Reset.UseVisualStyleBackColor = true;
            this.apply_Reset.Click += new System.EventHandler(this.apply_Reset_Click);
            // 
            // btn_RotateImg
            // 
            this.btn_RotateImg.Image = ImageResources.rotate_right;
            this.btn_RotateImg.Location = new System.Drawing.Point(252, 9);
            this.btn_RotateImg.Name = Strings.Get(322);
            this.btn_RotateImg.Size = new System.Drawing.Size(46, 37);
            this.btn_RotateImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_RotateImg.TabIndex = 6;
            this.btn_RotateImg.TabStop = false;
            this.btn_RotateImg.Click += new System.EventHandler(this.btn_RotateImg_Click);
            // 
            // b2
            // 
            this.b2.Location = new System.Drawing.Point(886, 80);
            this.b2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.b2.Name = Strings.Get(347);
            this.b2.Size = new System.Drawing.Size(97, 33);
            this.b2.TabIndex = 7;
            this.b2.Text = Strings.Get(362);
            this.b2.UseVisualStyleBackColor = true;
            this.b2.Click += new System.EventHandler(this.b2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Strings.Get(225), 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(312, 13);
            this.label1.Name = Strings.Get(383);
            this.label1.Size = new System.Drawing.Size(63, 24);
            this.label1.TabIndex = 8;
            this.label1.Text = Strings.Get(396);
            // 
            // CropForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(1097, 829);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.btn_RotateImg);
            this.Controls.Add(this.apply_Reset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnedit);
            this.Controls.Add(this.Crop);
            this.Controls.Add(this.modified_image);
            this.Controls.Add(this.imgbox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.Get(409))));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = Strings.Get(430);
            this.Text = Strings.Get(447);
            ((System.ComponentModel.ISupportInitialize)(this.modified_image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_RotateImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Takes a string and ignores it; the attribute stores nothing.
    /// </summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
