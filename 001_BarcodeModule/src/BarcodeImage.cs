using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using TECIT.TBarCode;

namespace BarcodeModule
{
    /// <summary>
    /// Wrapper to use TEC TBarcode SDK
    /// </summary>
    public class BarcodeImage
    {
        /// <summary>
        /// Information can be querried from TBarCode after a bar code has been Created.
        /// </summary>
        public enum BarcodeError : uint
        {
            eErr_OK = 0,                    //Error-free exit
            eErr_Invalid_Parameter = 0x80070057,    //One or more of the arguments passed to the control are invalid or out of range
            eErr_Invalid_Data = 0x8007000D,    //Invalid character in barcode data
            eErr_Bad_Len = 0x80090004,    //Too many or few characters in given data
            eErr_Bad_Len_CC = 0x80090005,    //Too many or few characters in CC data (GS1 only)
            eErr_Too_Many_Characters = 0x8007007A,    //Not all characters can be displayed (1D barcode only)
            eErr_Draw = 0x80040140,    //Error drawing to screen or to metafile 
            eErr_Empty = 0x800710D2,    //Symbol is too empty (Australia Post Customer barcode only)
            eErr_Not_Supported = 0x80070032,    //Image file format or image color not supported
            eErr_Module_NotFound = 0x8000007E,    //TAuxMod.dll cannot be found
            eErr_InvalidCodePage = 0x8007203C,    //The given codepage string is not valid
            eErr_BadFormat = 0x8007000B,    //The GS1 data does not conform to any known GS1 syntax
        }
 
        /// <summary>
        /// 2D Barcode Symbol Size
        /// </summary>
        public enum DataMatrixCustomSize
        {
            Default,
            Square10x10, Square12x12, Square14x14, Square16x16, Square18x18, Square20x20, Square22x22, Square24x24, Square26x26,
            Square32x32, Square36x36, Square40x40, Square44x44, Square48x48, Square52x52,
            Square64x64, Square72x72, Square80x80, Square88x88, Square96x96, Square104x104, Square120x120, Square132x132, Square144x144,
            Rectangle8x18, Rectangle8x32, Rectangle12x26, Rectangle12x36, Rectangle16x36, Rectangle16x48
        }

        /// <summary>
        /// Barcode types we want X to support
        /// </summary>
        public enum BarcodeStyle
        {
            None = 0,
            Code11 = 1,
            Code2Of5Standard = 2,
            Code2Of5Interleaved = 3,
            Code2Of5Iata = 4,
            Code2Of5Matrix = 5,
            Code2Of5DataLogic = 6,
            Code2Of5Industry = 7,
            Code39 = 8,
            Code39Extended = 9,
            Ean8 = 10,
            Ean8With2Addon = 11,
            Ean8With5Addon = 12,
            Ean13 = 13,
            Ean13With2Addon = 14,
            Ean13With5Addon = 15,
            EanUcc128 = 16,
            Upc12 = 17,
            Codabar2 = 18,
            Codabar18 = 19,
            Code128 = 20,
            DeutschePostLeitcode = 21,
            DeutschePostIdentcode = 22,
            Isbn13With5Addon = 23,
            Ismn = 24,
            Code93 = 25,
            Issn = 26,
            IssnWith2Addon = 27,
            Flattermarken = 28,
	        Gs1DataBar = 29,
	        Gs1DataBarLimited = 30,
	        Gs1DataBarExpanded = 31,
            TelepenAlpha = 32,
            Ucc128 = 33,
            UpcA = 34,
            UpcAWith2Addon = 35,
            UpcAWith5Addon = 36,
            UpcE = 37,
            UpcEWith2Addon = 38,
            UpcEWith5Addon = 39,
            UspsPostnet5 = 40,
            UspsPostnet6 = 41,
            UspsPostnet9 = 42,
            UspsPostnet10 = 43,
            UspsPostnet11 = 44,
            UspsPostnet12 = 45,
            Plessey = 46,
            Msi = 47,
            Sscc18 = 48,
            Fim = 49,
            Logmars = 50,
            PharmacodeOneTrack = 51,
            PharmaZentralnummer = 52,
            PharmacodeTwoTrack = 53,
            CEPNet = 54,
            Pdf417 = 55,
            Pdf417Truncated = 56,
            Maxicode = 57,
            QRCode = 58,
            Code128SubsetA = 59,
            Code128SubsetB = 60,
            Code128SubsetC = 61,
            Code93Extended = 62,
            AustralianPostCustom = 63,
            AustralianPostCustom2 = 64,
            AustralianPostCustom3 = 65,
            AustralianPostReplyPaid = 66,
            AustralianPostRouting = 67,
            AustralianPostRedirection = 68,
            Isbn13 = 69,
            RM4Scc = 70,
            DataMatrix = 71,
            Ean14 = 72,
            VIN = 73,
            CodablockF = 74,
            Nve18 = 75,
            JapanesePostal = 76,
            KoreanPostalAuthority = 77,
	        Gs1DataBarTruncated = 78,
	        Gs1DataBarStacked = 79,
	        Gs1DataBarStackedOmnidirectional = 80,
	        Gs1DataBarExpandedStacked = 81,
            Planet12 = 82,
            Planet14 = 83,
            MicroPdf417 = 84,
            UspsIntelligentMail = 85,
            PlesseyBidirectional = 86,
            Telepen = 87,
            GS1_128 = 88,
            ITF14 = 89,
            KIX = 90,
            BC412 = 91,
            Aztec = 92,
            DAFT = 93,
            ItalianPostal2Of5 = 94,
            ItalianPostal3Of9 = 95,
            DPD = 96,
            MicroQRCode = 97,
            HIBCLic128 = 98,
            HIBCLic3OF9 = 99,
            HIBCPas128 = 100,
            HIBCPas3OF9 = 101,
            HIBCLicDataMatrix = 102,
            HIBCPasDataMatrix = 103,
            HIBCLicQRCode = 104,
            HIBCPasQRCode = 105,
            HIBCLicPDF417 = 106,
            HIBCPasPDF417 = 107,
            HIBCLicMPDF417 = 108,
            HIBCPasMPDF417 = 109,
            HIBCLicCODABLOCK_F = 110,
            HIBCPasCODABLOCK_F = 111,
	        QRCode2005 = 112,
        }

