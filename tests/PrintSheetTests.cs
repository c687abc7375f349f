/*
 * Drives the print-sheet window ImageAdjuster.MainForm and its CropForm. The tests pick a layout,
 * load front and back pictures through CropForm, crop, turn, adjust and blank them, ask for a page
 * number, print, and open the tutorial link. Start sets the layout, and Load carries one picture
 * through the open dialog and CropForm into a layer, so each test begins from a known sheet.
 * MainForm.leftImage, rightImage and combinedImage and CropForm.croppedImage are static, so each
 * check reads them right after the step that sets them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImageAdjuster;
using Xunit;

namespace PhotoTools.Tests
{
    /// <summary>The two-layer print sheet, ImageAdjuster.MainForm, and its CropForm.</summary>
    public class PrintSheetTests
    {
        static readonly Color Blue = Color.FromArgb(0, 0, 255);
        /// <summary>
        /// W by H is the sheet size, A4 at 300 dpi: 210 / 25.4 * 300 = 2480.3 and 297 / 25.4 * 300
        /// = 3507.9.
        /// </summary>
        const int W = 2480, H = 3508;

        static MainForm Start(int layout = 0)
        {
            var form = new MainForm();
            form.Show();
            // Setting the index rebuilds the sheet for that layout.
            Ui.Field<ComboBox>(form, "comboBoxLayout").SelectedIndex = layout;
            return form;
        }

        /// <summary>Clicks a layer button, opens the picture, and in CropForm crops all of it and hands it back.</summary>
        static void Load(MainForm form, string button, string picture, bool crop = true)
        {
            Ui.AnswerFile(Ui.Field<OpenFileDialog>(form, "openFileDialog"), picture);
            // The CropForm handler is registered before the layer button is clicked, since that
            // click is what shows CropForm.
            Ui.WhenShown(f => f is CropForm, cropForm =>
            {
                if (crop)
                {
                    // Dragging from the box's corner to its far corner selects the whole picture,
                    // so the layer keeps the picture's own size.
                    var box = Ui.Field<PictureBox>(cropForm, "imgbox");
                    Ui.Drag(cropForm, "imgbox", Point.Empty, new Point(box.Width, box.Height));
                    Ui.Click(cropForm, "Crop");
                }
                // btnedit hands the result back. Without a crop this relies on the combined mode,
                // where the whole picture is the result.
                Ui.Click(cropForm, "btnedit");
            });
            Ui.Click(form, button);
        }

        /// <summary>
        /// The middle pixel of a slot is enough to tell which layer, if any, fills it.
        /// </summary>
        static Color Centre(Image sheet, Rectangle slot) => ((Bitmap)sheet).GetPixel(slot.X + slot.Width / 2, slot.Y + slot.Height / 2);

        [Fact]
        public void StartShowsLayoutZeroWithBlankSlotsAndTheTutorialLink()
        {
            Ui.Run(() =>
            {
                var form = Start();
                // Even before a picture is loaded, the layers are blank W by H images that are
                // white at their middle.
                Assert.Equal(new Size(W, H), MainForm.leftImage.Size);
                Assert.Equal(Color.White.ToArgb(), Centre(MainForm.rightImage, new Rectangle(0, 0, W, H)).ToArgb());
                Assert.True(Ui.Field<Button>(form, "button3").Visible);
                Assert.False(Ui.Field<Button>(form, "button5").Visible);
                Assert.True(Ui.Field<PictureBox>(form, "yt").Visible);
            });
        }

        [Fact]
        public void MarkerFileInTheProgramFolderHidesTheTutorialLink()
        {
            Ui.Run(() =>
            {
                // The marker file is named by string id 1682 and is deleted in finally, so the
                // tutorial link shows again for later tests.
                var marker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Strings.Get(1682));
                File.WriteAllText(marker, "");
                try
                {
                    var form = Start();
                    Assert.False(Ui.Field<PictureBox>(form, "yt").Visible);
                    Assert.False(Ui.Field<Label>(form, "yt1").Visible);
                }
                finally { File.Delete(marker); }
            });
        }

        [Fact]
        public void LayoutChangeResetsTheSlotsAndTurnsOrSwapsTheSlotBoxes()
        {
            Ui.Run(() =>
            {
                var form = Start();
                var layout = Ui.Field<ComboBox>(form, "comboBoxLayout");
                var slot = Ui.Field<PictureBox>(form, "pictureBoxLeft");
                // A 10 by 10 bitmap put in leftImage is gone after the next layout change, which
                // shows that the change resets the layers.
                MainForm.leftImage = new Bitmap(10, 10);
                layout.SelectedIndex = 1;
                Assert.Equal(new Size(W, H), MainForm.leftImage.Size);
                // Layout 1 turns the slot box upright, and layout 2 lays it wide. Layout 4 hides
                // the left slot and button4 and shows button5 for a single picture.
                Assert.True(slot.Height > slot.Width);
                layout.SelectedIndex = 2;
                Assert.True(slot.Height < slot.Width);
                layout.SelectedIndex = 4;
                Assert.False(slot.Visible);
                Assert.False(Ui.Field<Button>(form, "button4").Visible);
                Assert.True(Ui.Field<Button>(form, "button5").Visible);
            });
        }

        /// <summary>
        /// Each row gives the front slot (lx, ly, lw, lh) and the back slot (rx, ry, rw, rh) on the
        /// W by H sheet. In layout 2, for example, the front runs from y 50 to 50 + 1694 = 1744 and
        /// the back starts at 1754 + 30 = 1784.
        /// </summary>
        [Theory]
        [InlineData(0, 150, 100, 1028, 661, 1230, 100, 1028, 661)]
        [InlineData(1, 150, 100, 661, 1028, 950, 100, 661, 1028)]
        [InlineData(2, 30, 50, W - 50, H / 2 - 60, 30, H / 2 + 30, W - 50, H / 2 - 50)]
        [InlineData(3, 30, 50, W / 2 - 40, H - 80, W / 2 + 25, 50, W / 2 - 40, H - 80)]
        public void FrontAndBackLayersGoIntoTheirSlotsOfTheSheet(int layout, int lx, int ly, int lw, int lh, int rx, int ry, int rw, int rh)
        {
            Ui.Run(() =>
            {
                var form = Start(layout);
                Load(form, "button3", Ui.Picture(400, 300, Blue));
                // Cropping all of the picture leaves the front layer at the picture's own 400 by
                // 300.
                Assert.Equal(new Size(400, 300), MainForm.leftImage.Size);
                Assert.Same(MainForm.leftImage, Ui.Field<PictureBox>(form, "pictureBoxLeft").Image);
                // Until the back is loaded, its slot's middle stays white.
                Assert.Equal(Color.White.ToArgb(), Centre(MainForm.combinedImage, new Rectangle(rx, ry, rw, rh)).ToArgb());
                Load(form, "button4", Ui.Picture(400, 300, Color.Red));
                Assert.Same(MainForm.rightImage, Ui.Field<PictureBox>(form, "pictureBoxRight").Image);
                var sheet = MainForm.combinedImage;
                Assert.Same(sheet, Ui.Field<PictureBox>(form, "pictureBoxOutput").Image);
                // Each slot's middle carries its own layer's exact colour, so front and back land
                // in their own slots.
                Assert.Equal(Blue.ToArgb(), Centre(sheet, new Rectangle(lx, ly, lw, lh)).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Centre(sheet, new Rectangle(rx, ry, rw, rh)).ToArgb());
            });
        }

        [Fact]
        public void SinglePictureFillsTheWholeSheet()
        {
            Ui.Run(() =>
            {
                // Layout 4 takes one picture through button5, with no crop.
                var form = Start(4);
                Load(form, "button5", Ui.Picture(400, 300, Blue), crop: false);
                var sheet = (Bitmap)MainForm.combinedImage;
                Assert.Equal(new Size(W, H), sheet.Size);
                // Both corners and the middle are near blue, so the 400 by 300 picture is
                // stretched over the whole W by H sheet.
                foreach (var point in new[] { new Point(5, 5), new Point(W / 2, H / 2), new Point(W - 5, H - 5) })
                    Assert.True(Ui.Near(Blue, sheet.GetPixel(point.X, point.Y)));
            });
        }

        [Fact]
        public void CropFormRefusesToHandBackOrAdjustBeforeACrop()
        {
            Ui.Run(() =>
            {
                Start();
                var crop = new CropForm(new Bitmap(Ui.Picture(400, 300, Blue)), 1, 0);
                crop.Show();
                Ui.Click(crop, "btnedit");
                // btnedit refuses with this balloon while nothing is cropped. b2, which opens the
                // adjust dialog, refuses with string id 58, and the form stays open.
                Assert.Equal("\nPlease select area \n", Ui.Balloon());
                Ui.Click(crop, "b2");
                Assert.Equal(Strings.Get(58), Ui.Balloon());
                Assert.True(crop.Visible);
            });
        }

        [Fact]
        public void CropFormCropsAdjustsAndHandsTheBackLayerBack()
        {
            Ui.Run(() =>
            {
                Start();
                // The picture is light blue (48, 128, 255) with a black 50 by 50 square at (50,
                // 100). With these arguments, the checks below show that the preview is upright
                // and the result goes to the back layer.
                var crop = new CropForm(new Bitmap(Ui.Picture(400, 300, Color.FromArgb(48, 128, 255), new Rectangle(50, 100, 50, 50), Color.Black)), 2, 1);
                crop.Show();
                var preview = Ui.Field<PictureBox>(crop, "modified_image");
                Assert.True(preview.Height > preview.Width);
                var box = Ui.Field<PictureBox>(crop, "imgbox");
                // A drag up and left selects the same area as one down and right.
                Ui.Drag(crop, "imgbox", new Point(box.Width / 2, box.Height), Point.Empty);
                Ui.Click(crop, "Crop");
                // The crop is the left half of the picture: 200 of 400 columns and all 300 rows.
                Assert.Equal(new Size(200, 300), CropForm.croppedImage.Size);
                // At brightness -50, Adjust takes 255 to (1 - 0.5) * 255 = 127.5, stored as 127.
                // The 48 falls below 0 and is clamped, 128 gives 0.5 and is cut to 0, and black
                // stays black.
                Ui.AnswerAdjust(-50);
                Ui.Click(crop, "b2");
                // Darkening stops at 0 rather than wrapping round.
                Assert.Equal(Color.FromArgb(0, 0, 127).ToArgb(), ((Bitmap)CropForm.croppedImage).GetPixel(150, 250).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), ((Bitmap)CropForm.croppedImage).GetPixel(75, 125).ToArgb());
                // The preview shows the adjusted image itself.
                Assert.Same(CropForm.croppedImage, preview.Image);
                Ui.Click(crop, "btnedit");
                // btnedit hands that same image to MainForm.rightImage and hides CropForm.
                Assert.Same(CropForm.croppedImage, MainForm.rightImage);
                Assert.False(crop.Visible);
            });
        }

        [Fact]
        public void CropFormRotatesAndBlanksTheSelectionWhite()
        {
            Ui.Run(() =>
            {
                Start();
                var crop = new CropForm(Image.FromFile(Ui.Jpeg(300, 400, Blue)), 1, 4);
                crop.Show();
                Ui.Paint();
                Ui.Click(crop, "btn_RotateImg");
                var picture = Ui.Field<Bitmap>(crop, "img");
                // A quarter turn makes the 300 by 400 picture 400 by 300.
                Assert.Equal(new Size(400, 300), picture.Size);
                // In the combined mode the whole turned picture is the result until a crop.
                Assert.Same(picture, CropForm.croppedImage);
                Ui.AnswerAdjust(-50);
                Ui.Click(crop, "b2");
                // img is read again after the adjust; it keeps the turned size and is what imgbox
                // shows.
                picture = Ui.Field<Bitmap>(crop, "img");
                Assert.Equal(new Size(400, 300), picture.Size);
                var box = Ui.Field<PictureBox>(crop, "imgbox");
                Assert.Same(picture, box.Image);
                Ui.Drag(crop, "imgbox", new Point(box.Width / 2, box.Height), Point.Empty);
                // apply_Reset paints the selected left half white in img itself, while the right
                // half keeps the darkened blue of about (0, 0, 127).
                Ui.Click(crop, "apply_Reset");
                Assert.Equal(Color.White.ToArgb(), picture.GetPixel(100, 150).ToArgb());
                Assert.True(Ui.Near(Color.FromArgb(0, 0, 127), picture.GetPixel(300, 150)));
            });
        }

        [Fact]
        public void ChoosePageAnswersTheChosenPageOrPageOne()
        {
            Ui.Run(() =>
            {
                var form = Start();
                Ui.WhenShown(f => f.Text == "pages", dialog =>
                {
                    // Index 2 is the third page, so ChoosePage answers 3. Closing the dialog
                    // without the button answers 1.
                    dialog.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
                    Ui.Raise(dialog.Controls.OfType<Button>().Single(), "OnClick", System.EventArgs.Empty);
                });
                Assert.Equal(3, form.ChoosePage("Page?", "pages", 3));
                Ui.WhenShown(f => f.Text == "pages", dialog => dialog.Close());
                Assert.Equal(1, form.ChoosePage("Page?", "pages", 3));
            });
        }

        [Fact]
        public void PrintFillsThePageWithTheSheetAndTheDemoWatermark()
        {
            Ui.Run(() =>
            {
                var form = Start();
                Load(form, "button3", Ui.Picture(400, 300, Blue));
                Load(form, "button4", Ui.Picture(400, 300, Color.Red));
                // The Print dialog is answered with OK before buttonPrint is clicked.
                Ui.AnswerOk(dialog => dialog.Text == "Print");
                var page = Ui.Printed(() => Ui.Click(form, "buttonPrint"));
                // The A4 sheet at 300 dpi fills the page rendered at 100 dpi: its slots at a third.
                Rectangle front = new Rectangle(50, 33, 343, 220), back = new Rectangle(410, 33, 343, 220);
                // Layout 0's slots at (150, 100) and (1230, 100), 1028 by 661, divided by 3 give
                // these rectangles. The front only needs 0.8 blue because the watermark lines
                // cover part of it.
                Assert.True(Ui.Share(page, Blue, front) > 0.8);
                Assert.True(Ui.Share(page, Color.Red, back) > 0.95);
                // The watermark lines are red on the blue front layer.
                Assert.True(Ui.Share(page, Color.Red, front) > 0);
            });
        }

        [Fact]
        public void TutorialLinkOpensItsAddress()
        {
            Ui.Run(() =>
            {
                var form = Start();
                // The link hands Links.TutorialVideo to the system and leaves the window open.
                Assert.Equal(Links.TutorialVideo, Ui.Opened(() => Ui.Click(form, "yt")));
                Assert.True(form.Visible);
            });
        }
    }
}
