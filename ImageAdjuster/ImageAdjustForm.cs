using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImageAdjuster
{
    /// <summary>
    /// The adjust dialog: shows one image, changes its brightness and contrast with a live
    /// preview, and on OK hands the adjusted bitmap to where its caller reads it back. Cancel
    /// leaves the image as it was.
    /// </summary>
    public class ImageAdjustForm : Form
    {
        private readonly Image source;
        private readonly Action<Image> store;
        private PictureBox previewBox;
        private Label brightnessLabel;
        private TrackBar brightnessBar;
        private Label contrastLabel;
        private TrackBar contrastBar;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Adjusts CropForm.croppedImage. Sides 1 and 3 turn the preview box upright, as CropForm
        /// does with its own preview.
        /// </summary>
        public ImageAdjustForm(int pcbside)
            : this(CropForm.croppedImage, image => CropForm.croppedImage = image, pcbside == 1 || pcbside == 3)
        {
        }

        protected ImageAdjustForm(Image image, Action<Image> store, bool portrait)
        {
            source = image;
            this.store = store;
            InitializeComponent();
            if (portrait)
            {
                previewBox.Size = new Size(previewBox.Height, previewBox.Width);
            }
            previewBox.Image = image;
        }

        /// <summary>
        /// Brightness and contrast run from -100 to 100, and 0 leaves a channel as it is. Each
        /// channel becomes (value - 0.5) * (1 + contrast / 100) + 0.5 + brightness / 100, on a 0 to
        /// 1 scale, kept within 0 to 1. The result keeps the source's size, and its resolution where
        /// it has one.
        /// </summary>
        internal static Bitmap Adjust(Image image, int brightness, int contrast)
        {
            float scale = 1 + contrast / 100f;
            float offset = brightness / 100f + (1 - scale) / 2;
            var result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            // libgdiplus reads a JPEG that gives no density as 0 dpi, which SetResolution refuses.
            if (image.HorizontalResolution > 0)
                result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }
            // Each pixel is four bytes, blue, green, red and alpha; alpha stays as it is.
            var data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            var pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i += 4)
            {
                for (int channel = i; channel < i + 3; channel++)
                {
                    pixels[channel] = (byte)Math.Max(0f, Math.Min(255f, (pixels[channel] / 255f * scale + offset) * 255));
                }
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            result.UnlockBits(data);
            return result;
        }

        private void Bar_ValueChanged(object sender, EventArgs e)
        {
            previewBox.Image = Adjust(source, brightnessBar.Value, contrastBar.Value);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            store(Adjust(source, brightnessBar.Value, contrastBar.Value));
        }

        private void InitializeComponent()
        {
            previewBox = new PictureBox();
            brightnessLabel = new Label();
            brightnessBar = new TrackBar();
            contrastLabel = new Label();
            contrastBar = new TrackBar();
            okButton = new Button();
            cancelButton = new Button();

            previewBox.BorderStyle = BorderStyle.FixedSingle;
            previewBox.Location = new Point(12, 12);
            previewBox.Size = new Size(400, 300);
            previewBox.SizeMode = PictureBoxSizeMode.Zoom;

            brightnessLabel.AutoSize = true;
            brightnessLabel.Location = new Point(430, 12);
            brightnessLabel.Text = "Brightness";

            brightnessBar.Location = new Point(430, 35);
            brightnessBar.Size = new Size(250, 45);
            brightnessBar.Minimum = -100;
            brightnessBar.Maximum = 100;
            brightnessBar.TickFrequency = 10;
            brightnessBar.ValueChanged += Bar_ValueChanged;

            contrastLabel.AutoSize = true;
            contrastLabel.Location = new Point(430, 92);
            contrastLabel.Text = "Contrast";

            contrastBar.Location = new Point(430, 115);
            contrastBar.Size = new Size(250, 45);
            contrastBar.Minimum = -100;
            contrastBar.Maximum = 100;
            contrastBar.TickFrequency = 10;
            contrastBar.ValueChanged += Bar_ValueChanged;

            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(494, 380);
            okButton.Size = new Size(90, 30);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(590, 380);
            cancelButton.Size = new Size(90, 30);
            cancelButton.Text = "Cancel";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(700, 424);
            Controls.Add(previewBox);
            Controls.Add(brightnessLabel);
            Controls.Add(brightnessBar);
            Controls.Add(contrastLabel);
            Controls.Add(contrastBar);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Adjust";
        }
    }
}
