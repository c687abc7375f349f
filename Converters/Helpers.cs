namespace Converters
{
    internal sealed class RectangleFConversion
    {
        internal static System.Drawing.RectangleF ToRectangleF(System.Drawing.Rectangle rectangle)
        {
            return (System.Drawing.RectangleF)rectangle;
        }
    }

    internal sealed class StringConcat
    {
        internal static string Concat(string first, string second)
        {
            return first + second;
        }
    }

    internal sealed class ObjectConcat
    {
        internal static string ConcatThree(object first, object second, object third)
        {
            // Null arguments count as empty strings.
            return string.Concat(first, second, third);
        }
    }

    internal sealed class ImageHolder
    {
        internal static System.Drawing.Image CachedImage;
    }

    internal sealed class MemoryStreamHolder
    {
        internal static System.IO.MemoryStream MemoryBuffer;
    }

    internal sealed class ObjectArrayFactory
    {
        internal static object[] Create(int length)
        {
            // A negative length throws OverflowException. Elements start as null.
            return new object[length];
        }
    }

    internal sealed class ArrayLength
    {
        internal static nuint GetLength(string[] values)
        {
            return (nuint)values.Length;
        }
    }

    internal sealed class StreamCast
    {
        internal static System.IO.Stream AsStream(object value)
        {
            // Returns null when the value is not a Stream, so callers must check for null.
            // IconCast throws instead.
            return value as System.IO.Stream;
        }
    }

    internal sealed class IconCast
    {
        internal static System.Drawing.Icon ToIcon(object value)
        {
            // A non-Icon value throws InvalidCastException, and null passes through as null.
            return (System.Drawing.Icon)value;
        }
    }

    internal sealed class Constants
    {
        // The install channel. MainForm2 hides its video link and contact label when it contains
        // "YES"; App.Interop.MainForm hides its help link when it equals one of its own strings.
        internal static string PICK_VALUE_FROM_CSV_ONLY = "NO";
    }

    internal sealed class Urls
    {
        internal const string YoutubeChannel = "https://example.photomaker/videos";
    }

    internal sealed class WebLauncher
    {
        internal static void Open(string address)
        {
            // The system opens the address, or a saved file, with its own handler for it: on
            // Windows through the shell, elsewhere (Mono on Linux) through the desktop's opener,
            // xdg-open, given it as one quoted argument.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
            {
                System.Diagnostics.Process.Start("xdg-open", "\"" + address + "\"");
            }
            else
            {
                System.Diagnostics.Process.Start(address);
            }
        }
    }
}