        #region Variables

        // Logging
        public event LoggingHandler LogDataListener;
        
        // BarCode SDK wrapper
        private TECIT.TBarCode.Barcode _barcode;
        
        // showing text with barcode
        private bool _fShowText;
        /// <summary>
        /// The value is passed to the SDK's FontHeight as is, and the text only shows when ShowText
        /// is true.
        /// </summary>
        private int _fontHeight;        // Physical size in Cm
        
        // Error for last barcode created
        private uint _errorCode;
        private int _errorCodeInvalidPosition;
        private String _errorString;

        // size of barcode in pixels
        private int _nPixelWidth;
        private int _nPixelHeight;
        
        #endregion

		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dpi">Resolution in DPI</param>
        public BarcodeImage(int dpi)
        {
            DPI = dpi;
            _barcode = null;
            _fShowText = false;
            _fontHeight = 3;
            LogDataListener = null;

            _errorCode = 0;
            _errorCodeInvalidPosition = 0;
            _errorString = "";

            _nPixelHeight = 0;
            _nPixelWidth = 0;
        }

        /// <summary>
        /// Init this class
        /// </summary>
        /// <returns>true if successful</returns>
        public bool Init()
        {
            var bResult = true;

            if (_barcode == null)
            {
                // Create barcode
                try
                {
                    LogData("Calling to init Barcode SDK");
                    _barcode = new Barcode();

                    // use this class for x86 or x64 (64-bit not tested)
                    if (IntPtr.Size == 4)
                    {
                        // The licence is chosen by process bitness: IntPtr.Size is 4 in a 32-bit
                        // process and 8 in a 64-bit one.
                        _barcode.License("Your Licensee Name", LicenseType.Developer, 1, "Your x86 Bit Key", TBarCodeProduct.TBarCode10_X);
                    }
                    else if (IntPtr.Size == 8)
                    {
                        // under 64bit
                        _barcode.License("Your Licensee Name", LicenseType.Developer, 1, "Your x64 Bit Key", TBarCodeProduct.TBarCode12_X_64);
                    }
                    else
                    {
                        LogData("unknown platform");
                    }
                }
                catch (Exception ex)
                {
                    bResult = false;
                    LogData(ex.Message);
                }
            }
            else
            {
                // already initalized
                LogData("_barcode was already initialized");
                // A second call returns false, even though the SDK object from the first call is
                // still usable.
                bResult = false;
            }

            LogData(string.Format("returning {0}", bResult));
            return bResult;
        }

