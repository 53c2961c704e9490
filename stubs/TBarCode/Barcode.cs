// STAND-IN for the commercial barcode SDK TECIT.TBarCode, which no registry serves. It holds only
// the members that BarcodeModule.BarcodeImage calls. ZXing.Net encodes the symbols (one matrix cell
// per module, no quiet zone) and System.Drawing writes the image.
// Units: Dpi in dots per inch; ModuleWidth in millimetres; FontHeight in millimetres at Dpi;
// BoundingRectangle / BoundingRectangleF in pixels (the image's size).
// Licence: this stand-in knows no valid key. License() leaves it unlicensed whatever it is given,
// and every image carries a small translucent "DEMO" mark, as unlicensed SDK output does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix.Encoder;

namespace TECIT.TBarCode
{
    /// <summary>The supported symbologies, numbered as BarcodeModule.BarcodeImage.BarcodeStyle.</summary>
    public enum BarcodeType
    {
        Code2Of5Interleaved = 3, Code39 = 8, Ean8 = 10, Ean13 = 13, EanUcc128 = 16, Codabar2 = 18, Code128 = 20,
        Code93 = 25, UpcA = 34, UpcE = 37, Plessey = 46, Msi = 47, Pdf417 = 55, QRCode = 58,
        Code128SubsetA = 59, Code128SubsetB = 60, Code128SubsetC = 61, DataMatrix = 71, GS1_128 = 88, ITF14 = 89, Aztec = 92
    }

    /// <summary>DataMatrix symbol sizes (rows x columns), numbered as BarcodeImage.DataMatrixCustomSize.</summary>
    public enum DataMatrixSize
    {
        Default,
        Square10x10, Square12x12, Square14x14, Square16x16, Square18x18, Square20x20, Square22x22, Square24x24, Square26x26,
        Square32x32, Square36x36, Square40x40, Square44x44, Square48x48, Square52x52,
        Square64x64, Square72x72, Square80x80, Square88x88, Square96x96, Square104x104, Square120x120, Square132x132, Square144x144,
        Rectangle8x18, Rectangle8x32, Rectangle12x26, Rectangle12x36, Rectangle16x36, Rectangle16x48
    }

    public enum LicenseType { Developer }

    public enum TBarCodeProduct { TBarCode10_X, TBarCode12_X_64 }

    public enum SizeMode { CustomModuleWidth, FitToBoundingRectangle }

    public enum ImageType { Auto }

    public class DataMatrixSettings
    {
        public DataMatrixSize Size { get; set; }
        /// <summary>With Size Default: true allows rectangular symbols, false keeps to square ones.</summary>
        public bool IsRectangular { get; set; }
    }

    public class BarcodeException : Exception
    {
        public BarcodeException(uint errorCode, string message, int invalidDataPosition) : base(message)
        {
            ErrorCode = errorCode;
            DetailedMessage = message;
            InvalidDataPosition = invalidDataPosition;
        }

        public uint ErrorCode { get; }
        public string DetailedMessage { get; }
        /// <summary>Zero-based index of the character the symbology cannot hold.</summary>
        public int InvalidDataPosition { get; }
    }

    public class Barcode
    {
        private const uint ErrInvalidParameter = 0x80070057, ErrInvalidData = 0x8007000D, ErrBadLen = 0x80090004,
                           ErrDraw = 0x80040140, ErrNotSupported = 0x80070032;
        private const string Digits = "0123456789", Code39Set = Digits + "ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

        public BarcodeType BarcodeType { get; set; } = BarcodeType.Code128;
        public string Data { get; set; } = "";
        public int Dpi { get; set; } = 96;
        public bool IsTextVisible { get; set; }
        public int FontHeight { get; set; }
        public bool AdjustModuleWidthToPixelRaster { get; set; }
        public float ModuleWidth { get; set; }
        public SizeMode SizeMode { get; set; }
        public DataMatrixSettings DataMatrix { get; } = new DataMatrixSettings();
        public RectangleF BoundingRectangleF { get; set; }

        public Rectangle BoundingRectangle
        {
            get { return Rectangle.Ceiling(BoundingRectangleF); }
            set { BoundingRectangleF = value; }
        }

        /// <summary>No key is valid for this stand-in: it stays unlicensed and marks its images.</summary>
        public void License(string licensee, LicenseType type, int licenses, string key, TBarCodeProduct product)
        {
        }

