/*
 * A wrapper class which wraps all data & functions needed to manage the
 * serial barcode scanners (e.g. Cognex DataMan) supported in QuaroTro
 * 
 * The Barcode Scanners are identified by the 'Scanner Name' found in the displayed COM port.
 * This is maintained in a "Scanner.txt" File and read upon Init().
 * The file is stored in a Contoso directory in the public Application data under the QuaroTro dir.
 * Upon startup if this file doesn't exist it will be created. If it can't be created an exception will be logged.
 * 
 * Port chosen to use will be the first one whose name contains "Barcode", "DataMan" or the Scanner Name.
 * 
 * After Init(), can StartScanner() to begin scanning. StartScanner() reads Scanner.txt again
 * and opens the found COM port.
 * 
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Reflection;

namespace BarcodeModule
{
    /// <summary>
    /// Delegates - registered with the events from the Plugin when we want to capture the data.
    /// </summary>
    public delegate void DataReceivedHandler(string sData);
    public delegate void LoggingHandler(string sData);
    
    /// <summary>
    /// Enables the client application to start and stop the scanning process,
    /// and also see when data is received.
    /// </summary>
    public class BarcodeScanner
    {
        #region Events

        //  Notification to the user that data has been received.
        public event DataReceivedHandler DataReceivedListener;

        //  Allow logging back to the user
        public event LoggingHandler LogDataListener;

        #endregion
        
        #region Variables

        //  Current port
        private string _portName;

        //  The next four are the fixed serial settings of the scanner.
        private readonly int _baudRate;
        private readonly int _dataBits;
        private readonly Parity _parity;
        private readonly StopBits _stopBits;
        private SerialPort _comPort;

        // Variable if the scanner is running or not
        private bool _fRunning;

        // What has arrived of a scan whose trailing CR or LF has not arrived yet
        private string _scanPart = "";
        
        #endregion

        /// <summary>
        /// Constructor: Assign values where applicable as that don't change.
        /// </summary>
        public BarcodeScanner()
        {
            // "none" is what ComPortToUse reports until a matching port has been found.
            _portName = "none";
            _baudRate = 9600;
            _dataBits = 8;
            _parity = Parity.None;
            _stopBits = StopBits.One;
            _fRunning = false;
        }

        /// <summary>
        /// Get a list of available Com Ports
        /// </summary>
        public String[] ComPortsAvailable { get { return SerialPort.GetPortNames(); } }

        /// <summary>
        /// Get name of Com Port that is used. "none" if still not found.
        /// </summary>
        public String ComPortToUse { get { return _portName; } }

        /// <summary>
        /// is the scanner running?
        /// </summary>
        public bool Running { get { return _fRunning; } }

        /// <summary>
        /// Get registered with the Com Port data received
        /// </summary>
        public void Init()
        {
            // Each call to Init() creates a new SerialPort and attaches the handler to it. A port
            // opened earlier is closed first, so it does not stay locked.
            if (_comPort != null)
            {
                _comPort.Close();
                _fRunning = false;
            }
            _comPort = new SerialPort();

            //  This next line is the 'hook' we need to get data out of the scanner.
            _comPort.DataReceived += ComPortDataReceived;

            GetScannerComPort();
        }

        /// <summary>
        /// Get string from barcode scan, and return via handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ComPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // DataReceived fires on a thread-pool thread, so DataReceivedListener is called on
                // that thread, not the caller's. ReadExisting can return only part of a scan when
                // the data arrives in several chunks, so the parts are kept until the CR or LF that
                // ends the scan has arrived.
                _scanPart += _comPort.ReadExisting();
                if (_scanPart.TrimEnd(new char[] {}).Length == _scanPart.Length) return;
                var str = _scanPart;
                _scanPart = "";

                // With no listener attached, the data is still read, so the buffer is cleared and
                // the scan is dropped.
                if (DataReceivedListener != null)
                {
                    // TrimEnd with an empty array removes trailing white space, including the CR
                    // and LF a scanner sends after the code. A CR and LF that arrive apart leave the
                    // LF alone or before the next code; it belongs to no scan.
                    str = str.TrimEnd(new char[] {}).TrimStart('\r', '\n');
                    if (str.Length > 0) DataReceivedListener(str);
                }
            }
            catch (Exception ex)
            {
                LogData(ex.Message);
            }
        }

        /// <summary>
        /// Start Barcode Scanner
        /// </summary>
        /// <returns></returns>
        public bool StartScanner()
        {
            LogData("Starting Scanner...");
            // _fRunning is cleared first, so a failed open leaves the scanner reported as not
            // running.
            _fRunning = false;

            // close Port if open
            try
            {
                // Close() on a port that is not open does nothing, so this also works on the first
                // start. This line throws NullReferenceException, which the catch logs, when
                // Init() has not been called.
                _comPort.Close();
            }
            catch (Exception ex)
            {
                LogData(ex.Message);
            }
            // A part of a scan read before the port was closed is not joined to the next scan.
            _scanPart = "";

            if (OpenPort())
            {
                _fRunning = true;
            }

            LogData("returning " + _fRunning);
            return _fRunning;
        }

        /// <summary>
        /// Stop Barcode Scanner
        /// </summary>
        /// <returns>true if successful</returns>
        public bool StopScanner()
        {
            LogData("Stopping Scanner...");
            _fRunning = false;
            
            try
            {
                // Closing only when open avoids an extra close. Nothing here checks _comPort for
                // null, so a stop before Init() throws inside the try, gets logged, and returns
                // false.
                if (_comPort.IsOpen)
                {
                    _comPort.Close();
                }
            }
            catch (Exception ex)
            {
                LogData(ex.Message);
                return false;
            }

            LogData("returning true");
            return true;
        }

        /// <summary>
        /// Open Comport used by Scanner
        /// </summary>
        /// <returns>False if Problem opening Port</returns>
        private bool OpenPort()
        {
            try
            {
                // The port is looked up again before each open, so a scanner moved to another COM
                // port is found without calling Init() again.
                GetScannerComPort();

                _comPort.BaudRate = _baudRate;
                _comPort.DataBits = _dataBits;
                _comPort.StopBits = _stopBits;
                _comPort.Parity = _parity;
                // When no port was found, _portName is "none" and Open() throws; the catch then
                // returns false and the scanner stays stopped.
                _comPort.PortName = _portName;
                // DTR is raised before opening the port, so the line is asserted as soon as it is
                // open.
                _comPort.DtrEnable = true;
                _comPort.Open();
            }
            catch (Exception ex)
            {
                LogData(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Look for COM ports based on the correct scanner/ pnp manufacturer name
        /// </summary>
        private void GetScannerComPort()
        {
            // The file is read again on every call, so an edit to Scanner.txt takes effect on the
            // next Init() or StartScanner().
            var scannerName = ScannerNameFromFile();
            // This message is sent without the caller and type suffix that LogData adds.
            if (LogDataListener != null)
            {
                LogDataListener(@"Scanner Name: " + scannerName);
            }
            
            try
            {
                using (var searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_PnPEntity"))
                using (var devices = searcher.Get())
                {
                    foreach (ManagementObject device in devices)
                    {
                        try
                        {
                            // Only entries whose caption carries a "(COM" suffix are serial ports;
                            // anything else, or an entry with no Caption, is skipped. A null Caption
                            // throws inside the inner try and is skipped the same way.
                            if (!device["Caption"].ToString().Contains("(COM")) continue;
                            // When scannerName is null (the file could not be read or created),
                            // a caption that has neither "Barcode" nor "DataMan" reaches Contains(null),
                            // which throws ArgumentNullException, so that entry is skipped. When the
                            // file is empty, ReadLine returns null with the same effect.
                            if (!(device["Caption"].ToString().Contains("Barcode") || device["Caption"].ToString().Contains("DataMan") || device["Caption"].ToString().Contains(scannerName))) continue;
                        
                            // IndexOf finds the first "(COM" in the caption, so i is the offset of "("
                            // and the port name starts at i + 1. A caption ending "(COM3)" gives
                            // "COM3"; when the character at i + 5 is also a digit, as in "(COM12)",
                            // five characters are taken to give "COM12". Port numbers of three or more
                            // digits are cut to five characters.
                            var i = device["Caption"].ToString().IndexOf("(COM", StringComparison.Ordinal);
                            // A caption too short for i + 5 throws ArgumentOutOfRangeException, which
                            // the inner catch swallows so the scan moves on to the next device.
                            var s = device["Caption"].ToString().Substring(i + 5, 1);
                            if (s[0] >= '0' && s[0] <= '9')
                            {
                                _portName = device["Caption"].ToString().Substring(i + 1, 5);
                            }
                            else
                            {
                                _portName = device["Caption"].ToString().Substring(i + 1, 4);
                            }
                            // The first matching device wins. If nothing matches, _portName keeps its
                            // earlier value, which is "none" until a port has been found.
                            break;
                        }
                        catch (Exception)
                        {
                            // must keep looping
                        }
                        finally
                        {
                            device.Dispose();
                        }
                    }
                }
            }
            catch (ManagementException ex)
            {
                LogData(ex.Message);
            }
        }

        /// <summary>
        /// Gets the Scanner name from the Scanner.txt file in the apps folder data
        /// </summary>
        /// <returns>scanner name or null</returns>
        private string ScannerNameFromFile()
        {
            // The path is built under CommonApplicationData. File.Create fails when the
            // Contoso\QuaroTro folder does not exist, and then null is returned.
            var fileName = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) + @"\Contoso\QuaroTro\" + @"Scanner.txt";

            // create empty file if doesn't exist
            if (!File.Exists(fileName))
            {
                try
                {
                    // The using disposes the handle at once, leaving an empty file that ReadLine
                    // reads as null.
                    using (File.Create(fileName))
                    {
                    }
                }
                catch (Exception ex)
                {
                    LogData(@"Exception creating Scanner file" + ex.Message);
                    return null;
                }
            }

            // read file
            try
            {
                using (var sr = new StreamReader(fileName))
                {
                    // Only the first line is used as the scanner name, and its text is not
                    // trimmed.
                    var sText = sr.ReadLine();
                    return sText;
                }
            }
            catch (Exception ex)
            {
                LogData(@"Exception accessing Scanner file" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Log informational messages
        /// </summary>
        /// <param name="sLogData"></param>
        private void LogData(String sLogData)
        {
            try
            {
                if (LogDataListener != null)
                {
                    // Frame 1 is the method that called LogData, so each message is tagged with
                    // where it came from. ToString() adds the type name.
                    var stackTrace = new StackTrace();
                    var stackFrame = stackTrace.GetFrame(1);
                    var methodBase = stackFrame.GetMethod();

                    var sMethod = methodBase.Name;

                    LogDataListener(sLogData + @",  " + sMethod + @",  " + ToString());
                }
            }
            catch (Exception)
            {
                //  Don't throw any exceptions back to the Client. Just return a result.
            }
        }
    }
}