        /// <summary>
        /// Get the number of modules needed for the barcode data.
        /// </summary>
        /// <param name="sBarcodeData">data to generate barcode for</param>
        /// <param name="style">barcode style</param>
        /// <returns>number of modules for each dimension. If Qr is nModules x nModules</returns>
        public int GetNumModules(string sBarcodeData, BarcodeStyle style)
        {
            var nModules = 0;
            // Errors are cleared first, so ErrorCode refers only to this call.
            ClearError();

            if (_barcode != null)
            {
                LogData(string.Format("Get number of modules for:  {0}", sBarcodeData));

                try
                {
                    // Initial configuration
                    _barcode.BarcodeType = (BarcodeType)style;
                    _barcode.Data = sBarcodeData;
                    _barcode.Dpi = DPI;
                    _barcode.IsTextVisible = _fShowText;

                    // Get Number of Modules (columns if 2D)
                    nModules = _barcode.CalculateXColumnsOf2DBarcode();

                    if (nModules == -1)
                    {
                        // try module calculation for 1D barcodes
                        nModules = _barcode.CalculateNumberOfModules();
                    }
                }
                catch (BarcodeException ex)
                {
                    _errorCode = (uint) ex.ErrorCode;
                    _errorString = ex.DetailedMessage;

                    LogData(ex.DetailedMessage);
                }
            }
            else
            {
                LogData("Error. Need to call Init() first");
            }

            LogData(string.Format("returning {0}", nModules));
            return nModules;
        }

        /// <summary>
        /// Get the number of modules needed for the barcode data with given parameters
        /// </summary>
        /// <param name="sBarcodeData"></param>
        /// <param name="style"></param>
        /// <param name="modulePixels"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        public int GetNumModules(string sBarcodeData, BarcodeStyle style, int modulePixels, DataMatrixCustomSize customSize)
        {
            var numModules = 0;
            ClearError();

            if (_barcode != null)
            {
                LogData(string.Format("Get number of modules for:  {0}", sBarcodeData));

                try
                {
                    // Initial configuration
                    _barcode.BarcodeType = (BarcodeType)style;
                    // The cast relies on DataMatrixCustomSize listing sizes in the SDK's
                    // DataMatrixSize order, with Default first.
                    _barcode.DataMatrix.Size = (DataMatrixSize)customSize;

                    // Set Barcode properties
                    _barcode.Data = sBarcodeData;
                    _barcode.Dpi = DPI;
                    _barcode.IsTextVisible = _fShowText;

                    // The module width is in millimetres: pixels / dpi is inches, times 25.4. For
                    // example, 4 px at 300 dpi gives 0.33867 mm, and the 0.001 is added so
                    // rounding down does not drop a pixel.
                    _barcode.ModuleWidth = (float)(modulePixels * 25.4 / DPI + 0.001);
                    _barcode.SizeMode = SizeMode.CustomModuleWidth;

                    // Calculate size
                    numModules = _barcode.CalculateXColumnsOf2DBarcode();
                }
                catch (BarcodeException ex)
                {
                    _errorCode = (uint) ex.ErrorCode;
                    _errorString = ex.DetailedMessage;

                    LogData(ex.DetailedMessage);
                }
            }
            else
            {
                LogData("Error. Need to call Init() first");
            }

            LogData(string.Format("returning {0}", numModules));
            return numModules;
        }

