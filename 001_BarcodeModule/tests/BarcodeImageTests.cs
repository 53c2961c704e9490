using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using static BarcodeModule.BarcodeImage;

namespace BarcodeModule.Tests
{
    public class BarcodeImageTests : IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "barcode-tests-" + Guid.NewGuid())).FullName;
        private readonly List<string> _log = new List<string>();
        private readonly BarcodeImage _image = new BarcodeImage(300);

        public BarcodeImageTests()
        {
            _image.LogDataListener += _log.Add;
        }

        public void Dispose() => Directory.Delete(_folder, true);

        private string File(string name) => Path.Combine(_folder, name);

        [Fact]
        public void InitSetsUpTheSdkOnceAndLogsWhereFrom()
        {
            Assert.True(_image.Init());
            Assert.False(_image.Init());
            Assert.Contains("returning True,  Init,  BarcodeModule.BarcodeImage", _log);
            Assert.Contains("_barcode was already initialized,  Init,  BarcodeModule.BarcodeImage", _log);
        }

        [Fact]
        public void CallsBeforeInitDoNothing()
        {
            Assert.Equal(0, _image.GetNumModules("12345678", BarcodeStyle.Code128));
            Assert.False(_image.CreateBarcode("12345678", File("a.png"), 400, 100, BarcodeStyle.Code128));
            Assert.False(System.IO.File.Exists(File("a.png")));
            Assert.Contains(_log, line => line.StartsWith("Error. Need to call Init() first"));
        }

        [Fact]
        public void GetNumModulesCountsModulesOf1DAndColumnsOf2D()
        {
            _image.Init();
            Assert.Equal(79, _image.GetNumModules("12345678", BarcodeStyle.Code128));
            Assert.Equal(21, _image.GetNumModules("HELLO", BarcodeStyle.QRCode));
        }

        [Fact]
        public void GetNumModulesReportsErrorsAndClearsThemOnTheNextCall()
        {
            _image.Init();
            Assert.True(_image.GetNumModules("12345", BarcodeStyle.Ean13) < 1);
            Assert.Equal((uint)BarcodeError.eErr_Bad_Len, _image.ErrorCode);
            Assert.Equal(0, _image.GetNumModules("x", BarcodeStyle.Maxicode));
            Assert.Equal((uint)BarcodeError.eErr_Invalid_Parameter, _image.ErrorCode);
            Assert.NotEmpty(_image.ErrorString);
            Assert.Equal(21, _image.GetNumModules("HELLO", BarcodeStyle.QRCode));
            Assert.Equal(0u, _image.ErrorCode);
            Assert.Equal("", _image.ErrorString);
        }

        [Fact]
        public void GetNumModulesAtAFixedDataMatrixSize()
        {
            _image.Init();
            Assert.Equal(16, _image.GetNumModules("12345", BarcodeStyle.DataMatrix, 4, DataMatrixCustomSize.Square16x16));
            Assert.Equal(32, _image.GetNumModules("12345", BarcodeStyle.DataMatrix, 4, DataMatrixCustomSize.Rectangle8x32));
            // Too much data for the size
            Assert.Equal(0, _image.GetNumModules(new string('A', 40), BarcodeStyle.DataMatrix, 4, DataMatrixCustomSize.Square10x10));
            Assert.Equal((uint)BarcodeError.eErr_Bad_Len, _image.ErrorCode);
        }

        [Fact]
        public void CalculateDataMatrixSizeGivesPixelsOfAFixedSize()
        {
            _image.Init();
            _image.CalculateDataMatrixSize(DataMatrixCustomSize.Square18x18, out var width, out var height, 4);
            Assert.InRange(width, 72f, 72.5f);
            Assert.Equal(width, height);
            _image.CalculateDataMatrixSize(DataMatrixCustomSize.Rectangle12x26, out width, out height, 4);
            Assert.InRange(width, 104f, 104.5f);
            Assert.InRange(height, 48f, 48.2f);
        }

        [Fact]
        public void CreateBarcodeFits1DInTheBoxInWholePixels()
        {
            _image.Init();
            Assert.True(_image.CreateBarcode("12345678", File("c128.png"), 400, 100, BarcodeStyle.Code128));
            Assert.Equal(395, _image.PixelWidth); // 79 modules of 5 px
            Assert.Equal(100, _image.PixelHeight);
            Assert.Equal(new System.Drawing.Size(395, 100), ImageReader.SizeOf(File("c128.png")));
            Assert.Equal("12345678", ImageReader.Decode(File("c128.png")));
        }

        [Fact]
        public void CreateBarcodeFits2DInTheBoxInWholePixels()
        {
            _image.Init();
            Assert.True(_image.CreateBarcode("HELLO", File("qr.bmp"), 200, 150, BarcodeStyle.QRCode));
            Assert.Equal(189, _image.PixelWidth); // 21 modules of 9 px across, of 7 px down: 7 px fit both
            Assert.Equal(147, _image.PixelHeight);
            Assert.Equal(new System.Drawing.Size(189, 147), ImageReader.SizeOf(File("qr.bmp")));
            Assert.Equal("HELLO", ImageReader.Decode(File("qr.bmp")));
        }

        [Fact]
        public void CreateBarcodeShowsTheTextUnderA1DSymbol()
        {
            _image.Init();
            _image.ShowText = true;
            _image.FontHeight = 3;
            Assert.True(_image.CreateBarcode("12345678", File("text.png"), 400, 150, BarcodeStyle.Code128));
            using (var bitmap = new System.Drawing.Bitmap(File("text.png")))
            {
                var bars = 0;
                for (var x = 0; x < bitmap.Width; x++)
                    bars += bitmap.GetPixel(x, 140).GetBrightness() < 0.5 ? 1 : 0;
                Assert.InRange(bars, 1, bitmap.Width / 4); // text pixels, not bars, near the bottom
            }
            Assert.Equal("12345678", ImageReader.Decode(File("text.png")));
        }

        [Fact]
        public void CreateBarcodeReportsTheInvalidCharacterAndItsPosition()
        {
            _image.Init();
            Assert.False(_image.CreateBarcode("12a4567", File("bad.png"), 300, 100, BarcodeStyle.Ean8));
            Assert.Equal((uint)BarcodeError.eErr_Invalid_Data, _image.ErrorCode);
            Assert.Equal(2, _image.ErrorCodeInvalidPosition);
            Assert.False(System.IO.File.Exists(File("bad.png")));
        }

        [Fact]
        public void CreateBarcodeReportsAnImageFormatOrBoxItCannotDraw()
        {
            _image.Init();
            Assert.False(_image.CreateBarcode("12345678", File("c128.xyz"), 400, 100, BarcodeStyle.Code128));
            Assert.Equal((uint)BarcodeError.eErr_Not_Supported, _image.ErrorCode);
            Assert.False(_image.CreateBarcode("12345678", File("small.png"), 50, 100, BarcodeStyle.Code128));
            Assert.Equal((uint)BarcodeError.eErr_Draw, _image.ErrorCode);
        }

        [Fact]
        public void CreateBarcodeAtAGivenModuleSize()
        {
            _image.Init();
            Assert.True(_image.CreateBarcode("12345", File("dm.png"), 100, 100, BarcodeStyle.DataMatrix, 4, DataMatrixCustomSize.Square16x16));
            Assert.Equal(65, _image.PixelWidth); // 16 modules of 4 px, rounded up from 64.2
            Assert.Equal(new System.Drawing.Size(65, 65), ImageReader.SizeOf(File("dm.png")));
            Assert.Equal("12345", ImageReader.Decode(File("dm.png")));
        }

        [Fact]
        public void CreateBarcodeAtAGivenModuleSizeDrawsA1DSymbolAtItsPixelSize()
        {
            _image.Init();
            Assert.True(_image.CreateBarcode("12345678", File("c128.png"), 400, 100, BarcodeStyle.Code128, 4, DataMatrixCustomSize.Default));
            Assert.Equal(new System.Drawing.Size(_image.PixelWidth, _image.PixelHeight), ImageReader.SizeOf(File("c128.png")));
            Assert.Equal("12345678", ImageReader.Decode(File("c128.png")));
        }
    }
}
