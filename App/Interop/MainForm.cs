/*
 * Lets the user load an image, mark a region on a stretched preview and crop that region into
 * ResultImage. The crop can be resized to a millimetre, centimetre or pixel size at a chosen dpi,
 * stamped with text, and shown in a photo or signature preview box. The mouse handlers record the
 * selection in control coordinates in startX, startY, selectionWidth and selectionHeight.
 * CropButton_Click later scales these into image pixels against OriginalImage. isCropped gates
 * preview and save: a full crop sets it, and a new image, a type change or a failed crop clears
 * it. Saving steps down encoder quality until the file fits a size limit.
 */
namespace App.Interop {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Converters;

    /// <summary>
    /// User messages and caught exceptions are all shown as TrayIcon balloon tips with a 15000 ms
    /// timeout, so TrayIcon must exist before any handler can run.
    /// </summary>
    public class MainForm : Form {
        /// <summary>
        /// ResultImage holds the latest crop and is replaced by each crop, resize or dialog step.
        /// </summary>
        public static Image ResultImage;
        /// <summary>
        /// OriginalImage is the uncropped source shown in sourcePictureBox. Crop scaling reads the
        /// displayed image's size, and rotation replaces this image with a turned copy.
        /// </summary>
        public static Image OriginalImage;
        /// <summary>
        /// The field is static, so every MainForm instance shares this one tray icon, and Dispose
        /// releases it.
        /// </summary>
        public static NotifyIcon TrayIcon;
        /// <summary>
        /// CheckLicense is called in the constructor before LicenseInfo.UserName and MachineKey are
        /// read for the analytics client.
        /// </summary>
        private readonly LicenseChecker licenseChecker;
        /// <summary>
        /// The constructor creates this client once per start with a fresh Guid.
        /// </summary>
        public static Echovoice.UniversalAnalytics.UAClient analyticsClient;
        /// <summary>
        /// startX and startY hold the press point in sourcePictureBox client coordinates. After
        /// MouseUp they are the top-left corner of the turned-round selection.
        /// </summary>
        private int startX;
        /// <summary>
        /// cropX, cropY, cropWidth and cropHeight are the selection scaled to source-image pixels,
        /// and only CropButton_Click assigns them.
        /// </summary>
        private int cropX;
        private int startY;
        private int cropY;
        /// <summary>
        /// This stays signed while dragging. MouseUp turns it non-negative and moves startX by the
        /// same amount.
        /// </summary>
        private int selectionWidth;
        private int cropWidth;
        private int selectionHeight;
        private int cropHeight;
        /// <summary>
        /// The constructor creates this pen before it attaches the mouse handlers, so no drag can
        /// draw with a null pen.
        /// </summary>
        public Pen selectionPen;
        /// <summary>
        /// isCropped is true only after a complete crop. Save, preview and the two preview-box
        /// clicks refuse to run while it is false.
        /// </summary>
        private bool isCropped;
        private Button cropButton;
        private Button saveButton;
        private Label titleLabel;
        private ComboBox typeComboBox;
        private Label typeLabel;
        private PictureBox signaturePictureBox;
        private PictureBox logoPictureBox;
        private PictureBox sourcePictureBox;
        private Label subtitleLabel;
        private Button openButton;
        private OpenFileDialog openFileDialog;
        private PictureBox photoPictureBox;
        private SaveFileDialog saveFileDialog;
        private Label firstLineLabel;
        private TextBox firstLineTextBox;
        private FontDialog firstLineFontDialog;
        private Button firstLineFontButton;
        private PictureBox helpPictureBox;
        private Label helpLabel;
        private Button previewButton;
        private PictureBox rotatePictureBox;
        private Button secondLineFontButton;
        private TextBox secondLineTextBox;
        private Label secondLineLabel;
        private FontDialog secondLineFontDialog;
        private Label widthLabel;
        private TextBox widthTextBox;
        private Label heightLabel;
        private TextBox heightTextBox;
        private Label maxSizeLabel;
        private TextBox maxSizeTextBox;
        private Label dpiLabel;
        private TextBox dpiTextBox;
        private ComboBox widthUnitComboBox;
        private ComboBox heightUnitComboBox;
        private IContainer components;
        /// <summary>
        /// This static initialiser runs before the constructor, keyed with Strings.Get(1646), and
        /// the constructor uses it for the page view.
        /// </summary>
        public static Echovoice.UniversalAnalytics.UATracker analyticsTracker = new Echovoice.UniversalAnalytics.UATracker(Strings.Get(1646));

