// Replacement for the background-removal web service that MainForm2.RemoveBackground posts to,
// which can't be reached from here. It listens on 127.0.0.1 at the service's path, takes the
// multipart field image_file and answers a PNG of the same size in which the background is
// transparent: the region of near-uniform colour, the border's most common one, that is
// connected to the picture's border. Everything else is kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text;

namespace RemoveBgServer
{
    static class Program
    {
        const string ServicePath = "/v1.0/removebg";

        /// <summary>The most a channel may differ from the background colour and still belong to it.</summary>
        const int Tolerance = 40;

        static void Main(string[] args)
        {
            var port = int.Parse(args[0]);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Listening on http://127.0.0.1:{port}{ServicePath}");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (ObjectDisposedException)
                {
                    // The listener has already answered this request itself.
                }
                catch (Exception error)
                {
                    Reply(context.Response, 500, error.Message);
                }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            // Request headers are never read, so no API key is checked and any POST to this path
            // is answered; the public background-removal API refuses a request that lacks a valid
            // X-Api-Key header.
            if (request.Url.AbsolutePath != ServicePath || request.HttpMethod != "POST")
            {
                Reply(context.Response, 404, "Not found: " + request.HttpMethod + " " + request.Url.AbsolutePath);
                return;
            }
            // Only the uploaded field image_file is accepted here; the public API also takes a
            // picture as image_url or image_file_b64, which this server answers with 400.
            var picture = ImageFile(request);
            if (picture == null)
            {
                Reply(context.Response, 400, "The request has no image_file.");
                return;
            }
            using (var source = new Bitmap(new MemoryStream(picture)))
            using (var cutOut = RemoveBackground(source))
            using (var png = new MemoryStream())
            {
                cutOut.Save(png, ImageFormat.Png);
                context.Response.ContentType = "image/png";
                context.Response.ContentLength64 = png.Length;
                png.WriteTo(context.Response.OutputStream);
                context.Response.Close();
            }
        }

        /// <summary>The bytes of the multipart field image_file, or null when there is none.</summary>
        static byte[] ImageFile(HttpListenerRequest request)
        {
            var content = new StreamContent(request.InputStream);
            if (!MediaTypeHeaderValue.TryParse(request.ContentType, out var type) || !type.MediaType.StartsWith("multipart/"))
            {
                return null;
            }
            content.Headers.ContentType = type;
            var parts = content.ReadAsMultipartAsync().Result;
            var field = parts.Contents.FirstOrDefault(part => part.Headers.ContentDisposition?.Name?.Trim('"') == "image_file");
            return field?.ReadAsByteArrayAsync().Result;
        }

        static void Reply(HttpListenerResponse response, int status, string message)
        {
            var body = Encoding.UTF8.GetBytes(message);
            response.StatusCode = status;
            response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        /// <summary>
        /// Makes the background transparent: starting from the border pixels of the border's most
        /// common colour, it spreads to every neighbouring pixel within Tolerance of that colour.
        /// </summary>
        static Bitmap RemoveBackground(Bitmap source)
        {
            int width = source.Width, height = source.Height;
            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.DrawImage(source, 0, 0, width, height);
            }
            var area = new Rectangle(0, 0, width, height);
            var data = result.LockBits(area, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            var pixels = new int[width * height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);

            var border = Enumerable.Range(0, width).SelectMany(x => new[] { x, (height - 1) * width + x })
                .Concat(Enumerable.Range(0, height).SelectMany(y => new[] { y * width, y * width + width - 1 }))
                .Distinct().ToArray();
            var common = border.GroupBy(i => Color.FromArgb(pixels[i]).ToArgb() & 0xF0F0F0)
                .OrderByDescending(group => group.Count()).First().ToArray();
            var background = Color.FromArgb(
                (int)common.Average(i => Color.FromArgb(pixels[i]).R),
                (int)common.Average(i => Color.FromArgb(pixels[i]).G),
                (int)common.Average(i => Color.FromArgb(pixels[i]).B));

            var removed = new bool[pixels.Length];
            var queue = new Queue<int>();
            foreach (var i in border)
            {
                if (Near(pixels[i], background))
                {
                    removed[i] = true;
                    queue.Enqueue(i);
                }
            }
            while (queue.Count > 0)
            {
                var i = queue.Dequeue();
                int x = i % width, y = i / width;
                foreach (var next in new[] { x > 0 ? i - 1 : -1, x < width - 1 ? i + 1 : -1, y > 0 ? i - width : -1, y < height - 1 ? i + width : -1 })
                {
                    if (next >= 0 && !removed[next] && Near(pixels[next], background))
                    {
                        removed[next] = true;
                        queue.Enqueue(next);
                    }
                }
            }
            for (var i = 0; i < pixels.Length; i++)
            {
                if (removed[i])
                {
                    pixels[i] &= 0x00FFFFFF;
                }
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            result.UnlockBits(data);
            return result;
        }

        static bool Near(int pixel, Color background)
        {
            var color = Color.FromArgb(pixel);
            return Math.Abs(color.R - background.R) <= Tolerance
                && Math.Abs(color.G - background.G) <= Tolerance
                && Math.Abs(color.B - background.B) <= Tolerance;
        }
    }
}
