using System;
using System.IO;

namespace ImageAdjuster
{
    internal sealed class FormResources
    {
        internal static RuntimeTypeHandle GetTypeHandle()
        {
            return typeof(CropForm).TypeHandle;
        }
    }

    internal sealed class ResourceHost
    {
        internal static RuntimeTypeHandle GetTypeHandle()
        {
            return typeof(MainForm).TypeHandle;
        }
    }

    internal sealed class PathNames
    {
        internal static readonly string InstallFolder = AppDomain.CurrentDomain.BaseDirectory;
    }

    internal sealed class FileChecks
    {
        internal static bool Exists(string folder, string name)
        {
            return File.Exists(Path.Combine(folder, name));
        }
    }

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