        public MainForm() {
            // TrayIcon is set up first because every later error path reports through its balloon
            // tips.
            TrayIcon = new NotifyIcon();
            TrayIcon.Icon = ImageAdjuster.ImageResources.favicon;
            TrayIcon.Text = Strings.Get(485);
            TrayIcon.Visible = true;
            licenseChecker = new LicenseChecker();
            // The version and OS fields are filled before AppInfo.Initialize runs.
            AppInfo.ApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AppInfo.OSVersion = Environment.OSVersion.ToString();
            AppInfo.Initialize();
            var checkResult = licenseChecker.CheckLicense();
            // The analytics client is keyed by user name when one is present, otherwise by machine
            // key.
            if (!string.IsNullOrEmpty(LicenseInfo.UserName)) {
                analyticsClient = new
                    Echovoice.UniversalAnalytics.UAClient(Guid.NewGuid(), LicenseInfo.UserName);
            } else {
                analyticsClient = new
                    Echovoice.UniversalAnalytics.UAClient(Guid.NewGuid(), LicenseInfo.MachineKey);
            }
            // The controls must exist before the combo box selections and mouse handler wiring
            // below, which touch them.
            InitializeComponent();
            // This runs after InitializeComponent so TypeComboBox_SelectedIndexChanged fires and
            // shows the photo box.
            typeComboBox.SelectedIndex = 0;
            selectionPen = new Pen(Color.Black, 1F);
            selectionPen.DashStyle = DashStyle.DashDotDot;
            // Setting this fires WidthUnitComboBox_SelectedIndexChanged, which also sets
            // heightUnitComboBox to 0.
            widthUnitComboBox.SelectedIndex = 0;
            // The mouse handlers are attached in code rather than in InitializeComponent, after
            // selectionPen has been created.
            sourcePictureBox.MouseUp += SourcePictureBox_MouseUp;
            sourcePictureBox.MouseDown += SourcePictureBox_MouseDown;
            sourcePictureBox.MouseMove += SourcePictureBox_MouseMove;
            // When Constants.PICK_VALUE_FROM_CSV_ONLY equals Strings.Get(1518), the help link is
            // hidden.
            if (Constants.PICK_VALUE_FROM_CSV_ONLY == Strings.Get(1518)) {
                helpPictureBox.Visible = false;
                helpLabel.Visible = false;
            }
            // The page view is sent once setup is done, and the call's result is not awaited here.
            analyticsTracker.TrackPageViewAsync(
                Strings.Get(1525) + AppInfo.ApplicationVersion,
                AppInfo.ApplicationVersion + Strings.Get(1576),
                Strings.Get(1595),
                analyticsClient);
        }

        /// <summary>
        /// The rectangle is drawn straight onto the control surface. Refresh first erases the
        /// previous frame's rectangle, otherwise every drag step would remain.
        /// </summary>
        private void SourcePictureBox_MouseMove(object sender, MouseEventArgs e) {
            Cursor = Cursors.Default;
            try {
                // With no image loaded, the selection fields keep their earlier values.
                if (sourcePictureBox.Image == null) {
                    return;
                }
                // Only left-button drags update the selection. Drawing errors are swallowed, so a
                // mouse move never shows a balloon. For example, pressing at (100, 50) and moving
                // to (60, 80) gives selectionWidth -40 and selectionHeight 30.
                if (e.Button == MouseButtons.Left) {
                    sourcePictureBox.Refresh();
                    // These are signed offsets from the press point, so dragging left or up makes
                    // them negative.
                    selectionWidth = e.X - startX;
                    selectionHeight = e.Y - startY;
                    // The using declaration disposes the graphics when the if block ends, before
                    // the next move event.
                    using var graphics = sourcePictureBox.CreateGraphics();
                    graphics.DrawRectangle(selectionPen,
                        startX, startY, selectionWidth,
                        selectionHeight);
                }
            } catch (Exception) {
            }
        }

