/*
 * A Windows Forms screen that lets the user load one or two pictures or PDF pages and lay them out
 * on a single sheet, then print it. Picking a layout in the combo box resets every image and shows
 * either two load buttons with preview boxes or one load button. Each load button reads a file,
 * hands it to CropForm, then reads the static image fields back and calls ComposeOutput.
 * ComposeOutput draws those images onto the sheet, and printing uses the result. Errors in every
 * handler are shown as a tray balloon instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using GhostscriptSharp;
using System.IO;
using System.Text;
using Echovoice.UniversalAnalytics;

namespace ImageAdjuster
{
    public class MainForm : Form
    {
        /// <summary>
        /// Static, so the single tracker is shared by every MainForm instance; the constructor
        /// sends a page view through it using analyticsClient.
        /// </summary>
        public static UATracker tracker = new UATracker(Strings.Get(1763));
        /// <summary>
        /// Static and shown from every catch block in this form, so it must exist before any
        /// handler can run.
        /// </summary>
        public static NotifyIcon TrayIcon; 
		readonly LicenseManager licenseManager;
        public static UAClient analyticsClient;

        /// <summary>
        /// The three images are static fields. The load handlers read leftImage and rightImage back
        /// after CropForm closes, and combinedImage holds the last composed sheet that printing
        /// draws.
        /// </summary>
        public static Image leftImage;
        public static Image rightImage;
        public static Image combinedImage;

        private IContainer components;
        private PictureBox pictureBoxOutput;
        private PictureBox pictureBoxLeft;
        private PictureBox pictureBoxRight;
        private PictureBox pictureBoxLogo;
        private Button button3;
        private Button button4;
        private ComboBox comboBoxLayout;
        private Label labelLayout;
        private Label labelTitle;
        private Label labelSubtitle;
        private Button button5;
        private OpenFileDialog openFileDialog;
        private Button buttonPrint;
        private Label yt1;
        private PictureBox yt;

		public MainForm()
		{
		    // The tray icon is created first because every later step that can fail reports
		    // through TrayIcon.ShowBalloonTip.
		    TrayIcon = new NotifyIcon();
			TrayIcon.Icon = ImageResources.favicon;
			TrayIcon.Text = Strings.Get(447);
			TrayIcon.Visible = true;
			licenseManager = new LicenseManager();
            AppInfo.ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AppInfo.OSVersion = Environment.OSVersion.ToString();
            AppInfo.RunLicenseValidation();
            bool licensed = licenseManager.IsLicensed();
            // The analytics client gets a fresh Guid per run, tagged with the user name when one
            // is set and with the machine key otherwise.
            if (!string.IsNullOrEmpty(UserSession.UserName))
            {
                analyticsClient = new UAClient(Guid.NewGuid(), UserSession.UserName);
            }
            else
            {
                analyticsClient = new Echovoice.UniversalAnalytics.UAClient(Guid.NewGuid(), UserSession.MachineKey);
            }
			InitializeComponent();
			
			// When a particular file exists next to the executable, the tutorial picture and its
			// caption are hidden; this must follow InitializeComponent because yt and yt1 are
			// created there.
			if(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Strings.Get(1682))))
			{
				yt.Visible = false;yt1.Visible = false;
			}
			
			// Moving the selection from -1 to 0 raises SelectedIndexChanged, so the sheet and
			// previews start blank and the two-image controls are shown before the user does
			// anything.
			comboBoxLayout.SelectedIndex=0;
            tracker.TrackPageViewAsync(Strings.Get(1689) + AppInfo.ApplicationVersion, AppInfo.ApplicationVersion + Strings.Get(1742), Strings.Get(534), analyticsClient);
        }
		/// <summary>
		/// Every layout change discards the loaded images by resetting all three fields and
		/// previews to the blank sheet resource, so images from one layout are never composed into
		/// another. It then fits the preview boxes to the layout.
		/// </summary>
		private void comboBoxLayout_SelectedIndexChanged(object sender,EventArgs e)
		{
			try
			{
				
			leftImage = ImageResources.A4bg;
			rightImage = ImageResources.A4bg;
			combinedImage = ImageResources.A4bg;
			
			pictureBoxLeft.Image = ImageResources.A4bg;
			pictureBoxRight.Image = ImageResources.A4bg;
			pictureBoxOutput.Image     = ImageResources.A4bg;
			
			// Layouts 1 and 3 need portrait previews: a box whose height is less than its width
			// has the two swapped, e.g. the designer's 300x210 becomes 210 wide and 300 high.
			// Layouts 0 and 2 swap the other way back to landscape.
			if(comboBoxLayout.SelectedIndex == 1 || comboBoxLayout.SelectedIndex == 3)
			{
				if(pictureBoxLeft.Height < pictureBoxLeft.Width)
	              	{
	                  int px = pictureBoxLeft.Height;
	                  pictureBoxLeft.Height = pictureBoxLeft.Width;
	                  pictureBoxLeft.Width = px;
	              	}
	              	if(pictureBoxRight.Height < pictureBoxRight.Width)
	              	{
	                  int px = pictureBoxRight.Height;
	                  pictureBoxRight.Height = pictureBoxRight.Width;
	                  pictureBoxRight.Width = px;
	              	}
	              	pictureBoxLeft.Visible=true;
	              	pictureBoxRight.Visible = true;
				button3.Visible=true;
				button4.Visible=true;
				button5.Visible = false;
			}
			else
			{
				if(comboBoxLayout.SelectedIndex == 0 || comboBoxLayout.SelectedIndex == 2)
				{
					  if(pictureBoxLeft.Height > pictureBoxLeft.Width)
	                  {
	                      int px2 = pictureBoxLeft.Height;
	                      pictureBoxLeft.Height = pictureBoxLeft.Width;
	                      pictureBoxLeft.Width = px2;
	                  }
	                  if(pictureBoxRight.Height > pictureBoxRight.Width)
	                  {
	                      int px2 = pictureBoxRight.Height;
	                      pictureBoxRight.Height = pictureBoxRight.Width;
	                      pictureBoxRight.Width = px2;
	                  }
	                  pictureBoxLeft.Visible=true;
	                  pictureBoxRight.Visible = true;
					button3.Visible=true;
					button4.Visible=true;
					button5.Visible = false;
				}
	              else
	              {
	                 // Any other index (only 4 in the list) is a single-image layout, so the two
	                 // preview boxes and their buttons are hidden and button5 takes their place.
	                 pictureBoxLeft.Visible=false;
	                  pictureBoxRight.Visible=false;
	                  button3.Visible=false;
	                  button4.Visible=false;
	                  button5.Visible = true;
	              }
	              
			}
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
		}
		/// <summary>
		/// Loads the first image for the current layout into slot 1 and the left preview, then
		/// rebuilds the sheet.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			try
			{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Image imageFull;
			    // When the uppercased extension contains the string from Strings.Get(733), the
			    // file is opened as a PDF and one page is rendered to the thumbnail path, which is
			    // then loaded as the image.
			    if (Path.GetExtension(openFileDialog.FileName).ToUpper().Contains(Strings.Get(733)))
                {
			        using iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(openFileDialog.FileName,System.Text.Encoding.ASCII.GetBytes(openFileDialog.FileName));
			int pageNumber = 1;
			if(reader.NumberOfPages > 1)
			{
				// The page picker appears only for multi-page documents; a single page, a
				// cancelled picker or a failed picker all give page 1.
				pageNumber = ChoosePage(Strings.Get(740), Strings.Get(447), reader.NumberOfPages);
			}
                    GhostscriptWrapper.GeneratePageThumb(openFileDialog.FileName, TempPaths.ThumbnailPath, pageNumber, 200, 200);
                    imageFull = Image.FromFile(TempPaths.ThumbnailPath);
                }
                else
                {
                    imageFull = Image.FromFile(openFileDialog.FileName);
                }
                // Slot 1 pairs with reading leftImage back once the dialog closes; button4_Click
                // passes 2 and reads rightImage.
                using var cropForm = new CropForm(imageFull,1,comboBoxLayout.SelectedIndex);
                cropForm.ShowDialog(this);
                pictureBoxLeft.Image = leftImage;
				pictureBoxLeft.Refresh();
				ComposeOutput();
							// Image.FromFile keeps its source file open until the image is
							// disposed, so disposing here releases the thumbnail file before the
							// next PDF load writes to it.
							imageFull.Dispose();
            }
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
		}
		/// <summary>
		/// Draws leftImage and rightImage onto the blank sheet at fixed or sheet-relative
		/// rectangles chosen by the layout index, or stretches combinedImage over the whole sheet
		/// for layout 4. The result replaces combinedImage and the output preview. Layouts 0 and 1
		/// use fixed pixel boxes: two 1028x661 landscape tiles at x 150 and 1230, or two 661x1028
		/// portrait tiles at x 150 and 950.
		/// </summary>
		private void ComposeOutput()
		{
			try
			{
			        Bitmap image = ImageResources.A4bg;
			    using Graphics imageGraphics = Graphics.FromImage(image); 
			    if(comboBoxLayout.SelectedIndex == 0)
			    {
			       
			        imageGraphics.DrawImage(leftImage,150,100,1028, 661);
			        imageGraphics.DrawImage(rightImage, 1230, 100, 1028, 661);
			    }
			    else if(comboBoxLayout.SelectedIndex == 1)
			    {
			        imageGraphics.DrawImage(leftImage,150,100,661, 1028);
			        imageGraphics.DrawImage(rightImage, 950, 100, 661, 1028);
			    }
			    else if (comboBoxLayout.SelectedIndex == 2)
			    {
			        // Layout 2 stacks the images vertically. For a sheet 1000 pixels tall, the top
			        // tile covers y 50 to 490 and the bottom one starts at y 530 with height 450,
			        // leaving a 40-pixel gap.
			        imageGraphics.DrawImage(leftImage, 30, 50, image.Width-50, image.Height / 2-60);
			        imageGraphics.DrawImage(rightImage, 30, image.Height / 2+30, image.Width-50, image.Height / 2 - 50);
			    }else if (comboBoxLayout.SelectedIndex == 3)
			    {
			        imageGraphics.DrawImage(leftImage, 30, 50, image.Width / 2-40, image.Height-80);
			        imageGraphics.DrawImage(rightImage, image.Width / 2+25, 50, image.Width / 2 - 40, image.Height - 80);
			    }
			    else if(comboBoxLayout.SelectedIndex == 4)
			    {
			    	imageGraphics.DrawImage(combinedImage, 0, 0,image.Width, image.Height);
			    }
			    // From here on combinedImage is the composed sheet, which is what
			    // printDocument1_PrintPage sends to the printer.
			    combinedImage = image;
				pictureBoxOutput.Image = combinedImage;
				pictureBoxOutput.Refresh();
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
		}
         /// <summary>
         /// Shows a small modal picker listing pages 1 to pageCount and returns the chosen page
         /// number, counted from 1. It returns 1 when the dialog is cancelled or throws.
         /// </summary>
         public int ChoosePage(string text, string caption, int pageCount)
		{
			try
			{
				using Form dialog = new Form(){Width = 500, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog, Text = caption, StartPosition = FormStartPosition.CenterScreen};
                Label textLabel = new Label(){Left = 50, Top=20, Width = 300, Text = text};
				ComboBox pageBox = new ComboBox(){Left = 50, Top = 50, Width=200};
				for(int f = 1; f <= pageCount; f++)
				{
				    pageBox.Items.Add(f);
				}
				pageBox.SelectedIndex = 0;
				Button confirmation = new Button(){Text = Strings.Get(793), Left=300, Width=100, Top=50, DialogResult = DialogResult.OK};
            	confirmation.Click += (sender, e) => { dialog.Close(); };
				dialog.Controls.Add(pageBox);
                dialog.Controls.Add(confirmation);
                dialog.Controls.Add(textLabel);
                dialog.AcceptButton = confirmation;
				// The list holds 1..pageCount in order, so index + 1 is the page: picking the
				// third entry (index 2) returns 3.
				return dialog.ShowDialog() == DialogResult.OK ? pageBox.SelectedIndex + 1 : 1;
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
				return 1;
		}
		/// <summary>
		/// A new PrintDocument is built on each click and wired to printDocument1_PrintPage;
		/// printing happens only if the user confirms the dialog, using the printer settings chosen
		/// there.
		/// </summary>
		void buttonPrint_Click(object sender,EventArgs e)
		{
			try
			{
				PrintDialog printDialog1 = new PrintDialog();
				PrintDocument printDocument1 = new PrintDocument();
				printDocument1.PrintPage += this.printDocument1_PrintPage;
				printDialog1.Document = printDocument1;
				if (printDialog1.ShowDialog() == DialogResult.OK)
				{
				    printDocument1.PrinterSettings = printDialog1.PrinterSettings;
				    printDocument1.Print();
				}
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
		}
		
        void printDocument1_PrintPage(object sender, PrintPageEventArgs e1)
		{
		    try
			{
		        // The composed sheet is drawn at the page origin at its own size in hundredths of
		        // an inch (pixels x 100 / dpi). HasMorePages stays false, so exactly one page prints.
		        e1.Graphics.DrawImage(combinedImage, 0, 0, combinedImage.Width * 100f / combinedImage.HorizontalResolution, combinedImage.Height * 100f / combinedImage.VerticalResolution);
		        // Any license mode other than 1 overlays two strings, alternating, in red at six
		        // fixed spots near the top of the page on top of the printed sheet.
		        if(UserSession.LicenseMode != 1)
		        {
		            using Font watermarkFont = new Font(Strings.Get(827),16f);
		            e1.Graphics.DrawString(Strings.Get(798), watermarkFont, Brushes.Red, 400f, 30f);
					e1.Graphics.DrawString(Strings.Get(447), watermarkFont, Brushes.Red, 480f,70f);
					e1.Graphics.DrawString(Strings.Get(798), watermarkFont, Brushes.Red,530f, 120f);
					e1.Graphics.DrawString(Strings.Get(447), watermarkFont, Brushes.Red, 100f,30f);
					e1.Graphics.DrawString(Strings.Get(447), watermarkFont, Brushes.Red, 180f,70f);
					e1.Graphics.DrawString(Strings.Get(798), watermarkFont, Brushes.Red, 220f,120f);
		        }
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
		}
		void yt_Click(object sender, EventArgs e)
		{
		    Converters.WebLauncher.Open(Links.TutorialVideo);
		}
        /// <summary>
        /// Same flow as button3_Click but for slot 2, reading rightImage back into the right
        /// preview before composing.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
			try
			{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Image imageFull;
			    if (Path.GetExtension(openFileDialog.FileName).ToUpper().Contains(Strings.Get(733)))
                {
			        using iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(openFileDialog.FileName,System.Text.Encoding.ASCII.GetBytes(openFileDialog.FileName));
			int pageNumber = 1;
			if(reader.NumberOfPages > 1)
			{
				pageNumber = ChoosePage(Strings.Get(838), Strings.Get(447), reader.NumberOfPages);
			}
                    GhostscriptWrapper.GeneratePageThumb(openFileDialog.FileName, TempPaths.ThumbnailPath, pageNumber, 200, 200);
                    imageFull = Image.FromFile(TempPaths.ThumbnailPath);
                }
                else
                {
                    imageFull = Image.FromFile(openFileDialog.FileName);
                }
                using var cropForm = new CropForm(imageFull,2,comboBoxLayout.SelectedIndex);
                cropForm.ShowDialog(this);
                pictureBoxRight.Image = rightImage;
				pictureBoxRight.Refresh();
				ComposeOutput();
							imageFull.Dispose();
            }
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
        }
		/// <summary>
		/// The single-image load used by layout 4: slot 1 is passed to CropForm, no preview box is
		/// updated, and only the composed output is refreshed.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
        {
			try
			{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Image imageFull;
			    if (Path.GetExtension(openFileDialog.FileName).ToUpper().Contains(Strings.Get(733)))
                {
			        using iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(openFileDialog.FileName,System.Text.Encoding.ASCII.GetBytes(openFileDialog.FileName));
			int pageNumber = 1;
			if(reader.NumberOfPages > 1)
			{
				pageNumber = ChoosePage(Strings.Get(889), Strings.Get(447), reader.NumberOfPages);
			}
                    GhostscriptWrapper.GeneratePageThumb(openFileDialog.FileName, TempPaths.ThumbnailPath, pageNumber, 200, 200);
                    imageFull = Image.FromFile(TempPaths.ThumbnailPath);
                }
                else
                {
                    imageFull = Image.FromFile(openFileDialog.FileName);
                }
                using var cropForm = new CropForm(imageFull,1,comboBoxLayout.SelectedIndex);
                cropForm.ShowDialog(this);
							ComposeOutput();
							imageFull.Dispose();
            }
			}
			catch(Exception ex)
			{
			    TrayIcon.ShowBalloonTip(15000, "", ex.Message, ToolTipIcon.Error);
			}
        }

        /// <summary>
        /// TrayIcon is static, so disposing any MainForm removes the tray icon that every other
        /// instance's error handlers rely on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TrayIcon.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. button3, button4 and button5 start hidden and become visible only
        /// through the layout handler. The five layout entries are added in the order whose indexes
        /// 0 to 4 ComposeOutput and the layout handler branch on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            pictureBoxOutput = new PictureBox();
            pictureBoxLeft = new PictureBox();
            pictureBoxRight = new PictureBox();
            pictureBoxLogo = new PictureBox();
            button3 = new Button();
            button4 = new Button();
            comboBoxLayout = new ComboBox();
            labelLayout = new Label();
            labelTitle = new Label();
            labelSubtitle = new Label();
            button5 = new Button();
            openFileDialog = new OpenFileDialog();
            buttonPrint = new Button();
            yt1 = new Label();
            yt = new PictureBox();
            ((ISupportInitialize)pictureBoxOutput).BeginInit();
            ((ISupportInitialize)pictureBoxLeft).BeginInit();
            ((ISupportInitialize)pictureBoxRight).BeginInit();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            ((ISupportInitialize)yt).BeginInit();
            this.SuspendLayout();

            pictureBoxOutput.BackColor = SystemColors.ButtonHighlight;
            pictureBoxOutput.Location = new Point(692, 39);
            pictureBoxOutput.Margin = new Padding(4);
            pictureBoxOutput.Name = Strings.Get(940);
            pictureBoxOutput.Size = new Size(388, 493);
            pictureBoxOutput.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxOutput.TabIndex = 19;
            pictureBoxOutput.TabStop = false;

            pictureBoxLeft.BackColor = SystemColors.Window;
            pictureBoxLeft.Location = new Point(42, 231);
            pictureBoxLeft.Margin = new Padding(4);
            pictureBoxLeft.Name = Strings.Get(955);
            pictureBoxLeft.Size = new Size(300, 210);
            pictureBoxLeft.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxLeft.TabIndex = 21;
            pictureBoxLeft.TabStop = false;

            pictureBoxRight.BackColor = SystemColors.Window;
            pictureBoxRight.Location = new Point(367, 231);
            pictureBoxRight.Margin = new Padding(4);
            pictureBoxRight.Name = Strings.Get(970);
            pictureBoxRight.Size = new Size(300, 210);
            pictureBoxRight.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxRight.TabIndex = 20;
            pictureBoxRight.TabStop = false;

            pictureBoxLogo.Image = ImageResources.logo;
            pictureBoxLogo.Location = new Point(42, 39);
            pictureBoxLogo.Margin = new Padding(4);
            pictureBoxLogo.Name = Strings.Get(983);
            pictureBoxLogo.Size = new Size(97, 90);
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxLogo.TabIndex = 63;
            pictureBoxLogo.TabStop = false;

            button3.BackColor = SystemColors.Control;
            button3.ForeColor = Color.Blue;
            button3.Location = new Point(42, 204);
            button3.Name = Strings.Get(1006);
            button3.Size = new Size(147, 29);
            button3.TabIndex = 114;
            button3.Text = Strings.Get(1041);
            button3.UseVisualStyleBackColor = false;
            button3.Visible = false;
            button3.Click += new EventHandler(button3_Click);

            button4.ForeColor = Color.Blue;
            button4.Location = new Point(367, 204);
            button4.Name = Strings.Get(1078);
            button4.Size = new Size(144, 29);
            button4.TabIndex = 115;
            button4.Text = Strings.Get(1111);
            button4.UseVisualStyleBackColor = true;
            button4.Visible = false;
            button4.Click += new EventHandler(button4_Click);

            comboBoxLayout.FormattingEnabled = true;
            comboBoxLayout.Items.AddRange(new object[] {
                Strings.Get(1146),
                Strings.Get(1183),
                Strings.Get(1216),
                Strings.Get(1257),
                Strings.Get(1294)});
            comboBoxLayout.Location = new Point(367, 123);
            comboBoxLayout.Name = Strings.Get(1299);
            comboBoxLayout.Size = new Size(167, 24);
            comboBoxLayout.TabIndex = 116;
            comboBoxLayout.SelectedIndexChanged += new EventHandler(comboBoxLayout_SelectedIndexChanged);

            labelLayout.AutoSize = true;
            labelLayout.Location = new Point(238, 125);
            labelLayout.Name = Strings.Get(266);
            labelLayout.Size = new Size(108, 17);
            labelLayout.TabIndex = 117;
            labelLayout.Text = Strings.Get(1330);

            labelTitle.AutoSize = true;
            labelTitle.Font = new Font(Strings.Get(225), 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelTitle.ForeColor = Color.FromArgb(0, 0, 192);
            labelTitle.Location = new Point(300, 35);
            labelTitle.Name = Strings.Get(383);
            labelTitle.Size = new Size(149, 25);
            labelTitle.TabIndex = 118;
            labelTitle.Text = Strings.Get(447);

            labelSubtitle.AutoSize = true;
            labelSubtitle.Font = new Font(Strings.Get(225), 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            labelSubtitle.ForeColor = Color.Purple;
            labelSubtitle.Location = new Point(236, 66);
            labelSubtitle.Name = Strings.Get(1357);
            labelSubtitle.Size = new Size(313, 25);
            labelSubtitle.TabIndex = 119;
            labelSubtitle.Text = Strings.Get(1370);

            button5.Location = new Point(276, 161);
            button5.Name = Strings.Get(1429);
            button5.Size = new Size(189, 35);
            button5.TabIndex = 120;
            button5.Text = Strings.Get(1464);
            button5.UseVisualStyleBackColor = true;
            button5.Visible = false;
            button5.Click += new EventHandler(button5_Click);

            openFileDialog.Filter = Strings.Get(1493);
            openFileDialog.Title = Strings.Get(447);

            buttonPrint.ForeColor = Color.Blue;
            buttonPrint.Location = new Point(850, 540);
            buttonPrint.Name = Strings.Get(1576);
            buttonPrint.Size = new Size(112, 29);
            buttonPrint.TabIndex = 121;
            buttonPrint.Text = Strings.Get(1593);
            buttonPrint.UseVisualStyleBackColor = true;
            buttonPrint.Click += new EventHandler(buttonPrint_Click);

            yt1.AutoSize = true;
            yt1.BackColor = Color.Transparent;
            yt1.Font = new Font(Strings.Get(225), 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            yt1.ForeColor = Color.FromArgb(0, 0, 192);
            yt1.Location = new Point(983, 583);
            yt1.Name = Strings.Get(1604);
            yt1.Size = new Size(101, 20);
            yt1.TabIndex = 123;
            yt1.Text = Strings.Get(1619);

            yt.Image = ImageResources.yt;
            yt.Location = new Point(987, 540);
            yt.Name = Strings.Get(1640);
            yt.Size = new Size(67, 40);
            yt.SizeMode = PictureBoxSizeMode.StretchImage;
            yt.TabIndex = 122;
            yt.TabStop = false;
            yt.Click += new EventHandler(yt_Click);

            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1120, 608);
            this.Controls.Add(yt1);
            this.Controls.Add(yt);
            this.Controls.Add(buttonPrint);
            this.Controls.Add(button5);
            this.Controls.Add(labelSubtitle);
            this.Controls.Add(labelTitle);
            this.Controls.Add(labelLayout);
            this.Controls.Add(comboBoxLayout);
            this.Controls.Add(button4);
            this.Controls.Add(button3);
            this.Controls.Add(pictureBoxLogo);
            this.Controls.Add(pictureBoxLeft);
            this.Controls.Add(pictureBoxRight);
            this.Controls.Add(pictureBoxOutput);
            this.Icon = (Icon)resources.GetObject(Strings.Get(409));
            this.Name = Strings.Get(1655);
            this.Text = Strings.Get(447);
            ((ISupportInitialize)pictureBoxOutput).EndInit();
            ((ISupportInitialize)pictureBoxLeft).EndInit();
            ((ISupportInitialize)pictureBoxRight).EndInit();
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            ((ISupportInitialize)yt).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
