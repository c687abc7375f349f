using System;
using System.Windows.Forms;

namespace Converters
{
    static class Program
    {
        /// <summary>
        /// Opens the three windows. MainForm2 is the main window: closing it ends the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new App.Interop.MainForm().Show();
            new ImageAdjuster.MainForm().Show();
            Application.Run(new MainForm2());
        }
    }
}
