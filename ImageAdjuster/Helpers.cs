using System.IO;

namespace ImageAdjuster
{
    internal sealed class TempPaths
    {
        // The file that a PDF page is rendered into before it is loaded as a picture.
        internal static readonly string ThumbnailPath = Path.Combine(Path.GetTempPath(), "PhotoTools.page.png");
    }

    internal sealed class Links
    {
        internal const string TutorialVideo = "https://example.photomaker/tutorial";
    }
}
