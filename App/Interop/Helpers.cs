/*
 * Static helpers for interop code, each wrapping one conversion, cast or shared value. ImageHolder
 * and MemoryStreamHolder expose static fields that any caller may read or replace.
 */
using System;
namespace App.Interop {
    internal sealed class RectangleToRectangleF {
        internal static System.Drawing.RectangleF ToRectangleF(System.Drawing.Rectangle rectangle)
        {
            // Casts integer coordinates to float, keeping position and size.
            return (System.Drawing.RectangleF)rectangle;
        }
    }
}
namespace App.Interop {
    internal sealed class StringComparison {
        internal static bool AreEqual(string left, string right)
        {
            // String == compares by value; two nulls compare equal.
            return left == right;
        }
    }
}
namespace App.Interop {
    internal sealed class ImageHolder {
        internal static System.Drawing.Image Picture;
    }
}
namespace App.Interop {
    internal sealed class MemoryStreamHolder {
        internal static System.IO.MemoryStream Buffer;
    }
}
namespace App.Interop {
    internal sealed class ObjectArrayFactory {
        internal static object[] CreateArray(int length)
        {
            // Elements start as null; a negative length throws.
            return new object[length];
        }
    }
}
namespace App.Interop {
    internal sealed class ByteArrayLength {
        internal static nuint GetLength(byte[] bytes)
        {
            // Length is never negative, so the conversion keeps the value.
            return (nuint)bytes.Length;
        }
    }
}
namespace App.Interop {
    internal sealed class ObjectToStream {
        internal static System.IO.Stream AsStream(object value)
        {
            // Yields null rather than throwing when value is null or not a Stream.
            return value as System.IO.Stream;
        }
    }
}
namespace App.Interop {
    internal sealed class ObjectToIcon {
        internal static System.Drawing.Icon AsIcon(object value)
        {
            // Unlike AsStream, a non-Icon value throws InvalidCastException, while null passes
            // through.
            return (System.Drawing.Icon)value;
        }
    }
}
namespace App.Interop {
    internal sealed class HelpTopics {
        internal const string CropTool = "https://example.photomaker/help/crop-tool";
    }
}
