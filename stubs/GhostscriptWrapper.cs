// Replacement for the GhostscriptSharp package, which no registry serves here. It hands the work
// to Debian's Ghostscript program (gs): one page of a PDF is rendered into an image file.
using System;
using System.Diagnostics;

namespace GhostscriptSharp
{
    public static class GhostscriptWrapper
    {
        /// <summary>
        /// Renders page <paramref name="page"/> of the PDF at dpiX by dpiY into a PNG file at
        /// <paramref name="outputPath"/>, replacing what was there.
        /// </summary>
        public static void GeneratePageThumb(string inputPath, string outputPath, int page, int dpiX, int dpiY)
        {
            var startInfo = new ProcessStartInfo("gs",
                $"-q -dSAFER -dBATCH -dNOPAUSE -sstdout=%stderr -sDEVICE=png16m -dFirstPage={page} -dLastPage={page} " +
                $"-r{dpiX}x{dpiY} \"-sOutputFile={outputPath}\" \"{inputPath}\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("Ghostscript could not render the page: " + error);
                }
            }
        }
    }
}