        /// <summary>Module columns of a 2D symbol; -1 for a 1D type.</summary>
        public int CalculateXColumnsOf2DBarcode() => Is2D ? Encode().Width : -1;

        /// <summary>Module rows of a 2D symbol (PDF417 rows are 4 modules high); -1 for a 1D type.</summary>
        public int CalculateXRowsOf2DBarcode() => Is2D ? Encode().Height : -1;

        /// <summary>Modules across the symbol.</summary>
        public int CalculateNumberOfModules() => Encode().Width;

        /// <summary>
        /// Writes the symbol to the file, in the format its extension names, at the size of the
        /// bounding rectangle. The module is ModuleWidth at Dpi (SizeMode.CustomModuleWidth), or the
        /// largest that fits the rectangle (FitToBoundingRectangle, or a ModuleWidth of 0); whole
        /// pixels when AdjustModuleWidthToPixelRaster is set. 1D bars fill the height above the text.
        /// </summary>
        public void Draw(string fileName, ImageType imageType)
        {
            var imageFormat = ImageFormatOf(fileName);
            var matrix = Encode();
            var box = BoundingRectangleF;
            int width = (int)Math.Ceiling(box.Width), height = (int)Math.Ceiling(box.Height);
            if (width <= 0 || height <= 0)
                throw Error(ErrDraw, "The bounding rectangle is empty", 0);

            var is2D = Is2D;
            var module = SizeMode == SizeMode.CustomModuleWidth && ModuleWidth > 0
                ? ModuleWidth * Dpi / 25.4f
                : Math.Min(box.Width / matrix.Width, is2D ? box.Height / matrix.Height : float.MaxValue);
            if (AdjustModuleWidthToPixelRaster)
                module = Math.Max(1, (float)Math.Floor(module));
            var textHeight = IsTextVisible && !is2D ? FontHeight * Dpi / 25.4f : 0;
            var moduleHeight = is2D ? module : height - textHeight;

            using (var bitmap = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                bitmap.SetResolution(Dpi, Dpi);
                graphics.Clear(Color.White);
                for (var y = 0; y < matrix.Height; y++)
                    for (var x = 0; x < matrix.Width; x++)
                        if (matrix[x, y])
                            graphics.FillRectangle(Brushes.Black, x * module, y * moduleHeight, module, moduleHeight);

                var centred = new StringFormat { Alignment = StringAlignment.Center };
                if (textHeight > 0)
                    using (var font = new Font(FontFamily.GenericSansSerif, textHeight, GraphicsUnit.Pixel))
                        graphics.DrawString(Data, font, Brushes.Black, new RectangleF(0, height - textHeight, matrix.Width * module, textHeight), centred);

                // Translucent, so dark modules stay dark and light ones light under the mark.
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6, height / 8f), GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(Color.FromArgb(96, Color.Red)))
                    graphics.DrawString("DEMO", font, brush, 0, 0);

