using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeModule.Tests
{
    /// <summary>Reads a written barcode image back: its size, and its symbol decoded by ZXing.Net.</summary>
    internal static class ImageReader
    {
        public static Size SizeOf(string file)
        {
            using (var image = Image.FromFile(file))
                return image.Size;
        }

        public static string Decode(string file)
        {
            const int border = 20; // the images have no quiet zone of their own
            using (var bitmap = new Bitmap(file))
            {
                int width = bitmap.Width + 2 * border, height = bitmap.Height + 2 * border;
                var gray = new byte[width * height];
                for (var i = 0; i < gray.Length; i++)
                    gray[i] = 255;
                for (var y = 0; y < bitmap.Height; y++)
                    for (var x = 0; x < bitmap.Width; x++)
                        gray[(y + border) * width + x + border] = (byte)(bitmap.GetPixel(x, y).GetBrightness() * 255);
                var source = new RGBLuminanceSource(gray, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
                var result = new MultiFormatReader().decode(new BinaryBitmap(new HybridBinarizer(source)),
                                                            new System.Collections.Generic.Dictionary<DecodeHintType, object> { { DecodeHintType.TRY_HARDER, true } });
                return result?.Text;
            }
        }
    }
}