        /// <summary>
        /// Get the physical pixel size of a DataMatrix code for the given module size and containing data
        /// </summary>
        /// <param name="size"></param>
        /// <param name="totalWidth"> Pixel width</param>
        /// <param name="totalHeight">Pixel height</param>
        /// <param name="modulePixels">Number of pixels making up one "dot" of the barcode</param>
        public void CalculateDataMatrixSize(DataMatrixCustomSize size, out float totalWidth, out float totalHeight, int modulePixels)
        {
            totalWidth = totalHeight = 0;
            
            _barcode.BarcodeType = TECIT.TBarCode.BarcodeType.DataMatrix;
            _barcode.DataMatrix.Size = (DataMatrixSize)size;
            // A single space is used as data so the SDK can compute the dimensions of the chosen
            // fixed symbol size. The method uses _barcode without checking for null, so Init()
            // must come first.
            _barcode.Data = " ";

            // Calculate Module Width to work with Pixelraster, only needs 2 decimal places
            // dotSize = pixels * 1 inch/ resolution dpi) * 25.4 (mm/inch) to get mm
            _barcode.ModuleWidth = (float)(modulePixels * 25.4 / DPI + 0.001);

            _barcode.SizeMode = SizeMode.CustomModuleWidth;

            // This converts back from millimetres to pixels: 300 / 25.4 * 0.33967 * 18 columns
            // gives about 72.2 px. Because of the 0.001 added earlier, the result is slightly
            // above modulePixels * modules.
            totalWidth = (float)(DPI / 25.4 * _barcode.ModuleWidth * _barcode.CalculateXColumnsOf2DBarcode());
            totalHeight = (float)(DPI / 25.4 * _barcode.ModuleWidth * _barcode.CalculateXRowsOf2DBarcode());
        }

        /// <summary>
        /// Create a barcode at the best resolution that will fit in the given area
        ///   NOTE: for linear barcodes, the height is forced at the given height regardless
        ///   of the space required.
        /// </summary>
        /// <param name="sBarcodeData">Data to generate a barcode for</param>
        /// <param name="sOutputName">Output file location</param>
        /// <param name="maxPixWidth">Maximum width allowed (at 300 dpi)</param>
        /// <param name="maxPixHeight">Maximum height allowed (at 300 dpi)</param>
        /// <param name="myBarcodeStyle">Type of barcode required</param>
        /// <returns></returns>
        public bool CreateBarcode(string sBarcodeData, string sOutputName, int maxPixWidth, int maxPixHeight, BarcodeStyle myBarcodeStyle)
        {
            bool bResult = false;

            if (_barcode == null)
            {
                LogData("Error. Need to call Init() first");
                return false;
            }

            try
            {
                ClearError();

                _nPixelWidth = 0;
                _nPixelHeight = maxPixHeight;

                // Set Barcode properties
                _barcode.BarcodeType = (BarcodeType)myBarcodeStyle;
                _barcode.Data = sBarcodeData;
                _barcode.Dpi = DPI;
                _barcode.IsTextVisible = _fShowText;
                _barcode.FontHeight = _fontHeight;
                _barcode.AdjustModuleWidthToPixelRaster = true;
            
                // If col & rows is greater than 0 then it's a 2-d matrix
                var nColumnModules = _barcode.CalculateXColumnsOf2DBarcode();
                // This test is true only for 2D codes; 1D codes return -1 here.
                var bIs2D = (nColumnModules > 0);

                if (bIs2D)
                {
                    // Allow even rectangles for Data Matrix if not a square
                    _barcode.DataMatrix.IsRectangular = (maxPixWidth != maxPixHeight);

                    // Try best fit in width
                    var nFactor = maxPixWidth / nColumnModules;
                    _nPixelWidth = nFactor * nColumnModules;

                    // Rows are read after IsRectangular is set, since that setting can change the
                    // symbol shape.
                    var nRowModules = _barcode.CalculateXRowsOf2DBarcode();

                    // Try best fit in height
                    var nFactorHeight = maxPixHeight / nRowModules;
                    _nPixelHeight = nFactorHeight * nRowModules;

                    // if row modules is greater than column (the height is filled before width).. 
                    // TIP: test example: Data Regon 18 "20935651000001", and factor is (6) (80 pixels)
                    // Sizemode can be unstable which means that anytime a paramter is changed in the barcode
                    // it could run over after re-evaluation. So ModuleWidth is more consistent

                    // Fit to the bounding rectangle if Factor comes from height
                    _barcode.SizeMode = nFactorHeight < nFactor? SizeMode.FitToBoundingRectangle : SizeMode.CustomModuleWidth;

                    LogData(string.Format("2D: Create {0} x {1} pixel [{2}] barcode for:  {3}", _nPixelWidth, _nPixelHeight,
                                 myBarcodeStyle, sBarcodeData));
                    LogData(string.Format("ColumnModules={0}, Row Modules={1}, Factor={2}, FactorHeight={3}, SizeMode={4}",
                                          nColumnModules, nRowModules, nFactor, nFactorHeight, _barcode.SizeMode));
                }
                else
                {
                    // its a 1d barcode
                    // Get number of modules
                    // eg. Data that would output 136 modules at dpi * nFactor.
                    nColumnModules = _barcode.CalculateNumberOfModules();
                    // Same whole-pixel fit for 1D. For example, 400 px / 136 modules gives factor
                    // 2, and the width becomes 272 px. The height stays at maxPixHeight.
                    var nFactor = maxPixWidth / nColumnModules;
                    _nPixelWidth = nFactor * nColumnModules;

                    // force 1d barcodes to use the max given height and a positive barcode factor
                    // so that the outputted barcode image is the same size as the maxPixels width & height
                    _barcode.SizeMode = SizeMode.CustomModuleWidth;

                    LogData(string.Format("1D: Create {0} x {1} pixel [{2}] barcode for:  {3}", _nPixelWidth, _nPixelHeight,
                                 myBarcodeStyle, sBarcodeData));
                    LogData(string.Format("Modules={0}, Factor={1}", nColumnModules, nFactor));
                }

                // Set max size
                var r = new Rectangle(0, 0, _nPixelWidth , _nPixelHeight);
                _barcode.BoundingRectangle = r;

                // Save
                _barcode.Draw(sOutputName, ImageType.Auto);
                bResult = true;
            }
            catch (BarcodeException ex)
            {
                _errorCode = (uint) ex.ErrorCode;
                // InvalidDataPosition is recorded so the caller can find the offending character
                // through ErrorCodeInvalidPosition.
                _errorCodeInvalidPosition = ex.InvalidDataPosition;
                _errorString = ex.DetailedMessage;
                LogData(ex.DetailedMessage);
            }

            LogData(string.Format("returning {0}", bResult));
            return bResult;
        }

