/*
 * Turns a loaded picture, or the first page of a PDF, into a 275 × 354 pixel photo at 200 dpi and
 * tiles copies of it onto a printable sheet. The user picks a file, drags a selection and presses
 * Crop or No Crop; only those two steps set isInitialImageSet, which gates Generate, the editor,
 * saving and the text and sheet updates. Generate sends the text-free photo to a
 * background-removal web service and repaints the result over the chosen background colour. Remark
 * and number text is stamped in a white band at the foot of the photo, and UpdateSheet redraws the
 * sheet after every change. The images pass between handlers through static fields: WorkingImage
 * holds the current photo, ThumbnailImage and BackupImage hold text-free bases, and LayoutImage
 * holds the sheet used by Save and Print.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;
using Echovoice.UniversalAnalytics;

namespace Converters
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Shared by all instances; the install page view and the background-service events are
        /// sent through it with AnalyticsClient.
        /// </summary>
        public static UATracker AnalyticsTracker = new UATracker("UA-000000-0");

        /// <summary>
        /// Current photo with its text; replaced by Crop, No Crop and text edits, and repainted in
        /// place by Generate and the background colour button.
        /// </summary>
        public static Image WorkingImage;
        /// <summary>
        /// Last sheet built by UpdateSheet; Save and Print read it, and it is null until the first
        /// sheet is built.
        /// </summary>
        public static Image LayoutImage;
        /// <summary>
        /// Picture shown in pbImage; Crop and No Crop read it, and rotating replaces it with a
        /// turned copy.
        /// </summary>
        public static Image SourceImage;
        /// <summary>
        /// Service result scaled to photo size, or null when there is none; Crop and No Crop reset
        /// it, and text edits use it to pick BackupImage or ThumbnailImage as their base.
        /// </summary>
        public static Image ProcessedImage;
        /// <summary>
        /// Text-free copy of the cropped photo; it is the picture uploaded to the service and the
        /// base for text edits when no service result exists.
        /// </summary>
        public static Image ThumbnailImage;
        /// <summary>
        /// Photo after the background fill and before any text; text edits restart from it once a
        /// service result exists.
        /// </summary>
        public static Image BackupImage;
        /// <summary>
        /// Every user message in this form is shown as a balloon tip on this icon; Dispose releases
        /// it.
        /// </summary>
        public static NotifyIcon TrayIcon;
        private readonly LicenseValidator licenseValidator;
        /// <summary>
        /// Keyed by the licensed user name when one is set, otherwise by the machine key.
        /// </summary>
        public static UAClient AnalyticsClient;

        /// <summary>
        /// Press point of the drag on pbImage, in control pixels, normalised to the top-left corner
        /// on release.
        /// </summary>
        int x1;
        int y1;
        int selectionWidth;
        int selectionHeight;
        /// <summary>
        /// Crop rectangle in source-image pixels, scaled from the control-pixel selection.
        /// </summary>
        int cropX;
        int cropY;
        int cropWidth;
        int cropHeight;
        public Pen SelectionPen;
        /// <summary>
        /// Set true by a successful Crop or No Crop; loading a new photo or a failed crop sets it
        /// false.
        /// </summary>
        bool isInitialImageSet;

        /// <summary>
        /// Dots per inch used both to size the photo and as the resolution stamped on the bitmaps.
        /// </summary>
        int dpi = 200;
        public MainForm2()
        {
            TrayIcon = new NotifyIcon();
            TrayIcon.Icon = ImageAdjuster.ImageResources.favicon;
            TrayIcon.Text = "Photo Tools";
            TrayIcon.Visible = true;

            licenseValidator = new LicenseValidator();

            AppDiagnostics.ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AppDiagnostics.OSVersion = System.Environment.OSVersion.ToString();
            AppDiagnostics.Initialize();

            // GetSettings runs before LicenseSettings.UserName and MachineKey are read below.
            var val = licenseValidator.GetSettings();

            if (!string.IsNullOrEmpty(LicenseSettings.UserName))
            {
                // A fresh Guid is made each run, so the client id differs between launches.
                AnalyticsClient = new UAClient(Guid.NewGuid(), LicenseSettings.UserName);
            }
            else
            {
                AnalyticsClient = new UAClient(Guid.NewGuid(), LicenseSettings.MachineKey);
            }

            // The controls are null until InitializeComponent has run, so every line below that
            // touches them must stay after it.
            InitializeComponent();
            bgColorDialog.Color = Color.FromArgb(16, 146, 252);
            // Raises SelectedIndexChanged, whose UpdateSheet does nothing yet because
            // isInitialImageSet is still false.
            comboBox1.SelectedIndex = 0;
            btnSetBackground.BackColor = bgColorDialog.Color;
            SelectionPen = new Pen(Color.Black, 1);
            SelectionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            // The selection handlers are attached here rather than in the designer code.
            pbImage.MouseUp += PbImage_MouseUp;
            pbImage.MouseDown += PbImage_MouseDown;
            pbImage.MouseMove += PbImage_MouseMove;

            // When the constant contains "YES", the channel picture and contact label are hidden.
            if (Constants.PICK_VALUE_FROM_CSV_ONLY.Contains("YES"))
            {
                pictureBox2.Visible = false;
                linkLabel1.Visible = false;
            }

            //adding analytics for installs,uninstalls.
            AnalyticsTracker.TrackPageViewAsync("example.photomaker/" + AppDiagnostics.ApplicationVersion, AppDiagnostics.ApplicationVersion + "/install", "Setup", AnalyticsClient);
        }

        /// <summary>
        /// The rectangle is drawn straight onto the control surface, not into the image, so any
        /// repaint erases it; exceptions here are ignored.
        /// </summary>
        private void PbImage_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            try
            {
                if (pbImage.Image == null)
                {
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    // Repaints the picture first, wiping the rectangle drawn on the previous move.
                    pbImage.Refresh();
                    // The selection's width and height are measured from the press point, so dragging
                    // left or up makes them negative until the mouse is released.
                    selectionWidth = e.X - x1;
                    // Example: a press at (100, 50) and a move to (60, 80) give a width of -40 and
                    // a height of 30.
                    selectionHeight = e.Y - y1;
                    using Graphics selectionGraphics = pbImage.CreateGraphics();
                    selectionGraphics.DrawRectangle(SelectionPen, x1, y1, selectionWidth, selectionHeight);
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Only the left button records a press point; the size from the previous drag is not
        /// cleared here, since MouseMove overwrites it.
        /// </summary>
        private void PbImage_MouseDown(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.Cursor = Cursors.Cross;
                    x1 = e.X;
                    y1 = e.Y;
                }
                // Clears any rectangle left on screen from an earlier selection.
                pbImage.Refresh();
            }
            catch (Exception ex)
            { }
        }

        private void PbImage_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
            // A drag left or up is turned round, so the selection starts at its top-left corner
            // with a positive size.
            if (selectionWidth < 0) { x1 += selectionWidth; selectionWidth = -selectionWidth; }
            if (selectionHeight < 0) { y1 += selectionHeight; selectionHeight = -selectionHeight; }
            using Graphics selectionGraphics = pbImage.CreateGraphics();
            // Draws the normalised rectangle: with a press at x 100 and a release at x 60, x1
            // becomes 60 and selectionWidth 40, and the box stays until the next Refresh.
            selectionGraphics.DrawRectangle(SelectionPen, x1, y1, selectionWidth, selectionHeight);
        }

        /// <summary>
        /// Both sizes are in centimetres, scaled by 0.39370078 inches per centimetre and then by the
        /// dots per inch. With 3.5, 4.5 and 200 dpi this gives 3.5 × 0.3937 × 200 = 275.6 and 4.5 ×
        /// 0.3937 × 200 = 354.3, truncated to a 275 × 354 pixel photo.
        /// </summary>
        public static Size MeasureToPixels(double width, double height, float horizontalDpi, float verticalDpi)
        {
            float newwidth = (float)width * (0.39370078f * horizontalDpi);
            float newheight = (float)height * (0.39370078f * verticalDpi);
            return new Size((int)newwidth, (int)newheight);
        }

        // Remove the background of the photo through the online service
        void RemoveBackground(int trycount)
        {
            // Runs synchronously on the calling thread and does nothing when ProcessedImage is
            // already set, so a second Generate reuses the earlier result until Crop or No Crop
            // clears it.
            try
            {
                if (ProcessedImage == null)
                {
                    // The service address can be replaced through the REMOVE_BG_URL environment
                    // variable; otherwise the built-in endpoint is used.
                    string path = Environment.GetEnvironmentVariable("REMOVE_BG_URL") ?? "https://api.remove.bg/v1.0/removebg";

                    using (HttpClient client = new HttpClient())
                    {
                        using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("POST"), path))
                        {

                            MultipartFormDataContent multipartContent = new MultipartFormDataContent();

                            // ThumbnailImage is written as temp.jpg in the working directory and
                            // its bytes are sent as the image_file form field.
                            ThumbnailImage.Save("temp.jpg", ImageFormat.Jpeg);
                            multipartContent.Add(new ByteArrayContent(File.ReadAllBytes("temp.jpg")), "image_file", "temp.jpg");
                            request.Content = multipartContent;
                            // Blocks until the reply arrives; the status code is not checked, so a
                            // body that is not an image makes FromStream throw into the catch
                            // below.
                            ProcessedImage = System.Drawing.Image.FromStream(new MemoryStream(client.SendAsync(request).Result.Content.ReadAsByteArrayAsync().Result));
                            // 275 × 354 at 200 dpi; the service result is stretched to this size
                            // whatever its own proportions.
                            Size psize = MeasureToPixels(3.5, 4.5, dpi, dpi);

                            Bitmap btmp = new Bitmap(ProcessedImage, psize);
                            btmp.SetResolution(dpi, dpi);
                            ProcessedImage = btmp;
                            File.Delete("temp.jpg");
                            ProcessedImage.Save("temp.png", ImageFormat.Png);
                            // The event label ends with the try count, so a success on the third
                            // attempt reports Remove_Background_Engine2.
                            AnalyticsTracker.TrackEvent("Service_used", "Remove_Background_Engine" + trycount.ToString(), AnalyticsClient);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only host-name lookup failures are retried, matched by exception text, after a 3
                // second pause; calls with trycount 0, 1 and 2 retry, so there are at most four
                // attempts.
                if ((ex.ToString().Contains("The remote name could not be resolved") || ex.ToString().Contains("No such host is known")) && trycount < 3)
                {
                    System.Threading.Thread.Sleep(3000);
                    RemoveBackground(trycount + 1);

                }
                else
                {
                    // Any other failure, or the fourth failed lookup, is shown as a balloon and
                    // reported as an error event.
                    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
                    AnalyticsTracker.TrackEvent("Service_used", "error", AnalyticsClient);
                }
            }

        }

        /// <summary>
        /// Needs a finished crop; fills the photo with the background colour and draws the service
        /// result over it, so the colour shows wherever that result is transparent.
        /// </summary>
        private void BtnGetTwo_Click(object sender, EventArgs e)
        {
            if (!isInitialImageSet)
            {
                TrayIcon.ShowBalloonTip(15000, "", "Please select image.", ToolTipIcon.Info);

                return;
            }

            // Disabled while the service call runs and re-enabled on each exit path below.
            btnGetTwo.Enabled = false;
            try
            {
                RemoveBackground(0);
                // A failed service call has shown its error and left ProcessedImage empty, so the
                // photo is kept as it is.
                if (ProcessedImage == null)
                {
                    btnGetTwo.Enabled = true;
                    return;
                }

                // Draws into WorkingImage itself; the stretched service result covers the whole
                // photo, so earlier text is replaced.
                Graphics backupGraphics = Graphics.FromImage(WorkingImage);
                backupGraphics.Clear(bgColorDialog.Color);
                backupGraphics.DrawImage(ProcessedImage, 0, 0, WorkingImage.Width, WorkingImage.Height);
                // Kept before SetText so later text edits can restart from a text-free copy.
                BackupImage = new Bitmap(WorkingImage);
                SetText();
                pbResult.Image = WorkingImage;
                UpdateSheet();
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }

            btnGetTwo.Enabled = true;
        }
        /// <summary>
        /// A new picture invalidates the crop: the result box is cleared and isInitialImageSet is
        /// reset, so Crop or No Crop must be pressed again.
        /// </summary>
        private void BtnBrws_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Image previousImage = SourceImage;
                    // The extension test is case-insensitive because it is upper-cased before the
                    // check.
                    if (Path.GetExtension(openFileDialog1.FileName).ToUpper().Contains("PDF"))
                    {
                        // Only page 1 of a PDF is rendered, at 300 dpi, to a file whose bytes are then
                        // loaded as the source picture, so the file stays free for the next PDF.
                        GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb(openFileDialog1.FileName, ImageAdjuster.TempPaths.ThumbnailPath, 1, 300, 300);

                        SourceImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(ImageAdjuster.TempPaths.ThumbnailPath)));
                    }
                    else
                    {
                        // GDI+ keeps the file open for as long as an image made by FromFile lives.
                        SourceImage = Image.FromFile(openFileDialog1.FileName);
                    }

                    pbImage.Image = SourceImage;
                    // The old picture is disposed only after pbImage shows the new one, so the box
                    // never holds a disposed image.
                    previousImage?.Dispose();
                    pbResult.Image = null;

                    isInitialImageSet = false;
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        //Open the photo in the editor
        private void pbResult_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isInitialImageSet)
                {
                    TrayIcon.ShowBalloonTip(15000, "", "Please generate id photo(s).", ToolTipIcon.Warning);
                }
                else
                {
                    using MainForm dlg = new MainForm();
                    dlg.ShowDialog();
                    pbResult.Image = WorkingImage;
                    pbResult.Refresh();
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// The dialog result is ignored, so Cancel also redraws; SetText paints its white band over
        /// the old text, so no restore from a base copy is needed when only the font changes.
        /// </summary>
        private void btnTopFont_Click(object sender, EventArgs e)
        {
            topFontDialog.ShowDialog();
            if (isInitialImageSet)
            {
                SetText();
                UpdateSheet();
                pbResult.Image = WorkingImage;
            }
        }

        private void yt_Click(object sender, EventArgs e)
        {
            WebLauncher.Open(Urls.YoutubeChannel);
        }

        //Edit the photo and keep the result
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isInitialImageSet)
                {
                    TrayIcon.ShowBalloonTip(15000, "", "Please generate id photo(s).", ToolTipIcon.Warning);
                }
                else
                {
                    using MainForm dlg = new MainForm();
                    dlg.ShowDialog();
                    if (ProcessedImage == null)
                    {
                        ThumbnailImage = new Bitmap(WorkingImage);
                    }
                    else
                    {
                        BackupImage = new Bitmap(WorkingImage);
                    }
                    pbResult.Image = WorkingImage;
                    pbResult.Refresh();

                    UpdateSheet();
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        //Rotate the source picture
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                // Rotates a copy of the loaded picture, which takes its place and is shown in the
                // picture box (libgdiplus can't turn a shown 24-bit picture in place).
                SourceImage = (Image)SourceImage.Clone();
                // Each click turns the picture a quarter turn clockwise, and four clicks bring it
                // back; Crop and No Crop read SourceImage, so they use the turned picture.
                SourceImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                pbImage.Image = SourceImage;
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Same steps as the remark font button, using the number font and colour.
        /// </summary>
        private void btnBottomFont_Click(object sender, EventArgs e)
        {
            bottomFontDialog.ShowDialog();
            if (isInitialImageSet)
            {
                SetText();
                UpdateSheet();
                pbResult.Image = WorkingImage;
            }
        }

        /// <summary>
        /// Builds a 1200 × 800 white sheet at 200 dpi (6 × 4 inches), draws the copies for the
        /// chosen layout, then turns it upright. Layout 0 draws eight 260 × 330 copies in four
        /// columns at x 30, 320, 620 and 910 and rows at y 40 and 430; layout 1 draws the first
        /// four of those; layout 2 draws two large copies plus four 200 × 160 copies at x 320;
        /// layout 3 draws six large copies plus four small ones at x 920. Any other index gives a
        /// sheet with no photos.
        /// </summary>
        private void UpdateSheet()
        {
            if (isInitialImageSet)
            {
                Bitmap bmp = new Bitmap(1200, 800);
                bmp.SetResolution(dpi, dpi);
                Bitmap bk = new Bitmap(WorkingImage);
                // Turned a quarter turn anticlockwise so that, after the whole sheet is turned
                // clockwise at the end, the small copies stand upright while the 260 × 330 copies
                // lie on their side.
                bk.RotateFlip(RotateFlipType.Rotate270FlipNone);
                Graphics graph = Graphics.FromImage(bmp);
                graph.Clear(Color.White);

                if (comboBox1.SelectedIndex == 0)
                {
                    graph.DrawImage(WorkingImage, 30, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 30, 430, 260, 330);
                    //new line
                    graph.DrawImage(WorkingImage, 320, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 320, 430, 260, 330);
                    //new line
                    graph.DrawImage(WorkingImage, 620, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 620, 430, 260, 330);

                    //new line
                    graph.DrawImage(WorkingImage, 910, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 910, 430, 260, 330);

                    // Borders are drawn only when the chosen border colour is not White, which is
                    // the dialog's starting colour.
                    if (borderColorDialog.Color != Color.White)
                    {
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 620, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 620, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 910, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 910, 430, 260, 330);
                    }

                }
                else
                    if (comboBox1.SelectedIndex == 1)
                {
                    graph.DrawImage(WorkingImage, 30, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 30, 430, 260, 330);
                    //new line
                    graph.DrawImage(WorkingImage, 320, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 320, 430, 260, 330);

                    if (borderColorDialog.Color != Color.White)
                    {
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 430, 260, 330);
                    }
                }
                else
                    if (comboBox1.SelectedIndex == 2)
                {
                    graph.DrawImage(WorkingImage, 30, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 30, 430, 260, 330);
                    graph.DrawImage(bk, 320, 40, 200, 160);
                    graph.DrawImage(bk, 320, 225, 200, 160);
                    graph.DrawImage(bk, 320, 410, 200, 160);
                    graph.DrawImage(bk, 320, 595, 200, 160);

                    if (borderColorDialog.Color != Color.White)
                    {
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 40, 200, 160);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 225, 200, 160);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 410, 200, 160);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 595, 200, 160);
                    }
                }

                // Checked by its own if rather than an else; SelectedIndex holds one value, so at
                // most one layout is drawn.
                if (comboBox1.SelectedIndex == 3)
                {
                    graph.DrawImage(WorkingImage, 30, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 30, 430, 260, 330);
                    //new line
                    graph.DrawImage(WorkingImage, 320, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 320, 430, 260, 330);
                    //new line
                    graph.DrawImage(WorkingImage, 620, 40, 260, 330);
                    graph.DrawImage(WorkingImage, 620, 430, 260, 330);


                    graph.DrawImage(bk, 920, 40, 200, 160);
                    graph.DrawImage(bk, 920, 225, 200, 160);
                    graph.DrawImage(bk, 920, 410, 200, 160);
                    graph.DrawImage(bk, 920, 595, 200, 160);

                    if (borderColorDialog.Color != Color.White)
                    {

                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 30, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 320, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 620, 40, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 620, 430, 260, 330);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 920, 40, 200, 160);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 920, 225, 200, 160);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 920, 410, 200, 160);
                        graph.DrawRectangle(new Pen(borderColorDialog.Color), 920, 595, 200, 160);
                    }

                }

                // Any licence mode other than 1 stamps four red text marks, placed in landscape
                // coordinates before the turn.
                if (LicenseSettings.LicenseMode != 1)
                {
                    graph.DrawString("Demo version", new Font("Arial", 16), new SolidBrush(Color.Red), 100, 30);
                    graph.DrawString("Photo Tools", new Font("Arial", 16), new SolidBrush(Color.Red), 300, 200);
                    graph.DrawString("Demo version", new Font("Arial", 16), new SolidBrush(Color.Red), 500, 600);
                    graph.DrawString("Photo Tools", new Font("Arial", 16), new SolidBrush(Color.Red), 350, 400);
                }

                // A clockwise quarter turn gives the 800 × 1200 portrait sheet that the preview
                // box stretches to 443 × 609.
                bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                pbIdPreview.Image = bmp;
                // The preview and LayoutImage share the same bitmap.
                LayoutImage = bmp;

            }
        }

        //Save the sheet as jpg
        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (isInitialImageSet)
                {
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        LayoutImage.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
                        WebLauncher.Open(saveFileDialog1.FileName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        //to print the image
        private void print_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // The sheet is drawn at its own size in hundredths of an inch (pixels × 100 / dpi):
                // the 800 × 1200 sheet at 200 dpi prints 4 × 6 inches from the page corner.
                e.Graphics.DrawImage(LayoutImage, 0, 0, LayoutImage.Width * 100f / LayoutImage.HorizontalResolution, LayoutImage.Height * 100f / LayoutImage.VerticalResolution);
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// The printer chosen in the dialog is copied onto the document before printing; if no
        /// sheet exists yet, the null LayoutImage throws inside print_PrintPage, where the error is
        /// shown.
        /// </summary>
        private void BtnPrint_Click(object sender, EventArgs e)
        {

            try
            {
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
                // HasMorePages is left false, so each print job produces one page.
                printDocument.PrintPage += print_PrintPage;

                printDialog.Document = printDocument;

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    printDocument.PrinterSettings = printDialog.PrinterSettings;
                    printDocument.Print();
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// The dialog result is ignored; only the sheet borders change, the photo is untouched.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {

            borderColorDialog.ShowDialog();
            button2.BackColor = borderColorDialog.Color;

            UpdateSheet();
        }

        // FOR EDIT FIELD TEXT
        private void txtTop_TextChanged(object sender, EventArgs e)
        {
            if (isInitialImageSet)
            {
                if (ProcessedImage != null)
                {
                    Bitmap btmp = new Bitmap(BackupImage);
                    btmp.SetResolution(dpi, dpi);
                    WorkingImage = btmp;
                }
                else
                {
                    Bitmap btmp = new Bitmap(ThumbnailImage);
                    btmp.SetResolution(dpi, dpi);
                    WorkingImage = btmp;
                }

                SetText();
                pbResult.Image = WorkingImage;
                UpdateSheet();
            }
        }

        //Crop the selected area of the picture
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                cropX = x1 * pbImage.Image.Width / pbImage.Width;
                cropY = y1 * pbImage.Image.Height / pbImage.Height;
                cropWidth = selectionWidth * pbImage.Image.Width / pbImage.Width;
                cropHeight = selectionHeight * pbImage.Image.Height / pbImage.Height;

                Bitmap source = (Bitmap)SourceImage;
                // An empty selection or one outside the picture makes Clone throw, so the catch
                // shows the error and resets isInitialImageSet.
                WorkingImage = source.Clone(new Rectangle(cropX, cropY, cropWidth, cropHeight), source.PixelFormat);
                WorkingImage.Save("temp.png", ImageFormat.Png);

                Size psize = MeasureToPixels(3.5, 4.5, dpi, dpi);

                // The crop is stretched to 275 × 354 whatever its proportions.
                Bitmap btmp = new Bitmap(WorkingImage, psize);
                btmp.SetResolution(dpi, dpi);
                WorkingImage = btmp;

                // Text-free copy kept before SetText, used for uploads and as the base for text
                // edits.
                ThumbnailImage = new Bitmap(WorkingImage);

                WorkingImage.Save("temp.png", ImageFormat.Png);

                SetText();
                pbResult.Image = WorkingImage;
                // Clears any earlier service result so Generate calls the service again with this
                // crop.
                ProcessedImage = null;
                isInitialImageSet = true;

                UpdateSheet();
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
                isInitialImageSet = false;
            }
        }

        //Use the whole picture without cropping
        private void btnNoCrop_Click(object sender, EventArgs e)
        {
            try
            {
                WorkingImage = (Bitmap)SourceImage;
                WorkingImage.Save("temp.png", ImageFormat.Png);

                Size psize = MeasureToPixels(3.5, 4.5, dpi, dpi);

                Bitmap btmp = new Bitmap(WorkingImage, psize);
                btmp.SetResolution(dpi, dpi);
                WorkingImage = btmp;

                ThumbnailImage = new Bitmap(WorkingImage);

                WorkingImage.Save("temp.png", ImageFormat.Png);

                SetText();
                pbResult.Image = WorkingImage;
                ProcessedImage = null;
                isInitialImageSet = true;

                UpdateSheet();
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
                isInitialImageSet = false;
            }
        }

        //Set the remark and number texts at the bottom of the picture
        void SetText()
        {
            try
            {
                using Graphics rectGraph = Graphics.FromImage(WorkingImage);
                using SolidBrush topBrush = new SolidBrush(topFontDialog.Color), bottomBrush = new SolidBrush(bottomFontDialog.Color);

                // Each line of text is centered horizontally.
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;

                if (!string.IsNullOrEmpty(txtTop.Text))
                {
                    if (!string.IsNullOrEmpty(txtBottom.Text))
                    {
                        // First Section
                        rectGraph.FillRectangle(Brushes.White,
                            0,
                            WorkingImage.Height - (WorkingImage.Height / 5),
                            WorkingImage.Width,
                            WorkingImage.Height / 5);
                        rectGraph.DrawString(txtTop.Text, topFontDialog.Font, topBrush,
                            new RectangleF(
                            0, WorkingImage.Height - (WorkingImage.Height / 5), WorkingImage.Width, WorkingImage.Height / 10), stringFormat);
                        rectGraph.DrawString(txtBottom.Text, bottomFontDialog.Font, bottomBrush,
                            new RectangleF(
                            0, WorkingImage.Height - (WorkingImage.Height / 10), WorkingImage.Width, WorkingImage.Height / 10), stringFormat);
                    }
                    else
                    {
                        // First Section
                        rectGraph.FillRectangle(Brushes.White,
                            0,
                            WorkingImage.Height - (WorkingImage.Height / 10),
                            WorkingImage.Width,
                            WorkingImage.Height / 10);
                        rectGraph.DrawString(txtTop.Text, topFontDialog.Font, topBrush,
                            new RectangleF(
                            0, WorkingImage.Height - (WorkingImage.Height / 10), WorkingImage.Width, WorkingImage.Height / 10), stringFormat);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(txtBottom.Text))
                    {
                        // First Section
                        rectGraph.FillRectangle(Brushes.White,
                            0,
                            WorkingImage.Height - (WorkingImage.Height / 10),
                            WorkingImage.Width,
                            WorkingImage.Height / 10);
                        rectGraph.DrawString(txtBottom.Text, bottomFontDialog.Font, bottomBrush,
                            new RectangleF(
                            0, WorkingImage.Height - (WorkingImage.Height / 10), WorkingImage.Width, WorkingImage.Height / 10), stringFormat);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        //Save as JPEG
        private void btnSaveAsJPG_Click(object sender, EventArgs e)
        {
            try
            {
                if (isInitialImageSet)
                {
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        pbResult.Image.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
                        WebLauncher.Open(saveFileDialog1.FileName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Same rebuild as the remark box: restart from the text-free base, redraw both texts, then
        /// rebuild the sheet.
        /// </summary>
        private void txtBottom_TextChanged(object sender, EventArgs e)
        {
            if (isInitialImageSet)
            {
                if (ProcessedImage != null)
                {
                    Bitmap btmp = new Bitmap(BackupImage);
                    btmp.SetResolution(dpi, dpi);
                    WorkingImage = btmp;
                }
                else
                {
                    Bitmap btmp = new Bitmap(ThumbnailImage);
                    btmp.SetResolution(dpi, dpi);
                    WorkingImage = btmp;
                }

                SetText();
                pbResult.Image = WorkingImage;
                UpdateSheet();
            }
        }

        // FOR BACKGROUND COLOR CHANGE
        private void btnSetBackground_Click(object sender, EventArgs e)
        {
            try
            {
                bgColorDialog.ShowDialog();
                btnSetBackground.BackColor = bgColorDialog.Color;
                if (ProcessedImage != null)
                {
                    Graphics backupGraphics = Graphics.FromImage(WorkingImage);
                    backupGraphics.Clear(bgColorDialog.Color);
                    backupGraphics.DrawImage(ProcessedImage, 0, 0, WorkingImage.Width, WorkingImage.Height);
                    BackupImage = new Bitmap(WorkingImage);
                    SetText();

                    pbResult.Image = WorkingImage;

                    UpdateSheet();
                }
            }
            catch (System.Exception ex)
            {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Any change of layout, including the one made in the constructor, rebuilds the sheet.
        /// </summary>
        private void cmbLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSheet();
        }
    }
}
