namespace App.Interop {
    /// <summary>
    /// The adjust dialog over MainForm.ResultImage. Type 0 (photo) shows the preview upright, as
    /// the photo box does; type 1 (signature) shows it wide, as the signature box does.
    /// </summary>
    public class UnitPreviewDialog : ImageAdjuster.ImageAdjustForm {
        public UnitPreviewDialog(int type)
            : base(MainForm.ResultImage, image => MainForm.ResultImage = image, type == 0) {
        }
    }
}