        /// <summary>
        /// Create a barcode at the best resolution that will fit in the given area
        ///   NOTE: for linear barcodes, the height is forced at the given height regardless
        ///   of the space required.
        /// </summary>
        /// <param name="sBarcodeData">Data to generate a barcode for</param>
        /// <param name="sOutputName">Output file location</param>
        /// <param name="maxPixWidth">Maximum width allowed (at 300 dpi)</param>
        /// <param name="maxPixHeight">Maximum height allowed (at 300 dpi)</param>
        /// <param name="myBarcodeStyle">Type of barcode required</param>
        /// <param name="modulePixels"></param>
        /// <param name="customSize"></param>
        /// <returns></returns>
        public bool CreateBarcode(string sBarcodeData, string sOutputName, int maxPixWidth, int maxPixHeight,
                                  BarcodeStyle myBarcodeStyle, int modulePixels, DataMatrixCustomSize customSize)
        {
            bool bResult = false;

            if (_barcode == null)
            {
                LogData("Error. Need to call Init() first");
                return false;
            }

            try
            {
                ClearError();

                _nPixelWidth = 0;
                _nPixelHeight = maxPixHeight;

                // Set Barcode properties
                _barcode.BarcodeType = (BarcodeType)myBarcodeStyle;
                _barcode.Data = sBarcodeData;
                _barcode.Dpi = DPI;
                _barcode.IsTextVisible = _fShowText;
                _barcode.FontHeight = _fontHeight;
                _barcode.AdjustModuleWidthToPixelRaster = true;
            
                // Might not be necessary but set the custom anyways
                _barcode.DataMatrix.Size = (DataMatrixSize)customSize;

                // If col & rows is greater than 0 then it's a 2-d matrix
                var nColumnModules = _barcode.CalculateXColumnsOf2DBarcode();
                var bIs2D = (nColumnModules > 0);

                float width = 0, height = 0;

                if (bIs2D)
                {
                    int nRowModules;

                    // Allow even rectangles for Data Matrix if not a square
                    _barcode.DataMatrix.IsRectangular = (maxPixWidth != maxPixHeight);

                    // Configure module size
                    _barcode.ModuleWidth = (float)(modulePixels * 25.4 / DPI + 0.001);
                    _barcode.SizeMode = SizeMode.CustomModuleWidth;

                    // After changing module width, recover columns and rows
                    nColumnModules = _barcode.CalculateXColumnsOf2DBarcode();

                    // Get Factor (how many pixels based on dpi an output file has)
                    var nFactor = maxPixWidth / nColumnModules;
                    _nPixelWidth = nFactor * nColumnModules;

                    // Now calculate rows
                    nRowModules = _barcode.CalculateXRowsOf2DBarcode();
                    var nFactorHeight = maxPixHeight / nRowModules;
                    _nPixelHeight = nFactorHeight * nRowModules;

                    // get pixels again now because module width changed
                    nColumnModules = _barcode.CalculateXColumnsOf2DBarcode();
                    nRowModules = _barcode.CalculateXRowsOf2DBarcode();

                    // calculate size depending on number of modules required.
                    width = (float)(DPI / 25.4 * _barcode.ModuleWidth * _barcode.CalculateXColumnsOf2DBarcode());
                    height = (float)(DPI / 25.4 * _barcode.ModuleWidth * _barcode.CalculateXRowsOf2DBarcode());

                    // size in pixels
                    _nPixelHeight = (int)Math.Ceiling(height);
                    _nPixelWidth = (int)Math.Ceiling(width);
                    
                    LogData(string.Format("2D: Create {0} x {1} pixel [{2}] barcode for:  {3}", _nPixelWidth, _nPixelHeight,
                                 myBarcodeStyle, sBarcodeData));
                    LogData(string.Format("ColumnModules={0}, Row Modules={1}, Factor={2}, FactorHeight={3}, SizeMode={4}",
                                          nColumnModules, nRowModules, nFactor, nFactorHeight, _barcode.SizeMode));
                }
                else
                {
                    // its a 1d barcode
                    // Get number of modules
                    // eg. Data that would output 136 modules at dpi * nFactor.
                    nColumnModules = _barcode.CalculateNumberOfModules();
                    var nFactor = maxPixWidth / nColumnModules;
                    _nPixelWidth = nFactor * nColumnModules;
                    width = _nPixelWidth;
                    height = _nPixelHeight;

                    // force 1d barcodes to use the max given height and a positive barcode factor
                    // so that the outputted barcode image is the same size as the maxPixels width & height
                    _barcode.SizeMode = SizeMode.CustomModuleWidth;

                    LogData(string.Format("1D: Create {0} x {1} pixel [{2}] barcode for:  {3}", _nPixelWidth, _nPixelHeight,
                                 myBarcodeStyle, sBarcodeData));
                    LogData(string.Format("Modules={0}, Factor={1}", nColumnModules, nFactor));
                }

                // Set max size
                var r = new RectangleF(0, 0, width, height);
                _barcode.BoundingRectangleF = r;

                // Save
                _barcode.Draw(sOutputName, ImageType.Auto);
                bResult = true;
            }
            catch (BarcodeException ex)
            {
                _errorCode = (uint) ex.ErrorCode;
                _errorCodeInvalidPosition = ex.InvalidDataPosition;
                _errorString = ex.DetailedMessage;

                LogData(ex.DetailedMessage);
            }

            LogData(string.Format("returning {0}", bResult));
            return bResult;
        }

