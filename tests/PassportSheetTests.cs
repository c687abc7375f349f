/*
 * Drives the passport-photo window MainForm2 from the test thread, as a user would, and checks the
 * static images it exposes (SourceImage, WorkingImage, ThumbnailImage, ProcessedImage,
 * LayoutImage) together with its boxes. It picks a picture, crops or resizes it, adds captions and
 * fonts, swaps the background through a local replacement service, adjusts, lays out, saves and
 * prints. Start and StartNoCrop bring the form to a known point, and most tests begin with
 * StartNoCrop so that a 275 by 354 photo exists before the step under test. The images are static,
 * so each test reads them right after the action that sets them. Shared switches such as
 * Constants.PICK_VALUE_FROM_CSV_ONLY and REMOVE_BG_URL are put back in finally blocks.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Converters;
using Xunit;

namespace PhotoTools.Tests
{
    /// <summary>The passport-photo sheet maker, MainForm2.</summary>
    public class PassportSheetTests
    {
        /// <summary>
        /// The single colour of most test pictures. Checks count its pixels, so crops, resizes and
        /// layouts can be measured against known areas.
        /// </summary>
        static readonly Color Blue = Color.FromArgb(0, 0, 255);

        /// <summary>Opens the window as the start does and chooses a picture through its dialog.</summary>
        internal static MainForm2 Start(string picture)
        {
            var form = new MainForm2();
            form.Show();
            // With null the form is left with no picture loaded, which the tests of the idle
            // window and of the refused generate need.
            if (picture != null)
            {
                // The file answer is set up before btnBrws is clicked, so the open dialog returns
                // picture without a user.
                Ui.AnswerFile(Ui.Field<OpenFileDialog>(form, "openFileDialog1"), picture);
                Ui.Click(form, "btnBrws");
            }
            return form;
        }

        static MainForm2 StartNoCrop(string picture = null)
        {
            // The default all-blue 300 by 400 picture keeps every photo pixel blue until captions,
            // a new background or a border are added.
            var form = Start(picture ?? Ui.Picture(300, 400, Blue));
            // btnNoCrop makes the photo from the whole picture, the shortest way to a WorkingImage
            // and a LayoutImage.
            Ui.Click(form, "btnNoCrop");
            return form;
        }

        [Fact]
        public void StartOpensTheWindowWithItsTrayIconAndVideoLink()
        {
            Ui.Run(() =>
            {
                var form = Start(null);
                Assert.Equal("Photo Tools", form.Text);
                Assert.True(MainForm2.TrayIcon.Visible);
                Assert.NotNull(MainForm2.TrayIcon.Icon);
                // pictureBox2 is the video link that the next test hides and
                // VideoLinkOpensTheChannelAddress clicks.
                Assert.True(Ui.Field<PictureBox>(form, "pictureBox2").Visible);
            });
        }

        [Fact]
        public void ChannelYesHidesTheVideoLinkAndContactLabel()
        {
            Ui.Run(() =>
            {
                // The switch is static and is set before Start, since the form is checked with no
                // further step. It is restored to NO in finally so the following tests see the
                // default.
                Constants.PICK_VALUE_FROM_CSV_ONLY = "YES";
                try
                {
                    var form = Start(null);
                    Assert.False(Ui.Field<PictureBox>(form, "pictureBox2").Visible);
                    Assert.False(Ui.Field<Label>(form, "linkLabel1").Visible);
                }
                finally { Constants.PICK_VALUE_FROM_CSV_ONLY = "NO"; }
            });
        }

        [Fact]
        public void ChoosePhotoLoadsAnImage()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(400, 500, Blue));
                // SourceImage keeps the picture's own 400 by 500 size, and the box shows that same
                // object.
                Assert.Equal(new Size(400, 500), MainForm2.SourceImage.Size);
                Assert.Same(MainForm2.SourceImage, Ui.Field<PictureBox>(form, "pbImage").Image);
            });
        }

        [Fact]
        public void ChoosePhotoRendersPageOneOfAPdfAt300Dpi()
        {
            Ui.Run(() =>
            {
                // A page of 144 by 72 PDF points, at 72 to the inch, rendered at 300 dpi gives 144
                // / 72 * 300 = 600 by 72 / 72 * 300 = 300 pixels.
                Start(Ui.Pdf(144, 72));
                Assert.Equal(new Size(600, 300), MainForm2.SourceImage.Size);
                Assert.True(Ui.Share(MainForm2.SourceImage, Color.Red) > 0.99);
            });
        }

        [Fact]
        public void CropTakesTheSelectionAt35By45CmAnd200Dpi()
        {
            Ui.Run(() =>
            {
                // The left 200 columns are blue and the rest lime, so a crop of the left half
                // alone should come out nearly all blue.
                var form = Start(Ui.Picture(400, 500, Color.Lime, new Rectangle(0, 0, 200, 500), Blue));
                var box = Ui.Field<PictureBox>(form, "pbImage");
                // The drag runs from just inside the top left to 4 pixels short of the box's
                // middle and bottom, which keeps the selection on the blue side.
                Ui.Drag(form, "pbImage", new Point(4, 4), new Point(box.Width / 2 - 4, box.Height - 4));
                Ui.Click(form, "button1");
                // 275 by 354 pixels at 200 dpi: 35 / 25.4 * 200 = 275.6 and 45 / 25.4 * 200 =
                // 354.3, both cut down to whole pixels.
                Assert.Equal(new Size(275, 354), MainForm2.WorkingImage.Size);
                Assert.Equal(200, MainForm2.WorkingImage.HorizontalResolution);
                Assert.True(Ui.Share(MainForm2.WorkingImage, Blue) > 0.99);
                // Both result boxes hold the very images the class exposes, so later tests can
                // read the statics instead of the boxes.
                Assert.Same(MainForm2.WorkingImage, Ui.Field<PictureBox>(form, "pbResult").Image);
                Assert.Same(MainForm2.LayoutImage, Ui.Field<PictureBox>(form, "pbIdPreview").Image);
            });
        }

        [Fact]
        public void ADragUpAndLeftCropsTheSelection()
        {
            Ui.Run(() =>
            {
                // Here the right half is blue, and the drag starts bottom right and ends top
                // middle, so the crop must put the corners in order before it can take that half.
                var form = Start(Ui.Picture(400, 500, Color.Lime, new Rectangle(200, 0, 200, 500), Blue));
                var box = Ui.Field<PictureBox>(form, "pbImage");
                Ui.Drag(form, "pbImage", new Point(box.Width - 4, box.Height - 4), new Point(box.Width / 2 + 4, 4));
                Ui.Click(form, "button1");
                // isInitialImageSet turns true once the crop has made a photo.
                Assert.True(Ui.Field<bool>(form, "isInitialImageSet"));
                Assert.True(Ui.Share(MainForm2.WorkingImage, Blue) > 0.99);
            });
        }

        [Fact]
        public void NoCropResizesTheWholePicture()
        {
            Ui.Run(() =>
            {
                // The 600 by 300 picture has another shape than the photo, but an all-blue source
                // leaves the 275 by 354 result over 99 percent blue however it is fitted.
                StartNoCrop(Ui.Picture(600, 300, Blue));
                Assert.Equal(new Size(275, 354), MainForm2.WorkingImage.Size);
                Assert.True(Ui.Share(MainForm2.WorkingImage, Blue) > 0.99);
            });
        }

        /// <summary>
        /// part is the caption band's share of the height: one caption takes a tenth and both take
        /// a fifth. With a height of 354, band starts at 354 - 35 = 319 for a tenth and at 354 - 70
        /// = 284 for a fifth.
        /// </summary>
        [Theory]
        [InlineData("Remark", "", 10)]
        [InlineData("", "12345", 10)]
        [InlineData("Remark", "12345", 5)]
        public void CaptionsFillTheBottomTenthOrFifthAndAreRebuiltOnEveryChange(string remark, string number, int part)
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                Ui.Field<TextBox>(form, "txtTop").Text = remark;
                Ui.Field<TextBox>(form, "txtBottom").Text = number;
                var image = MainForm2.WorkingImage;
                var band = image.Height - image.Height / part;
                // The right 20 columns of the band are all white, so the band is painted solid and
                // the text does not reach that edge. The 20 rows above it stay all blue, so the
                // band is no taller than its share.
                Assert.Equal(1, Ui.Share(image, Color.White, new Rectangle(image.Width - 20, band, 20, image.Height - band)));
                Assert.Equal(1, Ui.Share(image, Blue, new Rectangle(0, band - 20, image.Width, 20)));
                // Emptying both boxes must give back a nearly all-blue photo. This shows that the
                // captions are drawn on a fresh copy each time and not over the last result.
                Ui.Field<TextBox>(form, "txtTop").Text = "";
                Ui.Field<TextBox>(form, "txtBottom").Text = "";
                Assert.True(Ui.Share(MainForm2.WorkingImage, Blue) > 0.99);
            });
        }

        [Fact]
        public void FontButtonsRedrawTheCaptionsInTheChosenFont()
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                Ui.Field<TextBox>(form, "txtTop").Text = "WWW";
                Ui.Field<TextBox>(form, "txtBottom").Text = "888";
                // small is the black share with the default fonts. The bold 16 point font chosen
                // for both captions must more than double it.
                var small = Ui.Share(MainForm2.WorkingImage, Color.Black);
                foreach (var (button, dialog) in new[] { ("btnTopFont", "topFontDialog"), ("btnBottomFont", "bottomFontDialog") })
                {
                    var fontDialog = Ui.Field<FontDialog>(form, dialog);
                    // The font is set as the dialog's OK answer before the button that opens the
                    // dialog is clicked.
                    Ui.AnswerOk(fontDialog, () => fontDialog.Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold));
                    Ui.Click(form, button);
                }
                Assert.True(Ui.Share(MainForm2.WorkingImage, Color.Black) > 2 * small);
            });
        }

        /// <summary>Runs <paramref name="body"/> with the program pointed at a replacement service on <paramref name="port"/>.</summary>
        static void WithService(int port, bool running, Action body)
        {
            // When running, the replacement service is started under mono from the test folder on
            // the given port. Otherwise nothing listens there, and the program's call has nothing
            // to reach.
            var server = running ? Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemoveBgServer.exe")}\" {port}") { UseShellExecute = false }) : null;
            // REMOVE_BG_URL is set in either case, so the program is pointed at this local port
            // whether or not a service answers.
            Environment.SetEnvironmentVariable("REMOVE_BG_URL", $"http://127.0.0.1:{port}/v1.0/removebg");
            try
            {
                // Up to 100 tries, 100 ms apart, about 10 seconds in all, until the port takes a
                // connection. The loop is skipped when no service is started.
                for (var i = 0; running && i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                body();
            }
            finally
            {
                // The variable is cleared and the service killed even if body throws, so later
                // tests start without them.
                Environment.SetEnvironmentVariable("REMOVE_BG_URL", null);
                server?.Kill();
            }
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back and then released so the
            // service can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void GenerateCutsOutTheBackgroundAndTheColourButtonRecoloursIt()
        {
            Ui.Run(() => WithService(FreePort(), true, () =>
            {
                // The subject spans 75 to 225 by 100 to 400 on a light grey ground. In the 275 by
                // 354 photo, (137, 250) falls on the subject and (10, 10) on the ground.
                var subject = Color.FromArgb(150, 30, 30);
                var form = StartNoCrop(Ui.Picture(300, 400, Color.FromArgb(225, 225, 225), new Rectangle(75, 100, 150, 300), subject));
                Ui.Field<TextBox>(form, "txtTop").Text = "Remark";
                Ui.Click(form, "btnGetTwo");
                var photo = (Bitmap)MainForm2.WorkingImage;
                Assert.NotNull(MainForm2.ProcessedImage);
                // With no colour chosen, the cut-out ground is filled with (16, 146, 252), and the
                // subject keeps its colour.
                Assert.True(Ui.Near(Color.FromArgb(16, 146, 252), photo.GetPixel(10, 10)));
                Assert.True(Ui.Near(subject, photo.GetPixel(137, 250)));
                Assert.Same(photo, Ui.Field<PictureBox>(form, "pbResult").Image);
                // More than a tenth of the sheet carries that colour, so the layout is rebuilt
                // from the new photo.
                Assert.True(Ui.Share(MainForm2.LayoutImage, Color.FromArgb(16, 146, 252)) > 0.1);
                var dialog = Ui.Field<ColorDialog>(form, "bgColorDialog");
                Ui.AnswerOk(dialog, () => dialog.Color = Color.Yellow);
                Ui.Click(form, "btnSetBackground");
                photo = (Bitmap)MainForm2.WorkingImage;
                // Only the ground turns yellow; the subject pixel is left as it was.
                Assert.True(Ui.Near(Color.Yellow, photo.GetPixel(10, 10)));
                Assert.True(Ui.Near(subject, photo.GetPixel(137, 250)));
                // The remark's white band is drawn again over the recoloured photo.
                Assert.Equal(1, Ui.Share(photo, Color.White, new Rectangle(photo.Width - 20, photo.Height - photo.Height / 10, 20, photo.Height / 10)));
            }));
        }

        [Fact]
        public void GenerateWithoutTheServiceEndsInTheErrorBalloon()
        {
            Ui.Run(() => WithService(FreePort(), false, () =>
            {
                var form = StartNoCrop();
                Ui.Click(form, "btnGetTwo");
                // Any non-empty balloon text passes. The button is enabled again and
                // ProcessedImage stays null, so a failed call leaves no partial result.
                Assert.False(string.IsNullOrEmpty(Ui.Balloon()));
                Assert.True(Ui.Field<Button>(form, "btnGetTwo").Enabled);
                Assert.Null(MainForm2.ProcessedImage);
                // The photo is kept as it was.
                Assert.True(Ui.Share(MainForm2.WorkingImage, Blue) > 0.99);
            }));
        }

        [Fact]
        public void GenerateNeedsACropFirst()
        {
            Ui.Run(() =>
            {
                var form = Start(null);
                Ui.Click(form, "btnGetTwo");
                // Without a photo, btnGetTwo stops at this message. The test sets up no service,
                // as the check comes first.
                Assert.Equal("Please select image.", Ui.Balloon());
            });
        }

        [Fact]
        public void BackgroundColourButtonTakesTheChosenColour()
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                var dialog = Ui.Field<ColorDialog>(form, "bgColorDialog");
                Ui.AnswerOk(dialog, () => dialog.Color = Color.Yellow);
                Ui.Click(form, "btnSetBackground");
                // ToArgb compares the colour values alone, because Color equality also weighs
                // whether a colour is a named one.
                Assert.Equal(Color.Yellow.ToArgb(), Ui.Field<Button>(form, "btnSetBackground").BackColor.ToArgb());
            });
        }

        [Fact]
        public void BorderColourFramesTheCopiesUnlessWhite()
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                // The right edge of the first copy's frame, x 290 on the sheet before its quarter turn.
                Assert.Equal(Color.White.ToArgb(), ((Bitmap)MainForm2.LayoutImage).GetPixel(699, 290).ToArgb());
                var dialog = Ui.Field<ColorDialog>(form, "borderColorDialog");
                Ui.AnswerOk(dialog, () => dialog.Color = Color.Lime);
                // button2 opens borderColorDialog. Any colour other than white frames the copies,
                // so the same pixel turns lime.
                Ui.Click(form, "button2");
                Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)MainForm2.LayoutImage).GetPixel(699, 290).ToArgb());
            });
        }

        [Theory]
        [InlineData(0, 8, 0)]
        [InlineData(1, 4, 0)]
        [InlineData(2, 2, 4)]
        [InlineData(3, 6, 4)]
        public void LayoutSettingsPlaceTheirCopiesAndTheDemoWatermark(int layout, int large, int small)
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                // Setting SelectedIndex alone rebuilds the sheet; no button is pressed.
                Ui.Field<ComboBox>(form, "comboBox1").SelectedIndex = layout;
                var sheet = MainForm2.LayoutImage;
                // 800 by 1200 at 200 dpi is a 4 by 6 inch sheet.
                Assert.Equal(new Size(800, 1200), sheet.Size);
                Assert.Equal(200, sheet.HorizontalResolution);
                // Each large copy covers 260 by 330 and each small one 200 by 160. Layout 0 gives
                // 8 * 85800 / 960000 = 0.715, and layout 2 gives (2 * 85800 + 4 * 32000) / 960000
                // = 0.312. The range allows 3 percent below and 1 percent above.
                var expected = (large * 260 * 330 + small * 200 * 160) / (800.0 * 1200);
                Assert.InRange(Ui.Share(sheet, Blue), expected * 0.97, expected * 1.01);
                // Red on the sheet is the demo watermark, which stays because
                // LicenseChecker.CheckLicense returns false.
                Assert.True(Ui.Share(sheet, Color.Red) > 0);
            });
        }

        [Fact]
        public void EditPhotoKeepsTheAdjustedPhotoAndCancelKeepsTheOld()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(300, 400, Blue));
                Ui.Click(form, "btnEdit");
                // Before any photo exists, btnEdit only shows this message.
                Assert.Equal("Please generate id photo(s).", Ui.Balloon());
                Ui.Click(form, "btnNoCrop");
                // A brightness of 50 takes blue's red channel 0 to (0 + 0.5) * 255 = 127.5 in
                // ImageAdjustForm.Adjust, stored as 127. The range below leaves room around that.
                Ui.AnswerAdjust(50);
                Ui.Click(form, "btnEdit");
                Assert.InRange(((Bitmap)MainForm2.WorkingImage).GetPixel(100, 100).R, 120, 135);
                // ThumbnailImage is adjusted along with WorkingImage, so both carry the new value.
                Assert.InRange(((Bitmap)MainForm2.ThumbnailImage).GetPixel(100, 100).R, 120, 135);
                Assert.Same(MainForm2.WorkingImage, Ui.Field<PictureBox>(form, "pbResult").Image);
                var kept = MainForm2.WorkingImage;
                // ok: false answers the dialog with Cancel. Clicking pbResult opens the same
                // dialog, and WorkingImage stays the very object kept above.
                Ui.AnswerAdjust(-50, ok: false);
                Ui.Click(form, "pbResult");
                Assert.Same(kept, MainForm2.WorkingImage);
            });
        }

        [Fact]
        public void RotateTurnsTheSourcePicture()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Jpeg(400, 500, Blue));
                Ui.Paint();
                Ui.Click(form, "p_rtImage");
                // A quarter turn makes the 400 by 500 SourceImage 500 by 400.
                Assert.Equal(new Size(500, 400), MainForm2.SourceImage.Size);
            });
        }

        [Fact]
        public void SaveWritesThePhotoAndTheSheetAsJpeg()
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                // btnSaveAsJPG writes the 275 by 354 photo and btnSaveAll the 800 by 1200 sheet,
                // both through saveFileDialog1.
                foreach (var (button, size) in new[] { ("btnSaveAsJPG", new Size(275, 354)), ("btnSaveAll", new Size(800, 1200)) })
                {
                    var path = Path.Combine(Ui.Folder, button + ".jpg");
                    Ui.AnswerFile(Ui.Field<SaveFileDialog>(form, "saveFileDialog1"), path);
                    // The saved file is then handed to the system to open.
                    Assert.Equal(path, Ui.Opened(() => Ui.Click(form, button)));
                    // The file is read back in a using block, so it is closed before the next pass
                    // reuses the folder.
                    using (var saved = Image.FromFile(path))
                    {
                        Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
                        Assert.Equal(size, saved.Size);
                    }
                }
            });
        }

        [Fact]
        public void PrintPutsTheSheetAt4By6InchesInTheCorner()
        {
            Ui.Run(() =>
            {
                var form = StartNoCrop();
                // The Print dialog is answered with OK before btnPrint opens it, so printing goes
                // on to the page checked below.
                Ui.AnswerOk(dialog => dialog.Text == "Print");
                var page = Ui.Printed(() => Ui.Click(form, "btnPrint"));
                // At 100 dpi the sheet is 400 x 600 pixels, its eight copies 130 x 165, and all of
                // them lie within it.
                var copies = 8 * 130 * 165;
                Assert.InRange(Ui.Share(page, Blue) * page.Width * page.Height, copies * 0.95, copies * 1.05);
                // The share within the top left 400 by 600, times that area, must give the same
                // count, which puts every copy in that corner of the page.
                Assert.InRange(Ui.Share(page, Blue, new Rectangle(0, 0, 400, 600)) * 400 * 600, copies * 0.95, copies * 1.05);
            });
        }

        [Fact]
        public void VideoLinkOpensTheChannelAddress()
        {
            Ui.Run(() =>
            {
                var form = Start(null);
                // The link hands the channel address to the system and leaves the window open.
                Assert.Equal(Urls.YoutubeChannel, Ui.Opened(() => Ui.Click(form, "pictureBox2")));
                Assert.True(form.Visible);
            });
        }
    }
}
