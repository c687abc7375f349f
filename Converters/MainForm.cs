namespace Converters
{
    /// <summary>
    /// The adjust dialog over MainForm2.WorkingImage, the passport photo, shown upright.
    /// </summary>
    public class MainForm : ImageAdjuster.ImageAdjustForm
    {
        public MainForm()
            : base(MainForm2.WorkingImage, image => MainForm2.WorkingImage = image, true)
        {
        }
    }
}