        private void SourcePictureBox_MouseDown(object sender, MouseEventArgs e) {
            Cursor = Cursors.Default;
            try {
                // Only a left press records a new start point, but any button clears the drawn
                // rectangle.
                if (e.Button == MouseButtons.Left) {
                    Cursor = Cursors.Cross;
                    startX = e.X;
                    startY = e.Y;
                }
                // Refresh clears any earlier selection rectangle when a new press starts.
                sourcePictureBox.Refresh();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// A drag left or up is turned round here, so the selection starts at its top-left corner
        /// with a positive size. This then redraws the final rectangle because CreateGraphics
        /// output is not kept and the last move may have left the box freshly repainted.
        /// </summary>
        private void SourcePictureBox_MouseUp(object sender, MouseEventArgs e) {
            Cursor = Cursors.Default;
            // For example, startX 100 with selectionWidth -40 becomes startX 60 with width 40,
            // covering the same pixels.
            if (selectionWidth < 0) { startX += selectionWidth; selectionWidth = -selectionWidth; }
            if (selectionHeight < 0) { startY += selectionHeight; selectionHeight = -selectionHeight; }
            using var graphics = sourcePictureBox.CreateGraphics();
            graphics.DrawRectangle(selectionPen, startX,
                startY, selectionWidth, selectionHeight);
        }

        /// <summary>
        /// Converts centimetres to pixels as cm / 2.54 * dpi, truncating toward zero. For example,
        /// 3.5 cm at 300 dpi is 413.39, which becomes 413 pixels.
        /// </summary>
        public static Size ToPixelSize(double width, double height, float horizontalDpi,
            float verticalDpi) {
            // The pixels-per-centimetre factor is computed in float first. Negative inputs give
            // negative sizes, because nothing here clamps them.
            var pixelWidth = (float) width * (1 / 2.54f * horizontalDpi);
            var pixelHeight = (float) height * (1 / 2.54f * verticalDpi);
            // The casts truncate toward zero rather than round.
            return new Size((int) pixelWidth, (int) pixelHeight);
        }

        private void SaveButton_Click(object sender, EventArgs e) {
            // Saving needs a completed crop, and maxSizeKb must parse as an integer before any
            // dialog opens.
            if (isCropped) {
                if (!int.TryParse(maxSizeTextBox.Text, out var maxSizeKb)) {
                    // This is the same Strings.Get(85) message that CropButton_Click shows when
                    // its fields fail to parse.
                    TrayIcon.ShowBalloonTip(15000, "", Strings.Get(85), ToolTipIcon.Info);
                    return;
                }
                if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                    // The one parameter slot is overwritten on each loop pass, so only the last
                    // quality set is used.
                    var encoderParameters = new EncoderParameters(1);
                    // GetEncoderInfo returns null when no installed encoder has the MIME type
                    // Strings.Get(1).
                    var jpegCodec = GetEncoderInfo(Strings.Get(1));
                    // JPEG quality drops from 100 to 25 in steps of 5, and each try is written to
                    // the scratch path Strings.Get(22) and measured. The loop stops at the first
                    // size strictly below maxSizeKb * 1024 bytes. For example, 50 gives a limit of
                    // 51200 bytes, so a file of exactly 51200 bytes keeps looping. A limit of 0
                    // stops at quality 100. If no quality fits, the loop ends with quality 25
                    // still set.
                    for (var quality = 100; quality >= 25; quality -= 5) {
                        encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                        // Each try overwrites the same scratch file, so only the last attempt
                        // stays on disk.
                        ResultImage.Save(Strings.Get(22), jpegCodec,
                            encoderParameters);
                        var fileLength = new FileInfo(Strings.Get(22)).Length;
                        // A negative maxSizeKb never passes the size test, so every quality is
                        // tried and 25 is kept.
                        if (maxSizeKb == 0 || fileLength < maxSizeKb * 1024) {
                            break;
                        }
                    }
                    // This reuses whatever quality the loop left in encoderParameters, so the
                    // saved file matches the last measured try.
                    ResultImage.Save(saveFileDialog.FileName, jpegCodec,
                        encoderParameters);
                    // After saving, this starts Strings.Get(41) with Strings.Get(66) followed by
                    // the saved path.
                    Process.Start(Strings.Get(41),
                        Strings.Get(66) + saveFileDialog.FileName);
                }
            } else {
                // Without a completed crop, save only shows Strings.Get(140) and opens no dialog.
                TrayIcon.ShowBalloonTip(15000, "", Strings.Get(140), ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Returns the first encoder whose MIME type matches, or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType) {
            // The == test on MimeType is ordinal and case-sensitive.
            var encoders = ImageCodecInfo.GetImageEncoders();
            for (var i = 0; i < encoders.Length; i++) {
                if (encoders[i].MimeType == mimeType) {
                    return encoders[i];
                }
            }
            return null;
        }

        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // Index 0 shows the photo box, and any other index shows the signature box.
                if (typeComboBox.SelectedIndex == 0) {
                    photoPictureBox.Visible = true;
                    signaturePictureBox.Visible = false;
                } else {
                    photoPictureBox.Visible = false;
                    signaturePictureBox.Visible = true;
                }
                // Clearing both previews and isCropped means a result built under one type cannot
                // be previewed or saved under the other. The crop checks differ by type.
                photoPictureBox.Image = null;
                signaturePictureBox.Image = null;
                isCropped = false;
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
            }
        }

        private void OpenButton_Click(object sender, EventArgs e) {
            try {
                if (openFileDialog.ShowDialog() == DialogResult.OK) {
                    // The old image is kept so it is disposed only after sourcePictureBox holds
                    // the new one. Disposing it earlier would leave the box painting a disposed
                    // image.
                    var previousImage = OriginalImage;
                    // Files whose uppercased extension contains Strings.Get(197) go through
                    // Ghostscript. Page 1 is rendered at 300 by 300 resolution into
                    // ImageAdjuster.TempPaths.ThumbnailPath and then loaded from its bytes, so the
                    // file stays free for the next PDF.
                    if (Path.GetExtension(openFileDialog.FileName).ToUpper().Contains(Strings.Get(197))) {
                        GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb(openFileDialog.FileName,
                            ImageAdjuster.TempPaths.ThumbnailPath, 1, 300, 300);
                        OriginalImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(ImageAdjuster.TempPaths.ThumbnailPath)));
                    } else {
                        // Image.FromFile keeps the file open for the life of the image, unlike the
                        // byte-copy path above.
                        OriginalImage = Image.FromFile(openFileDialog.FileName);
                    }
                    sourcePictureBox.Image = OriginalImage;
                    previousImage?.Dispose();
                    // A new source resets both previews and clears isCropped, so the old result
                    // cannot be saved against the new image.
                    photoPictureBox.Image = null;
                    signaturePictureBox.Image = null;
                    isCropped = false;
                }
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Clicking the photo box before a crop only shows the Strings.Get(204) warning, the same
        /// one used by the signature box and preview button.
        /// </summary>
        private void PhotoPictureBox_Click(object sender, EventArgs e) {
            try {
                if (!isCropped) {
                    TrayIcon.ShowBalloonTip(15000, "", Strings.Get(204), ToolTipIcon.Warning);
                } else {
                    // The dialog gets the current type index. ResultImage is read again after it
                    // closes.
                    using var dialog = new UnitPreviewDialog(typeComboBox.SelectedIndex);
                    // The dialog's result is ignored, so a cancelled dialog still reloads
                    // ResultImage into the box.
                    dialog.ShowDialog();
                    photoPictureBox.Image = ResultImage;
                    photoPictureBox.Refresh();
                }
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// This mirrors PhotoPictureBox_Click but writes the result into the signature box.
        /// </summary>
        private void SignaturePictureBox_Click(object sender, EventArgs e) {
            try {
                if (!isCropped) {
                    TrayIcon.ShowBalloonTip(15000, "", Strings.Get(204), ToolTipIcon.Warning);
                } else {
                    using var dialog = new UnitPreviewDialog(typeComboBox.SelectedIndex);
                    dialog.ShowDialog();
                    signaturePictureBox.Image = ResultImage;
                    signaturePictureBox.Refresh();
                }
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
            }
        }

        private void FirstLineFontButton_Click(object sender, EventArgs e) {
            // The dialog result is ignored. CropButton_Click later reads this dialog's Font and
            // Color whether or not the user confirmed.
            firstLineFontDialog.ShowDialog();
        }

        /// <summary>
        /// The two unit boxes always hold the same index. The inequality guard stops each handler
        /// from re-triggering the other endlessly.
        /// </summary>
        private void WidthUnitComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (heightUnitComboBox.SelectedIndex != widthUnitComboBox.SelectedIndex) {
                heightUnitComboBox.SelectedIndex = widthUnitComboBox.SelectedIndex;
            }
        }

        /// <summary>
        /// This mirrors the width handler, so a change in either box is copied to the other exactly
        /// once.
        /// </summary>
        private void HeightUnitComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (heightUnitComboBox.SelectedIndex != widthUnitComboBox.SelectedIndex) {
                widthUnitComboBox.SelectedIndex = heightUnitComboBox.SelectedIndex;
            }
        }

        private void HelpPictureBox_Click(object sender, EventArgs e) {
            // This passes the HelpTopics.CropTool constant to WebLauncher.Open.
            WebLauncher.Open(HelpTopics.CropTool);
        }

        private void PreviewButton_Click(object sender, EventArgs e) {
            try {
                if (!isCropped) {
                    TrayIcon.ShowBalloonTip(15000, "", Strings.Get(204), ToolTipIcon.Warning);
                } else {
                    using var dialog = new UnitPreviewDialog(typeComboBox.SelectedIndex);
                    dialog.ShowDialog();
                    // Type 0 shows the result in the photo box, type 1 in the signature box.
                    if (typeComboBox.SelectedIndex == 0) {
                        photoPictureBox.Image = ResultImage;
                    } else {
                        signaturePictureBox.Image = ResultImage;
                    }
                    photoPictureBox.Refresh();
                }
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
            }
        }

        private void RotatePictureBox_Click(object sender, EventArgs e) {
            try {
                // This rotates a copy of OriginalImage, which takes its place and is shown in
                // sourcePictureBox (libgdiplus can't turn a shown 24-bit picture in place).
                OriginalImage = (Image)OriginalImage.Clone();
                // Rotate90FlipNone turns the copy 90 degrees clockwise and swaps its width and
                // height. For example, 1246×1500 becomes 1500×1246, and the crop scaling then uses
                // the new sizes. isCropped is left as it is, so an earlier crop can still be
                // previewed and saved.
                OriginalImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                sourcePictureBox.Image = OriginalImage;
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
            }
        }

        private void SecondLineFontButton_Click(object sender, EventArgs e) {
            // This mirrors the first-line button. The font and colour chosen here are read by
            // CropButton_Click for the second caption line.
            secondLineFontDialog.ShowDialog();
        }

        private void CropButton_Click(object sender, EventArgs e) {
            try {
                // All four fields must parse, width and height as doubles and max size and dpi as
                // integers, using the current culture. Any parse failure falls through to the
                // Strings.Get(85) balloon after the nested blocks.
                if (double.TryParse(widthTextBox.Text, out var width)) {
                    if (double.TryParse(heightTextBox.Text, out var height)) {
                        if (int.TryParse(maxSizeTextBox.Text, out var maxSizeKb)) {
                            if (int.TryParse(dpiTextBox.Text, out var dpi)) {
                                // Width and height must both be 0 or both be non-zero. Both 0
                                // keeps the crop at its native pixel size.
                                if ((width == 0 && height != 0) || (height == 0 && width != 0)) {
                                    TrayIcon.ShowBalloonTip(15000, "", Strings.Get(279), ToolTipIcon.Info);
                                    return;
                                }
                                // Type 0 needs height >= width and type 1 needs width >= height.
                                // Equal sides pass both checks.
                                if ((typeComboBox.SelectedIndex == 0 && height < width) || (typeComboBox.SelectedIndex == 1 && width < height)) {
                                    TrayIcon.ShowBalloonTip(15000, "", Strings.Get(279), ToolTipIcon.Info);
                                    return;
                                }
                                // sourcePictureBox stretches its image, so control coordinates are
                                // scaled into image pixels. Multiplying before the integer
                                // division keeps precision. For example, startX 100 with a
                                // 1246-pixel image in the 623-wide box gives cropX 200.
                                cropX = startX * sourcePictureBox.Image.Width / sourcePictureBox.Width;
                                cropY = startY * sourcePictureBox.Image.Height / sourcePictureBox.Height;
                                // The size scales the same way as the origin. For example, a
                                // 150-pixel-wide selection over a 1246-pixel image in the 623-wide
                                // box gives cropWidth 300.
                                cropWidth = selectionWidth * sourcePictureBox.Image.Width / sourcePictureBox.Width;
                                cropHeight = selectionHeight * sourcePictureBox.Image.Height / sourcePictureBox.Height;
                                // With no image loaded, sourcePictureBox.Image is null and the
                                // scaling above throws. The catch reports it and clears isCropped.
                                var sourceBitmap = (Bitmap) OriginalImage;
                                // Clone keeps the source pixel format. A rectangle that is empty
                                // or reaches outside the bitmap makes it throw, and the catch
                                // below reports that.
                                ResultImage = sourceBitmap.Clone(
                                    new Rectangle(cropX, cropY, cropWidth,
                                        cropHeight), sourceBitmap.PixelFormat);
                                // Resizing happens only when both sizes are given. Index 2 takes
                                // the numbers as pixels and truncates any fraction.
                                if (width != 0 && height != 0) {
                                    // Each branch below replaces this initial value.
                                    var targetSize = ResultImage.Size;
                                    if (widthUnitComboBox.SelectedIndex == 0) {
                                        // Index 0 takes millimetres, and dividing by 10 turns them
                                        // into the centimetres ToPixelSize expects. A dpi of 0
                                        // falls back to the source image's own resolution.
                                        targetSize = ToPixelSize(width/10, height/10, dpi == 0 ? OriginalImage.HorizontalResolution:dpi, dpi == 0 ? OriginalImage.VerticalResolution:dpi);
                                    } else if (widthUnitComboBox.SelectedIndex == 1) {
                                        // Index 1 passes the numbers straight through as
                                        // centimetres. For example, 3.5 by 4.5 at 300 dpi gives
                                        // 413 by 531 pixels.
                                        targetSize = ToPixelSize(width, height, dpi == 0 ? OriginalImage.HorizontalResolution : dpi, dpi == 0 ? OriginalImage.VerticalResolution : dpi);
                                    } else {
                                        // For example, 120.9 by 150.2 becomes 120 by 150 pixels.
                                        targetSize = new Size((int)width, (int)height);
                                    }
                                    // This constructor scales the whole crop to targetSize, so the
                                    // aspect ratio follows the requested size rather than the
                                    // selection.
                                    var bmpOutput = new Bitmap(ResultImage, targetSize);
                                    // The written resolution follows the same dpi or source
                                    // fallback as the size calculation, so the printed size
                                    // matches the requested units.
                                    if (dpi != 0) {
                                        // SetResolution changes only the stored dpi, not the pixel
                                        // count fixed above.
                                        bmpOutput.SetResolution(dpi, dpi);
                                    } else {
                                        bmpOutput.SetResolution(OriginalImage.HorizontalResolution, OriginalImage.VerticalResolution);
                                    }
                                    ResultImage = bmpOutput;
                                }
                                // Text is drawn after the resize, so font sizes apply to the final
                                // pixel grid rather than the crop.
                                var graphics = Graphics.FromImage(ResultImage);
                                // Unless LicenseMode is 1, Strings.Get(354) is drawn in red twice:
                                // one-eighth of the height above the bottom and at (20, 40).
                                if (LicenseInfo.LicenseMode != 1) {
                                    // The stamp uses the first-line font. For example, a height of
                                    // 450 puts it at y = 450 − 56 = 394.
                                    graphics.DrawString(Strings.Get(354),
                                    firstLineFontDialog.Font, new SolidBrush(Color.Red), 20,
                                    ResultImage.Height - ResultImage.Height / 8);
                                    graphics.DrawString(Strings.Get(354),
                                    firstLineFontDialog.Font, new SolidBrush(Color.Red), 20, 40);
                                }
                                
                                // Captions apply to type 0 only. With both lines, the bottom fifth
                                // is painted white and each line gets a tenth. For example, height
                                // 450 gives a band from 360 to 450, line one at 360–405 and line
                                // two at 405–450. With only one line, it fills the bottom tenth.
                                if (typeComboBox.SelectedIndex == 0) {
                                    // Only horizontal centring is set, so each line sits at the
                                    // top of its band.
                                    var format = new StringFormat();
                                    format.Alignment = StringAlignment.Center;
                                    if (!string.IsNullOrEmpty(firstLineTextBox.Text) &&
                                        !string.IsNullOrEmpty(secondLineTextBox.Text)) {
                                        graphics.FillRectangle(Brushes.White, 0,
                                            ResultImage.Height - ResultImage.Height / 5,
                                            ResultImage.Width, ResultImage.Height / 5);
                                        graphics.DrawString(firstLineTextBox.Text, firstLineFontDialog.Font,
                                        new SolidBrush(firstLineFontDialog.Color),
                                        new RectangleF(0,
                                            ResultImage.Height - ResultImage.Height / 5, ResultImage.Width,
                                        ResultImage.Height / 10), format);
                                        graphics.DrawString(secondLineTextBox.Text, secondLineFontDialog.Font,
                                        new SolidBrush(secondLineFontDialog.Color),
                                        new RectangleF(0,
                                            ResultImage.Height - ResultImage.Height / 10, ResultImage.Width,
                                            ResultImage.Height / 10), format);
                                    } else if (!string.IsNullOrEmpty(firstLineTextBox.Text)) {
                                        // With only the first line and height 450, the white band
                                        // and the text rectangle both cover 405 to 450.
                                        graphics.FillRectangle(Brushes.White, 0,
                                            ResultImage.Height - ResultImage.Height / 10,
                                            ResultImage.Width, ResultImage.Height / 10);
                                        graphics.DrawString(firstLineTextBox.Text, firstLineFontDialog.Font,
                                        new SolidBrush(firstLineFontDialog.Color),
                                        new RectangleF(0,
                                            ResultImage.Height - ResultImage.Height / 10, ResultImage.Width,
                                            ResultImage.Height / 10), format);
                                    } else if (!string.IsNullOrEmpty(secondLineTextBox.Text)) {
                                        // The second line used alone takes the same bottom-tenth
                                        // band, drawn with its own font and colour.
                                        graphics.FillRectangle(Brushes.White, 0,
                                            ResultImage.Height - ResultImage.Height / 10,
                                            ResultImage.Width, ResultImage.Height / 10);
                                        graphics.DrawString(secondLineTextBox.Text, secondLineFontDialog.Font,
                                        new SolidBrush(secondLineFontDialog.Color),
                                        new RectangleF(0,
                                            ResultImage.Height - ResultImage.Height / 10, ResultImage.Width,
                                            ResultImage.Height / 10), format);
                                    }
                                }
                                // Both preview boxes get the result, and only the one made visible
                                // by the type selection shows it.
                                photoPictureBox.Image = ResultImage;
                                signaturePictureBox.Image = ResultImage;
                                // isCropped is set only after every step succeeds. The catch below
                                // clears it, so save and preview refuse a half-built result.
                                isCropped = true;
                                // The return skips the parse-failure balloon below.
                                return;
                            }
                        }
                    }
                }
                // This is reached only when one of the four TryParse calls fails.
                TrayIcon.ShowBalloonTip(15000, "", Strings.Get(85), ToolTipIcon.Info);
            } catch (Exception ex) {
                TrayIcon.ShowBalloonTip(15000, "", ex.Message,
                    ToolTipIcon.Error);
                // Clearing the flag here also removes any earlier successful crop's eligibility
                // for save and preview.
                isCropped = false;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Disposing the NotifyIcon removes it from the notification area along with the
                // form.
                TrayIcon.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            // The base call runs for both the disposing and finalizer paths.
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(MainForm));
            this.cropButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.titleLabel = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.signaturePictureBox = new System.Windows.Forms.PictureBox();
            this.photoPictureBox = new System.Windows.Forms.PictureBox();
            this.sourcePictureBox = new System.Windows.Forms.PictureBox();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.openButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.firstLineLabel = new System.Windows.Forms.Label();
            this.firstLineTextBox = new System.Windows.Forms.TextBox();
            this.firstLineFontDialog = new System.Windows.Forms.FontDialog();
            this.firstLineFontButton = new System.Windows.Forms.Button();
            this.helpPictureBox = new System.Windows.Forms.PictureBox();
            this.helpLabel = new System.Windows.Forms.Label();
            this.previewButton = new System.Windows.Forms.Button();
            this.rotatePictureBox = new System.Windows.Forms.PictureBox();
            this.secondLineFontButton = new System.Windows.Forms.Button();
            this.secondLineTextBox = new System.Windows.Forms.TextBox();
            this.secondLineLabel = new System.Windows.Forms.Label();
            this.secondLineFontDialog = new System.Windows.Forms.FontDialog();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.maxSizeLabel = new System.Windows.Forms.Label();
            this.maxSizeTextBox = new System.Windows.Forms.TextBox();
            this.dpiLabel = new System.Windows.Forms.Label();
            this.dpiTextBox = new System.Windows.Forms.TextBox();
            this.widthUnitComboBox = new System.Windows.Forms.ComboBox();
            this.heightUnitComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signaturePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourcePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotatePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cropButton
            // 
            this.cropButton.Location = new System.Drawing.Point(766, 487);
            this.cropButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cropButton.Name = Strings.Get(383);
            this.cropButton.Size = new System.Drawing.Size(75, 41);
            this.cropButton.TabIndex = 2;
            this.cropButton.Text = Strings.Get(398);
            this.cropButton.UseVisualStyleBackColor = true;
            this.cropButton.Click += new System.EventHandler(this.CropButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(949, 487);
            this.saveButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.saveButton.Name = Strings.Get(407);
            this.saveButton.Size = new System.Drawing.Size(75, 39);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = Strings.Get(422);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(840, 39);
            this.titleLabel.Name = Strings.Get(472);
            this.titleLabel.Size = new System.Drawing.Size(137, 25);
            this.titleLabel.TabIndex = 4;
            this.titleLabel.Text = Strings.Get(485);
            // 
            // typeComboBox
            // 
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Items.AddRange(new object[] {
            Strings.Get(510),
            Strings.Get(521)});
            this.typeComboBox.Location = new System.Drawing.Point(869, 140);
            this.typeComboBox.Name = Strings.Get(540);
            this.typeComboBox.Size = new System.Drawing.Size(160, 24);
            this.typeComboBox.TabIndex = 5;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.typeLabel.Location = new System.Drawing.Point(753, 140);
            this.typeLabel.Name = Strings.Get(557);
            this.typeLabel.Size = new System.Drawing.Size(110, 25);
            this.typeLabel.TabIndex = 6;
            this.typeLabel.Text = Strings.Get(570);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(Strings.Get(589))));
            this.logoPictureBox.Location = new System.Drawing.Point(678, 25);
            this.logoPictureBox.Margin = new System.Windows.Forms.Padding(4);
            this.logoPictureBox.Name = Strings.Get(624);
            this.logoPictureBox.Size = new System.Drawing.Size(82, 90);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 71;
            this.logoPictureBox.TabStop = false;
            // 
            // signaturePictureBox
            // 
            this.signaturePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.signaturePictureBox.Location = new System.Drawing.Point(766, 600);
            this.signaturePictureBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.signaturePictureBox.Name = Strings.Get(647);
            this.signaturePictureBox.Size = new System.Drawing.Size(258, 67);
            this.signaturePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.signaturePictureBox.TabIndex = 7;
            this.signaturePictureBox.TabStop = false;
            this.signaturePictureBox.Visible = false;
            this.signaturePictureBox.Click += new System.EventHandler(this.SignaturePictureBox_Click);
            // 
            // photoPictureBox
            // 
            this.photoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoPictureBox.Location = new System.Drawing.Point(813, 547);
            this.photoPictureBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.photoPictureBox.Name = Strings.Get(670);
            this.photoPictureBox.Size = new System.Drawing.Size(164, 182);
            this.photoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.photoPictureBox.TabIndex = 1;
            this.photoPictureBox.TabStop = false;
            this.photoPictureBox.Click += new System.EventHandler(this.PhotoPictureBox_Click);
            // 
            // sourcePictureBox
            // 
            this.sourcePictureBox.Location = new System.Drawing.Point(23, 50);
            this.sourcePictureBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.sourcePictureBox.Name = Strings.Get(693);
            this.sourcePictureBox.Size = new System.Drawing.Size(623, 746);
            this.sourcePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.sourcePictureBox.TabIndex = 0;
            this.sourcePictureBox.TabStop = false;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.subtitleLabel.Location = new System.Drawing.Point(782, 80);
            this.subtitleLabel.Name = Strings.Get(716);
            this.subtitleLabel.Size = new System.Drawing.Size(255, 25);
            this.subtitleLabel.TabIndex = 72;
            this.subtitleLabel.Text = Strings.Get(729);
            // 
            // openButton
            // 
            this.openButton.Font = new System.Drawing.Font(Strings.Get(431), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openButton.Location = new System.Drawing.Point(758, 175);
            this.openButton.Name = Strings.Get(784);
            this.openButton.Size = new System.Drawing.Size(270, 32);
            this.openButton.TabIndex = 79;
            this.openButton.Text = Strings.Get(799);
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = Strings.Get(822);
            this.openFileDialog.Title = Strings.Get(485);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = Strings.Get(905);
            this.saveFileDialog.Filter = Strings.Get(914);
            this.saveFileDialog.Title = Strings.Get(485);
            // 
            // firstLineLabel
            // 
            this.firstLineLabel.AutoSize = true;
            this.firstLineLabel.Font = new System.Drawing.Font(Strings.Get(431), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firstLineLabel.Location = new System.Drawing.Point(753, 399);
            this.firstLineLabel.Name = Strings.Get(941);
            this.firstLineLabel.Size = new System.Drawing.Size(65, 20);
            this.firstLineLabel.TabIndex = 80;
            this.firstLineLabel.Text = Strings.Get(954);
            // 
            // firstLineTextBox
            // 
            this.firstLineTextBox.Location = new System.Drawing.Point(816, 401);
            this.firstLineTextBox.Name = Strings.Get(971);
            this.firstLineTextBox.Size = new System.Drawing.Size(143, 22);
            this.firstLineTextBox.TabIndex = 81;
            // 
            // firstLineFontDialog
            // 
            this.firstLineFontDialog.FontMustExist = true;
            this.firstLineFontDialog.ShowColor = true;
            // 
            // firstLineFontButton
            // 
            this.firstLineFontButton.Location = new System.Drawing.Point(966, 399);
            this.firstLineFontButton.Name = Strings.Get(988);
            this.firstLineFontButton.Size = new System.Drawing.Size(63, 25);
            this.firstLineFontButton.TabIndex = 84;
            this.firstLineFontButton.Text = Strings.Get(1003);
            this.firstLineFontButton.UseVisualStyleBackColor = true;
            this.firstLineFontButton.Click += new System.EventHandler(this.FirstLineFontButton_Click);
            // 
            // helpPictureBox
            // 
            this.helpPictureBox.Image = ImageAdjuster.ImageResources.yt;
            this.helpPictureBox.Location = new System.Drawing.Point(949, 734);
            this.helpPictureBox.Name = Strings.Get(1014);
            this.helpPictureBox.Size = new System.Drawing.Size(75, 40);
            this.helpPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.helpPictureBox.TabIndex = 89;
            this.helpPictureBox.TabStop = false;
            this.helpPictureBox.Click += new System.EventHandler(this.HelpPictureBox_Click);
            // 
            // helpLabel
            // 
            this.helpLabel.AutoSize = true;
            this.helpLabel.BackColor = System.Drawing.Color.Transparent;
            this.helpLabel.Font = new System.Drawing.Font(Strings.Get(431), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.helpLabel.Location = new System.Drawing.Point(945, 777);
            this.helpLabel.Name = Strings.Get(1029);
            this.helpLabel.Size = new System.Drawing.Size(101, 20);
            this.helpLabel.TabIndex = 90;
            this.helpLabel.Text = Strings.Get(1044);
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(854, 486);
            this.previewButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.previewButton.Name = Strings.Get(1065);
            this.previewButton.Size = new System.Drawing.Size(87, 41);
            this.previewButton.TabIndex = 91;
            this.previewButton.Text = Strings.Get(1080);
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.PreviewButton_Click);
            // 
            // rotatePictureBox
            // 
            this.rotatePictureBox.Image = ImageAdjuster.ImageResources.rotate_right;
            this.rotatePictureBox.Location = new System.Drawing.Point(310, 6);
            this.rotatePictureBox.Name = Strings.Get(1101);
            this.rotatePictureBox.Size = new System.Drawing.Size(46, 37);
            this.rotatePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.rotatePictureBox.TabIndex = 92;
            this.rotatePictureBox.TabStop = false;
            this.rotatePictureBox.Click += new System.EventHandler(this.RotatePictureBox_Click);
            // 
            // secondLineFontButton
            // 
            this.secondLineFontButton.Location = new System.Drawing.Point(967, 436);
            this.secondLineFontButton.Name = Strings.Get(1126);
            this.secondLineFontButton.Size = new System.Drawing.Size(63, 25);
            this.secondLineFontButton.TabIndex = 95;
            this.secondLineFontButton.Text = Strings.Get(1003);
            this.secondLineFontButton.UseVisualStyleBackColor = true;
            this.secondLineFontButton.Click += new System.EventHandler(this.SecondLineFontButton_Click);
            // 
            // secondLineTextBox
            // 
            this.secondLineTextBox.Location = new System.Drawing.Point(817, 438);
            this.secondLineTextBox.Name = Strings.Get(1141);
            this.secondLineTextBox.Size = new System.Drawing.Size(143, 22);
            this.secondLineTextBox.TabIndex = 94;
            // 
            // secondLineLabel
            // 
            this.secondLineLabel.AutoSize = true;
            this.secondLineLabel.Font = new System.Drawing.Font(Strings.Get(431), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.secondLineLabel.Location = new System.Drawing.Point(754, 436);
            this.secondLineLabel.Name = Strings.Get(1158);
            this.secondLineLabel.Size = new System.Drawing.Size(65, 20);
            this.secondLineLabel.TabIndex = 93;
            this.secondLineLabel.Text = Strings.Get(1173);
            // 
            // secondLineFontDialog
            // 
            this.secondLineFontDialog.FontMustExist = true;
            this.secondLineFontDialog.ShowColor = true;
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.widthLabel.Location = new System.Drawing.Point(753, 227);
            this.widthLabel.Name = Strings.Get(1190);
            this.widthLabel.Size = new System.Drawing.Size(74, 25);
            this.widthLabel.TabIndex = 73;
            this.widthLabel.Text = Strings.Get(1203);
            // 
            // widthTextBox
            // 
            this.widthTextBox.Location = new System.Drawing.Point(902, 227);
            this.widthTextBox.MinimumSize = new System.Drawing.Size(4, 24);
            this.widthTextBox.Name = Strings.Get(1218);
            this.widthTextBox.Size = new System.Drawing.Size(49, 22);
            this.widthTextBox.TabIndex = 74;
            this.widthTextBox.Text = Strings.Get(1235);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.heightLabel.Location = new System.Drawing.Point(754, 266);
            this.heightLabel.Name = Strings.Get(1238);
            this.heightLabel.Size = new System.Drawing.Size(79, 25);
            this.heightLabel.TabIndex = 75;
            this.heightLabel.Text = Strings.Get(1251);
            // 
            // heightTextBox
            // 
            this.heightTextBox.Location = new System.Drawing.Point(902, 262);
            this.heightTextBox.MinimumSize = new System.Drawing.Size(4, 24);
            this.heightTextBox.Name = Strings.Get(1268);
            this.heightTextBox.Size = new System.Drawing.Size(49, 22);
            this.heightTextBox.TabIndex = 76;
            this.heightTextBox.Text = Strings.Get(1235);
            // 
            // maxSizeLabel
            // 
            this.maxSizeLabel.AutoSize = true;
            this.maxSizeLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxSizeLabel.Location = new System.Drawing.Point(754, 354);
            this.maxSizeLabel.Name = Strings.Get(1285);
            this.maxSizeLabel.Size = new System.Drawing.Size(208, 25);
            this.maxSizeLabel.TabIndex = 77;
            this.maxSizeLabel.Text = Strings.Get(1298);
            // 
            // maxSizeTextBox
            // 
            this.maxSizeTextBox.Location = new System.Drawing.Point(978, 352);
            this.maxSizeTextBox.MinimumSize = new System.Drawing.Size(4, 30);
            this.maxSizeTextBox.Name = Strings.Get(1345);
            this.maxSizeTextBox.Size = new System.Drawing.Size(49, 22);
            this.maxSizeTextBox.TabIndex = 78;
            this.maxSizeTextBox.Text = Strings.Get(1235);
            // 
            // dpiLabel
            // 
            this.dpiLabel.AutoSize = true;
            this.dpiLabel.Font = new System.Drawing.Font(Strings.Get(431), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpiLabel.Location = new System.Drawing.Point(754, 307);
            this.dpiLabel.Name = Strings.Get(1362);
            this.dpiLabel.Size = new System.Drawing.Size(114, 25);
            this.dpiLabel.TabIndex = 85;
            this.dpiLabel.Text = Strings.Get(1375);
            // 
            // dpiTextBox
            // 
            this.dpiTextBox.Location = new System.Drawing.Point(979, 302);
            this.dpiTextBox.MinimumSize = new System.Drawing.Size(4, 30);
            this.dpiTextBox.Name = Strings.Get(1400);
            this.dpiTextBox.Size = new System.Drawing.Size(49, 22);
            this.dpiTextBox.TabIndex = 86;
            this.dpiTextBox.Text = Strings.Get(1235);
            // 
            // widthUnitComboBox
            // 
            this.widthUnitComboBox.FormattingEnabled = true;
            this.widthUnitComboBox.Items.AddRange(new object[] {
            Strings.Get(1417),
            Strings.Get(1422),
            Strings.Get(1427)});
            this.widthUnitComboBox.Location = new System.Drawing.Point(957, 228);
            this.widthUnitComboBox.Name = Strings.Get(1440);
            this.widthUnitComboBox.Size = new System.Drawing.Size(70, 24);
            this.widthUnitComboBox.TabIndex = 87;
            this.widthUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.WidthUnitComboBox_SelectedIndexChanged);
            // 
            // heightUnitComboBox
            // 
            this.heightUnitComboBox.FormattingEnabled = true;
            this.heightUnitComboBox.Items.AddRange(new object[] {
            Strings.Get(1417),
            Strings.Get(1422),
            Strings.Get(1427)});
            this.heightUnitComboBox.Location = new System.Drawing.Point(957, 261);
            this.heightUnitComboBox.Name = Strings.Get(1459);
            this.heightUnitComboBox.Size = new System.Drawing.Size(71, 24);
            this.heightUnitComboBox.TabIndex = 88;
            this.heightUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.HeightUnitComboBox_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1097, 829);
            this.Controls.Add(this.secondLineFontButton);
            this.Controls.Add(this.secondLineTextBox);
            this.Controls.Add(this.secondLineLabel);
            this.Controls.Add(this.rotatePictureBox);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.helpPictureBox);
            this.Controls.Add(this.heightUnitComboBox);
            this.Controls.Add(this.widthUnitComboBox);
            this.Controls.Add(this.dpiTextBox);
            this.Controls.Add(this.dpiLabel);
            this.Controls.Add(this.firstLineFontButton);
            this.Controls.Add(this.firstLineTextBox);
            this.Controls.Add(this.firstLineLabel);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.maxSizeTextBox);
            this.Controls.Add(this.maxSizeLabel);
            this.Controls.Add(this.heightTextBox);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.widthTextBox);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.subtitleLabel);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.signaturePictureBox);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cropButton);
            this.Controls.Add(this.photoPictureBox);
            this.Controls.Add(this.sourcePictureBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.Get(1480))));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = Strings.Get(1501);
            this.Text = Strings.Get(485);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signaturePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourcePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotatePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
