/*
 * Runs the program's entry point on its own thread and, once Converters.MainForm2 has shown,
 * records the sorted full type names of all visible forms, then closes that window. The test
 * passes only if the entry point returns within a minute, throws nothing, and exactly the three
 * listed forms were visible.
 */
using System;
using System.Linq;
using System.Threading;
using Converters;
using Xunit;

namespace PhotoTools.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheThreeWindowsAndClosingTheMainOneEndsIt()
        {
            string[] shown = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // WhenShown's timer belongs to this thread, so it ticks inside the message
                    // loop that the entry point starts here.
                    Ui.WhenShown(f => f is MainForm2, main =>
                    {
                        shown = Ui.OpenForms().Where(f => f.Visible).Select(f => f.GetType().FullName).OrderBy(n => n).ToArray();
                        main.Close();
                    });
                    typeof(MainForm2).Assembly.EntryPoint.Invoke(null, new object[0]);
                }
                catch (Exception e) { error = e; }
            });
            // Windows Forms windows and common dialogs expect a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the program did not end");
            Assert.Null(error);
            Assert.Equal(new[] { "App.Interop.MainForm", "Converters.MainForm2", "ImageAdjuster.MainForm" }, shown);
        }
    }
}