        public bool ShowText
        {
            get { return _fShowText; }
            set { _fShowText = value; }
        }

        public int FontHeight
        {
            get { return _fontHeight; }
            set { _fontHeight = value; }
        }

        public uint ErrorCode
        {
            get { return _errorCode; }
        }

        public String ErrorString
        {
            get { return _errorString; }
        }

        public int ErrorCodeInvalidPosition
        {
            get { return _errorCodeInvalidPosition; }
        }

        public int DPI { get; set; }

        public int PixelWidth
        {
            get { return _nPixelWidth; }
        }

        public int PixelHeight
        {
            get { return _nPixelHeight; }
        }

        /// <summary>
        /// Helper logging function
        /// </summary>
        /// <param name="sLogData"></param>
        private void LogData(String sLogData)
        {
            try
            {
                if (LogDataListener != null)
                {
                    var stackTrace = new StackTrace();
                    var stackFrame = stackTrace.GetFrame(1);

                    var methodBase = stackFrame.GetMethod();
                    var sMethod = methodBase.Name;

                    LogDataListener(sLogData + @",  " + sMethod + @",  " + ToString());
                }
            }
            catch
            {
                //  Don't throw any exceptions back to the Client. Just return a result.
            }
        }

        /// <summary>
        /// Clear the last error values
        /// </summary>
        private void ClearError()
        {
            _errorCode = 0;
            _errorCodeInvalidPosition = 0;
            _errorString = "";
        }
    }
}
