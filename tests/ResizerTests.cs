/*
 * Drives App.Interop.MainForm through its controls the way a user would, then checks its static
 * images, private fields, tray balloon text and which boxes are visible. Each test body runs
 * through Ui.Run on the shared UI thread, which closes every open form once the body ends. Start
 * creates and shows a form and can open a picture; Crop fills the size boxes and selects the whole
 * source box, so most tests only vary the numbers it gets. Modal dialogs are answered by timers
 * registered before the click that opens them, because that click does not return until the dialog
 * closes.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Interop;
using Xunit;

namespace PhotoTools.Tests
{
    /// <summary>The photo and signature resizer, App.Interop.MainForm.</summary>
    public class ResizerTests
    {
        /// <summary>
        /// Test pictures are pure blue, and Ui.Share counts a pixel as matching when each channel
        /// is within 40, so blue stays far from the red, white and black that the form draws.
        /// </summary>
        static readonly Color Blue = Color.FromArgb(0, 0, 255);

        /// <summary>Opens the window as the start does and opens a picture through its dialog.</summary>
        static MainForm Start(string picture)
        {
            // MainForm.OriginalImage, ResultImage and TrayIcon are static, so each new form's
            // state is read through them rather than through the instance.
            var form = new MainForm();
            form.Show();
            // A null picture leaves the form without an image, for tests that only check the start
            // state.
            if (picture != null)
            {
                // The answer is queued first, because the open button's click blocks in the modal
                // dialog until the timer fills in the path and presses its button.
                Ui.AnswerFile(Ui.Field<OpenFileDialog>(form, "openFileDialog"), picture);
                Ui.Click(form, "openButton");
            }
            return form;
        }

        /// <summary>Selects the whole picture and crops it with the given numbers.</summary>
        static void Crop(MainForm form, string width, string height, string dpi = "0", string maxSize = "50", int unit = 0)
        {
            Ui.Field<TextBox>(form, "widthTextBox").Text = width;
            Ui.Field<TextBox>(form, "heightTextBox").Text = height;
            Ui.Field<TextBox>(form, "dpiTextBox").Text = dpi;
            Ui.Field<TextBox>(form, "maxSizeTextBox").Text = maxSize;
            Ui.Field<ComboBox>(form, "widthUnitComboBox").SelectedIndex = unit;
            var box = Ui.Field<PictureBox>(form, "sourcePictureBox");
            // Dragging from the top-left corner to the box's full width and height selects the
            // whole shown picture.
            Ui.Drag(form, "sourcePictureBox", Point.Empty, new Point(box.Width, box.Height));
            Ui.Click(form, "cropButton");
        }

        [Fact]
        public void StartSelectsTypeZeroWithItsPhotoBoxAndMillimetres()
        {
            // Ui.Run queues the body on the single STA test thread and rethrows its failure, or
            // any exception caught by Application.ThreadException, here.
            Ui.Run(() =>
            {
                var form = Start(null);
                Assert.Equal(0, Ui.Field<ComboBox>(form, "typeComboBox").SelectedIndex);
                Assert.True(Ui.Field<PictureBox>(form, "photoPictureBox").Visible);
                Assert.False(Ui.Field<PictureBox>(form, "signaturePictureBox").Visible);
                Assert.Equal(0, Ui.Field<ComboBox>(form, "heightUnitComboBox").SelectedIndex);
                Assert.True(Ui.Field<PictureBox>(form, "helpPictureBox").Visible);
                Assert.True(MainForm.TrayIcon.Visible);
            });
        }

        [Fact]
        public void OpenShowsThePicture()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 800, Blue));
                Assert.Equal(new Size(600, 800), MainForm.OriginalImage.Size);
                Assert.Same(MainForm.OriginalImage, Ui.Field<PictureBox>(form, "sourcePictureBox").Image);
            });
        }

        [Fact]
        public void CropResizesMillimetresAtTheGivenDpiAndAddsTheDemoWatermark()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 800, Blue));
                Crop(form, "35", "45", "300");
                // 35 mm is 35 / 25.4 × 300 ≈ 413.4 pixels and 45 mm is about 531.5, giving 413 by
                // 531.
                Assert.Equal(new Size(413, 531), MainForm.ResultImage.Size);
                Assert.Equal(300, MainForm.ResultImage.HorizontalResolution);
                // The source has no red pixels, so any near-red pixel in the result was drawn onto
                // it by the crop.
                Assert.True(Ui.Share(MainForm.ResultImage, Color.Red) > 0);
                Assert.Same(MainForm.ResultImage, Ui.Field<PictureBox>(form, "photoPictureBox").Image);
                Assert.True(Ui.Field<bool>(form, "isCropped"));
            });
        }

        [Fact]
        public void ADragUpAndLeftCropsTheSelection()
        {
            Ui.Run(() =>
            {
                // Lime fills the picture except the lower-right quarter, from (300, 400) to (600,
                // 800), which is blue.
                var form = Start(Ui.Picture(600, 800, Color.Lime, new Rectangle(300, 400, 300, 400), Blue));
                Crop(form, "0", "0");
                var box = Ui.Field<PictureBox>(form, "sourcePictureBox");
                // The drag runs from the bottom-right corner up and left to 4 pixels past the
                // centre, so the selection lies inside the blue quarter and the result holds no
                // lime and is just under 300 wide.
                Ui.Drag(form, "sourcePictureBox", new Point(box.Width - 1, box.Height - 1), new Point(box.Width / 2 + 4, box.Height / 2 + 4));
                Ui.Click(form, "cropButton");
                Assert.True(Ui.Field<bool>(form, "isCropped"));
                Assert.InRange(MainForm.ResultImage.Width, 290, 300);
                Assert.Equal(0, Ui.Share(MainForm.ResultImage, Color.Lime));
            });
        }

        /// <summary>
        /// Each row's picture is stored at 150 dpi. With unit 1, 3.5 at 100 dpi gives 3.5 / 2.54 ×
        /// 100 ≈ 137.8, kept as 137; with unit 2, 200.7 becomes 200; a dpi of 0 uses the picture's
        /// 150, so 2.54 becomes 150; and a width and height of 0 keep the selection's 600 by 800.
        /// </summary>
        [Theory]
        [InlineData("3.5", "4.5", "100", 1, 137, 177)]
        [InlineData("200.7", "300", "100", 2, 200, 300)]
        [InlineData("2.54", "2.54", "0", 1, 150, 150)]
        [InlineData("0", "0", "300", 0, 600, 800)]
        public void UnitsAndDpiSetTheSize(string width, string height, string dpi, int unit, int pixelWidth, int pixelHeight)
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 800, Blue, dpi: 150));
                Crop(form, width, height, dpi, unit: unit);
                Assert.Equal(new Size(pixelWidth, pixelHeight), MainForm.ResultImage.Size);
            });
        }

        /// <summary>
        /// Each row expects a tray balloon with the text of the given string number and no crop;
        /// the first row has a width that does not parse as a number.
        /// </summary>
        [Theory]
        [InlineData("35x", "45", 0, 85)]
        [InlineData("0", "45", 0, 279)]
        [InlineData("50", "45", 0, 279)]
        [InlineData("20", "45", 1, 279)]
        public void NumbersSizesAndTypeAreChecked(string width, string height, int type, int message)
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 800, Blue));
                Ui.Field<ComboBox>(form, "typeComboBox").SelectedIndex = type;
                Crop(form, width, height);
                Assert.Equal(Strings.Get(message), Ui.Balloon());
                Assert.False(Ui.Field<bool>(form, "isCropped"));
            });
        }

        /// <summary>
        /// The part column picks where the caption band should start: 0 means no band, otherwise
        /// the band covers the bottom 1/part of the height.
        /// </summary>
        [Theory]
        [InlineData("Line one", "", 0, 10)]
        [InlineData("", "Line two", 0, 10)]
        [InlineData("Line one", "Line two", 0, 5)]
        [InlineData("Line one", "Line two", 1, 0)]
        public void CaptionsFillTheBottomOfTypeZeroOnly(string first, string second, int type, int part)
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 600, Blue));
                Ui.Field<ComboBox>(form, "typeComboBox").SelectedIndex = type;
                Ui.Field<TextBox>(form, "firstLineTextBox").Text = first;
                Ui.Field<TextBox>(form, "secondLineTextBox").Text = second;
                Crop(form, "0", "0");
                var image = MainForm.ResultImage;
                // For the 600-pixel-high result and part 10, band is 600 − 60 = 540; with part 0
                // it is the full height.
                var band = part == 0 ? image.Height : image.Height - image.Height / part;
                // The 20-pixel square just above the band must be all blue, so captions reach no
                // higher than the band.
                Assert.Equal(1, Ui.Share(image, Blue, new Rectangle(image.Width - 20, band - 20, 20, 20)));
                if (part != 0)
                    Assert.Equal(1, Ui.Share(image, Color.White, new Rectangle(image.Width - 20, band, 20, image.Height - band)));
            });
        }

        [Fact]
        public void TypeSwitchShowsTheSignatureBoxAndClearsTheCrop()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 800, Blue));
                Crop(form, "0", "0");
                Ui.Field<ComboBox>(form, "typeComboBox").SelectedIndex = 1;
                Assert.True(Ui.Field<PictureBox>(form, "signaturePictureBox").Visible);
                Assert.False(Ui.Field<PictureBox>(form, "photoPictureBox").Visible);
                Assert.False(Ui.Field<bool>(form, "isCropped"));
            });
        }

        [Fact]
        public void UnitBoxesFollowEachOther()
        {
            Ui.Run(() =>
            {
                var form = Start(null);
                Ui.Field<ComboBox>(form, "widthUnitComboBox").SelectedIndex = 2;
                Assert.Equal(2, Ui.Field<ComboBox>(form, "heightUnitComboBox").SelectedIndex);
                Ui.Field<ComboBox>(form, "heightUnitComboBox").SelectedIndex = 1;
                Assert.Equal(1, Ui.Field<ComboBox>(form, "widthUnitComboBox").SelectedIndex);
            });
        }

        [Fact]
        public void FontButtonsSetTheCaptionFonts()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 600, Blue));
                Ui.Field<TextBox>(form, "firstLineTextBox").Text = "WWW";
                Ui.Field<TextBox>(form, "secondLineTextBox").Text = "888";
                Crop(form, "0", "0");
                var small = Ui.Share(MainForm.ResultImage, Color.Black);
                // Both font dialogs are answered with 20-point bold before their buttons are
                // clicked, and Crop then runs again so the captions are redrawn with the new
                // fonts.
                foreach (var (button, dialog) in new[] { ("firstLineFontButton", "firstLineFontDialog"), ("secondLineFontButton", "secondLineFontDialog") })
                {
                    var fontDialog = Ui.Field<FontDialog>(form, dialog);
                    Ui.AnswerOk(fontDialog, () => fontDialog.Font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold));
                    Ui.Click(form, button);
                }
                Crop(form, "0", "0");
                Assert.True(Ui.Share(MainForm.ResultImage, Color.Black) > 2 * small);
            });
        }

        [Fact]
        public void RotateTurnsTheSourcePicture()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Jpeg(600, 800, Blue));
                // Pending window messages are processed first so the shown form has painted before
                // the rotate box is clicked.
                Ui.Paint();
                Ui.Click(form, "rotatePictureBox");
                Assert.Equal(new Size(800, 600), MainForm.OriginalImage.Size);
            });
        }

        [Fact]
        public void PreviewAndPreviewBoxesOpenTheAdjustDialog()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 600, Blue));
                // Preview before any crop only raises a balloon.
                Ui.Click(form, "previewButton");
                Assert.Equal(Strings.Get(204), Ui.Balloon());
                Crop(form, "0", "0");
                // The brightness answer is set up before the click that opens the adjust dialog,
                // and OK applies it to ResultImage.
                Ui.AnswerAdjust(50);
                Ui.Click(form, "previewButton");
                Assert.InRange(((Bitmap)MainForm.ResultImage).GetPixel(300, 300).R, 120, 135);
                Assert.Same(MainForm.ResultImage, Ui.Field<PictureBox>(form, "photoPictureBox").Image);
                var kept = MainForm.ResultImage;
                // Cancelling the dialog opened from the photo box must leave the same ResultImage
                // instance in place.
                Ui.AnswerAdjust(-50, ok: false);
                Ui.Click(form, "photoPictureBox");
                Assert.Same(kept, MainForm.ResultImage);
                // After type 1 is chosen and cropped, the adjusted image and later previews go to
                // the signature box instead.
                Ui.Field<ComboBox>(form, "typeComboBox").SelectedIndex = 1;
                Crop(form, "0", "0");
                Ui.AnswerAdjust(50);
                Ui.Click(form, "signaturePictureBox");
                Assert.Same(MainForm.ResultImage, Ui.Field<PictureBox>(form, "signaturePictureBox").Image);
                Assert.InRange(((Bitmap)MainForm.ResultImage).GetPixel(300, 300).R, 120, 135);
                Ui.AnswerAdjust(50);
                Ui.Click(form, "previewButton");
                Assert.Same(MainForm.ResultImage, Ui.Field<PictureBox>(form, "signaturePictureBox").Image);
            });
        }

        [Fact]
        public void SaveNeedsACropAndAWholeMaxSizeBeforeItsDialog()
        {
            Ui.Run(() =>
            {
                var form = Start(Ui.Picture(600, 600, Blue));
                Ui.Click(form, "saveButton");
                Assert.Equal(Strings.Get(140), Ui.Balloon());
                Crop(form, "0", "0");
                // A max size with a fraction is refused by a balloon before any save dialog opens.
                Ui.Field<TextBox>(form, "maxSizeTextBox").Text = "5.5";
                Ui.Click(form, "saveButton");
                Assert.Equal(Strings.Get(85), Ui.Balloon());
                Ui.Field<TextBox>(form, "maxSizeTextBox").Text = "50";
                var dialog = Ui.Field<SaveFileDialog>(form, "saveFileDialog");
                var shown = false;
                // The save dialog's inner form is closed as soon as it has shown, so the test only
                // checks that valid input reaches the dialog.
                Ui.WhenShown(f => f == Ui.Field<Form>(dialog, "form"), f => { shown = true; f.Close(); });
                Ui.Click(form, "saveButton");
                Assert.True(shown);
            });
        }

        [Fact]
        public void HelpLinkOpensTheHelpAddress()
        {
            Ui.Run(() =>
            {
                var form = Start(null);
                // Ui.Opened returns what the help click handed to the system's opener; the form
                // must still be visible afterwards.
                Assert.Equal(HelpTopics.CropTool, Ui.Opened(() => Ui.Click(form, "helpPictureBox")));
                Assert.True(form.Visible);
            });
        }
    }
}