                bitmap.Save(fileName, imageFormat);
            }
        }

        private bool Is2D
        {
            get
            {
                var format = Symbology().Format;
                return format == BarcodeFormat.PDF_417 || format == BarcodeFormat.QR_CODE ||
                       format == BarcodeFormat.DATA_MATRIX || format == BarcodeFormat.AZTEC;
            }
        }

        /// <summary>ZXing format, the characters the data may hold (null: any) and the lengths it may have (null: any).</summary>
        private (BarcodeFormat Format, Func<char, bool> Allowed, Func<int, bool> Length) Symbology()
        {
            Func<char, bool> digits = c => Digits.IndexOf(c) >= 0, ascii = c => c < 128, printable = c => c >= 32 && c < 128;
            switch (BarcodeType)
            {
                case BarcodeType.Code128: return (BarcodeFormat.CODE_128, ascii, null);
                case BarcodeType.Code128SubsetA: return (BarcodeFormat.CODE_128, c => c < 96, null);
                case BarcodeType.Code128SubsetB: return (BarcodeFormat.CODE_128, printable, null);
                case BarcodeType.Code128SubsetC: return (BarcodeFormat.CODE_128, digits, n => n % 2 == 0);
                case BarcodeType.EanUcc128:
                case BarcodeType.GS1_128: return (BarcodeFormat.CODE_128, printable, null);
                case BarcodeType.Code39: return (BarcodeFormat.CODE_39, c => Code39Set.IndexOf(c) >= 0, null);
                case BarcodeType.Code93: return (BarcodeFormat.CODE_93, c => Code39Set.IndexOf(c) >= 0, null);
                case BarcodeType.Ean8: return (BarcodeFormat.EAN_8, digits, n => n == 7 || n == 8);
                case BarcodeType.Ean13: return (BarcodeFormat.EAN_13, digits, n => n == 12 || n == 13);
                case BarcodeType.UpcA: return (BarcodeFormat.UPC_A, digits, n => n == 11 || n == 12);
                case BarcodeType.UpcE: return (BarcodeFormat.UPC_E, digits, n => n == 7 || n == 8);
                case BarcodeType.Code2Of5Interleaved: return (BarcodeFormat.ITF, digits, n => n % 2 == 0);
                case BarcodeType.ITF14: return (BarcodeFormat.ITF, digits, n => n == 14);
                case BarcodeType.Codabar2: return (BarcodeFormat.CODABAR, c => "0123456789-$:/.+ABCD".IndexOf(c) >= 0, null);
                case BarcodeType.Msi: return (BarcodeFormat.MSI, digits, null);
                case BarcodeType.Plessey: return (BarcodeFormat.PLESSEY, c => "0123456789ABCDEF".IndexOf(c) >= 0, null);
                case BarcodeType.Pdf417: return (BarcodeFormat.PDF_417, null, null);
                case BarcodeType.QRCode: return (BarcodeFormat.QR_CODE, null, null);
                case BarcodeType.Aztec: return (BarcodeFormat.AZTEC, null, null);
                case BarcodeType.DataMatrix: return (BarcodeFormat.DATA_MATRIX, c => c < 256, null);
                default: throw Error(ErrInvalidParameter, "Barcode type " + (int)BarcodeType + " is not supported", 0);
            }
        }

        private BitMatrix Encode()
        {
            var symbology = Symbology();
            var data = Data ?? "";
            var position = symbology.Allowed == null ? -1 : data.ToList().FindIndex(c => !symbology.Allowed(c));
            if (position >= 0)
                throw Error(ErrInvalidData, string.Format("Invalid character '{0}' at position {1}", data[position], position), position);
            if (data.Length == 0 || (symbology.Length != null && !symbology.Length(data.Length)))
                throw Error(ErrBadLen, string.Format("{0} characters do not fit {1}", data.Length, BarcodeType), 0);

            var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } };
            if (BarcodeType >= BarcodeType.Code128SubsetA && BarcodeType <= BarcodeType.Code128SubsetC)
                hints[EncodeHintType.FORCE_CODE_SET] = BarcodeType.ToString().Substring(BarcodeType.ToString().Length - 1);
            if (BarcodeType == BarcodeType.EanUcc128 || BarcodeType == BarcodeType.GS1_128)
                hints[EncodeHintType.GS1_FORMAT] = true;
            if (symbology.Allowed == null)
                hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
            if (BarcodeType == BarcodeType.DataMatrix && DataMatrix.Size == DataMatrixSize.Default)
                hints[EncodeHintType.DATA_MATRIX_SHAPE] = DataMatrix.IsRectangular ? SymbolShapeHint.FORCE_NONE : SymbolShapeHint.FORCE_SQUARE;
            else if (BarcodeType == BarcodeType.DataMatrix)
            {
                var rowsByColumns = Regex.Match(DataMatrix.Size.ToString(), @"(\d+)x(\d+)");
                var size = new Dimension(int.Parse(rowsByColumns.Groups[2].Value), int.Parse(rowsByColumns.Groups[1].Value));
                hints[EncodeHintType.MIN_SIZE] = size;
                hints[EncodeHintType.MAX_SIZE] = size;
            }

            try
            {
                return new MultiFormatWriter().encode(data, symbology.Format, 0, 0, hints);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is WriterException)
            {
                // 2D symbols take any character, so what they refuse is too much data for the size.
                throw Is2D ? Error(ErrBadLen, ex.Message, 0) : Error(ErrInvalidData, ex.Message, 0);
            }
        }

        private static ImageFormat ImageFormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".png": return ImageFormat.Png;
                case ".bmp": return ImageFormat.Bmp;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".gif": return ImageFormat.Gif;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                default: throw Error(ErrNotSupported, "Image format not supported: " + fileName, 0);
            }
        }

        private static BarcodeException Error(uint errorCode, string message, int position) =>
            new BarcodeException(errorCode, message, position);
    }
}
