using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoTools.Tests
{
    /// <summary>
    /// Runs every test body on one UI thread, drives the forms the way a user would, and answers
    /// the modal dialogs that they open.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Exception unhandled;

        /// <summary>A folder of this run's files, emptied at the start.</summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "PhotoTools.Tests");

        static Ui()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            var thread = new Thread(() =>
            {
                Application.ThreadException += (sender, e) => unhandled = e.Exception;
                foreach (var action in queue.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                unhandled = null;
                try { body(); } catch (Exception e) { error = e; }
                finally
                {
                    foreach (var form in OpenForms()) form.Close();
                    done.Set();
                }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the test did not end");
            if (error is TargetInvocationException) error = error.InnerException;
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            if (unhandled != null) ExceptionDispatchInfo.Capture(unhandled).Throw();
        }

        public static Form[] OpenForms()
        {
            var all = new Form[Application.OpenForms.Count];
            ((System.Collections.ICollection)Application.OpenForms).CopyTo(all, 0);
            return all;
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner as Type ?? owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner is Type ? null : owner);
            }
            throw new MissingFieldException(name);
        }

        public static void Raise(Control control, string onEvent, EventArgs args)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { args });
        }

        /// <summary>Lets the shown windows paint, for half a second.</summary>
        public static void Paint()
        {
            for (var i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        /// <summary>Clicks the control named <paramref name="name"/> on <paramref name="form"/>.</summary>
        public static void Click(object form, string name) => Raise(Field<Control>(form, name), "OnClick", EventArgs.Empty);

        public static void Drag(object form, string box, Point from, Point to)
        {
            var control = Field<Control>(form, box);
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        /// <summary>
        /// Once a form that <paramref name="match"/> accepts has been shown for half a second, runs
        /// <paramref name="answer"/> on it; with <paramref name="again"/>, every half second until
        /// the form is gone. A failure closes that form and is reported by Run.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> answer, bool again = false)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            var seen = 0;
            timer.Tick += (sender, e) =>
            {
                var form = OpenForms().LastOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                if (++seen == 1) form.VisibleChanged += (s, v) => timer.Stop();
                if (seen % 10 != 0) return;
                if (!again) timer.Stop();
                try { answer(form); }
                catch (Exception error) { unhandled = error; form.Close(); }
            };
            timer.Start();
        }

        /// <summary>Answers a file dialog with <paramref name="path"/>.</summary>
        public static void AnswerFile(FileDialog dialog, string path)
        {
            WhenShown(form => form == Field<Form>(dialog, "form"), form =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Raise(Field<Button>(dialog, "openSaveButton"), "OnClick", EventArgs.Empty);
            }, again: true);
        }

        /// <summary>Answers a dialog with OK, after <paramref name="choose"/> has made a choice in it.</summary>
        public static void AnswerOk(CommonDialog dialog, Action choose = null)
        {
            AnswerOk(form => form == Field<Form>(dialog, "form"), choose);
        }

        public static void AnswerOk(Func<Form, bool> match, Action choose = null)
        {
            WhenShown(match, form =>
            {
                choose?.Invoke();
                Raise((Control)form.AcceptButton ?? Find(form, "OK"), "OnClick", EventArgs.Empty);
            });
        }

        static Control Find(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                var found = child is Button && child.Text == text ? child : Find(child, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Answers the adjust dialog: moves the brightness bar, then OK or Cancel.</summary>
        public static void AnswerAdjust(int brightness, bool ok = true)
        {
            WhenShown(form => form is ImageAdjuster.ImageAdjustForm, form =>
            {
                Field<TrackBar>(form, "brightnessBar").Value = brightness;
                Raise(Field<Button>(form, ok ? "okButton" : "cancelButton"), "OnClick", EventArgs.Empty);
            });
        }

        /// <summary>The text of the newest tray balloon.</summary>
        public static string Balloon()
        {
            return OpenForms().LastOrDefault(f => f.GetType().Name == "BalloonWindow")?.Text;
        }

        /// <summary>
        /// The address or file that <paramref name="click"/> hands to the system's opener, xdg-open,
        /// which passes it on to the browser named in BROWSER: here a script that records it. No
        /// desktop handler or mailcap rule is found first, so files go to BROWSER as well.
        /// </summary>
        public static string Opened(Action click)
        {
            var browser = Path.Combine(Folder, "browser");
            var record = browser + ".txt";
            File.Delete(record);
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > '" + record + ".part' && mv '" + record + ".part' '" + record + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + browser + "'").WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            foreach (var name in new[] { "XDG_DATA_HOME", "XDG_DATA_DIRS", "MAILCAPS" }) Environment.SetEnvironmentVariable(name, Folder);
            click();
            for (var i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(100);
            return File.Exists(record) ? File.ReadAllText(record).Trim() : null;
        }

        /// <summary>
        /// Page 1 of the PDF that the cups-pdf printer writes while <paramref name="print"/> runs,
        /// rendered by Ghostscript at 100 dpi, or null when none is written.
        /// </summary>
        public static Bitmap Printed(Action print)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            print();
            for (var i = 0; i < 300; i++)
            {
                var made = Directory.Exists(folder) ? Directory.GetFiles(folder).Except(before).FirstOrDefault() : null;
                if (made != null && File.ReadAllText(made).TrimEnd().EndsWith("%%EOF"))
                {
                    var png = Path.Combine(Folder, Path.GetFileName(made) + ".png");
                    System.Diagnostics.Process.Start("gs", $"-q -dNOPAUSE -dBATCH -dLastPage=1 -sDEVICE=png16m -r100 \"-sOutputFile={png}\" \"{made}\"").WaitForExit();
                    return new Bitmap(png);
                }
                Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>Writes a PNG of <paramref name="background"/> with a <paramref name="subject"/> rectangle.</summary>
        public static string Picture(int width, int height, Color background, Rectangle subject = default, Color subjectColor = default, float dpi = 96)
        {
            var path = Path.Combine(Folder, $"{Guid.NewGuid():N}.png");
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                bitmap.SetResolution(dpi, dpi);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(background);
                    using (var brush = new SolidBrush(subjectColor)) graphics.FillRectangle(brush, subject);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            // libgdiplus writes no resolution into a PNG, so a pHYs chunk goes in after IHDR.
            var png = File.ReadAllBytes(path).ToList();
            var ppm = (uint)Math.Round(dpi / 0.0254);
            var chunk = new List<byte> { 0, 0, 0, 9, (byte)'p', (byte)'H', (byte)'Y', (byte)'s' };
            for (var i = 0; i < 2; i++) chunk.AddRange(Enumerable.Reverse(BitConverter.GetBytes(ppm)));
            chunk.Add(1);
            var crc = 0xFFFFFFFFu;
            foreach (var b in chunk.Skip(4))
            {
                crc ^= b;
                for (var k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
            }
            chunk.AddRange(Enumerable.Reverse(BitConverter.GetBytes(~crc)));
            png.InsertRange(33, chunk);
            File.WriteAllBytes(path, png.ToArray());
            return path;
        }

        /// <summary>Writes a JPEG of <paramref name="color"/>, which loads as a 24-bit picture.</summary>
        public static string Jpeg(int width, int height, Color color)
        {
            var path = Path.Combine(Folder, $"{Guid.NewGuid():N}.jpg");
            using (var bitmap = new Bitmap(Picture(width, height, color))) bitmap.Save(path, ImageFormat.Jpeg);
            return path;
        }

        /// <summary>Writes a one-page PDF, <paramref name="width"/> by <paramref name="height"/> points, filled red.</summary>
        public static string Pdf(int width, int height)
        {
            var content = "1 0 0 rg 0 0 " + width + " " + height + " re f";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " " + height + "] /Contents 4 0 R >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Length];
            for (var i = 0; i < objects.Length; i++)
            {
                offsets[i] = pdf.Length;
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append("xref\n0 5\n0000000000 65535 f \n");
            foreach (var offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            var path = Path.Combine(Folder, $"{Guid.NewGuid():N}.pdf");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        /// <summary>The share of an image's pixels that are within 40 of <paramref name="color"/> in each channel.</summary>
        public static double Share(Image image, Color color, Rectangle? area = null)
        {
            using (var bitmap = new Bitmap(image))
            {
                var region = area ?? new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                int match = 0;
                for (var y = region.Top; y < region.Bottom; y++)
                    for (var x = region.Left; x < region.Right; x++)
                        if (Near(bitmap.GetPixel(x, y), color)) match++;
                return (double)match / (region.Width * region.Height);
            }
        }

        public static bool Near(Color a, Color b) => Math.Abs(a.R - b.R) <= 40 && Math.Abs(a.G - b.G) <= 40 && Math.Abs(a.B - b.B) <= 40;
    }
}
