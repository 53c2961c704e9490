/*
 * Runs the printer setup page as a list of steps that the host moves through with back and forward
 * arrows. On Load, SetupSteps builds the step list from the OS major version and a settings flag,
 * and UpdateUIForStep redraws the labels, picture and controls for whichever step CurrentStep
 * points at. Forward on an install step, or on the connection step with Network chosen, starts a
 * BackgroundWorker instead of advancing; the worker's completion handler then moves CurrentStep on
 * and redraws. The host must assign myStringHandler and myArrowEnabler before Load, since most
 * steps call them, and both arrows stay disabled while a worker runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;
using System.Collections;
using System.Threading;
using DevComponents.DotNetBar;


namespace Installer
{
    public partial class CtrlPrinter : UserControl
    {
        /// <summary>
        /// Callback the host supplies to turn its arrows on or off; in this class nArrow 0 is the
        /// back arrow and 1 the forward arrow, matching HandlerArrow.
        /// </summary>
        public delegate void ArrowEnabler(int nArrow, bool fEnable);
        /// <summary>
        /// Zero-based index into CurrentSteps of the page on screen; reset to 0 in Load and moved
        /// by HandlerArrow and the worker completion handlers.
        /// </summary>
        private int CurrentStep;
        public StringHandlerST myStringHandler;

        private Bitmap PictInstallDriverVista, PictInstallDriverXP;
        private Bitmap PictResultSuccess, PictResultFail;

        /// <summary>
        /// Printer name: empty after construction, the ProductName setting after Load, then
        /// replaced by whatever IsPrinterInstalled returns on the XP install page or during
        /// verification.
        /// </summary>
        private string sPrinter;
        /// <summary>
        /// Base name from settings passed to IsPrinterInstalled; it is set only in Load, so pages
        /// that query the printer need Load to have run first.
        /// </summary>
        private string sDriver;
        public ArrowEnabler myArrowEnabler;
        /// <summary>
        /// The list holds boxed Steps values, and their order is the page order.
        /// </summary>
        private ArrayList CurrentSteps;
        private TracerST _trace;

        /// <summary>
        /// Tooltip bodies are filled from myStringHandler once in Load and attached there to the
        /// network option and the hostname box.
        /// </summary>
        readonly SuperTooltipInfo _tooltipNetworkEthernetInfo = new SuperTooltipInfo();
        readonly SuperTooltipInfo _tooltipHostname = new SuperTooltipInfo();

        /// <summary>
        /// Values only name pages; the page order comes from SetupSteps, not from the order of this
        /// list.
        /// </summary>
        public enum Steps { InstallDriverVista, AskConnection, USBCord, InstallDriverXP, VerifyDriver }
        public CtrlPrinter()
        {
            InitializeComponent();
            CurrentStep = 0;
            CurrentSteps = new ArrayList();
            // Four pictures are read once from embedded resources and reused as panel backgrounds
            // by UpdateUIForStep.
            Assembly assembly = Assembly.GetExecutingAssembly();
            PictInstallDriverXP = new Bitmap(assembly.GetManifestResourceStream("Installer.Bitmaps.SlidePrinter.xpDriver.png"));
            PictResultSuccess = new Bitmap(assembly.GetManifestResourceStream("Installer.Bitmaps.SlidePrinter.Success.png"));
            PictResultFail = new Bitmap(assembly.GetManifestResourceStream("Installer.Bitmaps.SlidePrinter.Fail.png"));
            PictInstallDriverVista = new Bitmap(assembly.GetManifestResourceStream("Installer.Bitmaps.SlidePrinter.vistaDriver.png"));
            sPrinter = "";
            //If we're using an OEM we have to change the colors
            labelXMsg.ForeColor = Installer.Properties.Settings.Default.OEMDataPanelText;
            reflectionLabel1.ForeColor = Installer.Properties.Settings.Default.OEMDataPanelText;
            _trace = TracerST.Instance;
        }
        public void ChangeLanguage()
        {
            // Guards a call that arrives before Load has built the list, when indexing the empty
            // CurrentSteps would throw; after Load it redraws the current page so its text is
            // fetched again from myStringHandler.
            if (CurrentSteps!=null && CurrentSteps.Count > CurrentStep)
            {
                UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
            }
        }
        
        private int CheckCOMUSB(string sDriver)
        {
            return 0;
        }
        /// <summary>
        /// Returns false when the move is refused at either end, true otherwise. Forward does not
        /// always advance: on an install page, and on AskConnection with Network checked, it only
        /// starts a background job whose completion handler advances CurrentStep later.
        /// </summary>
        public bool HandlerArrow(int nArrow)
        {
            if (nArrow == 0)
            {
                //Back "<" Button
                if (CurrentStep == 0)
                {
                    return false;
                }
                else
                {
                    CurrentStep -= 1;
                    UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
                    return true;
                }
            }
            else
            {
                //Forward ">' Button
                if (CurrentStep == CurrentSteps.Count - 1)
                {
                    // Both lists built by SetupSteps end with VerifyDriver, so forward is refused
                    // there.
                    return false;
                }
                else if ((Steps)CurrentSteps[CurrentStep] == Steps.USBCord)
                {
                    CurrentStep += 1;
                    UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
                    return true;
                }
                else if ((Steps)CurrentSteps[CurrentStep] == Steps.InstallDriverVista ||
                         (Steps)CurrentSteps[CurrentStep] == Steps.InstallDriverXP)
                {
                    // CurrentStep stays put here; backgroundWorkerInstallDriver_RunWorkerCompleted
                    // increments it when the install ends.
                    StartDriverInstall();
                    return true;
                }
                else if ((Steps)CurrentSteps[CurrentStep] == Steps.AskConnection)
                {
                    if (checkBoxX_Network.Checked)
                    {
                        // If the hostname is rejected the page does not change, and true is still
                        // returned.
                        StartNetworkInstall();
                    }
                    else
                    {
                        // USB chosen: moves to the next page, normally USBCord, which
                        // checkBoxX_USB_CheckedChanged keeps right after AskConnection.
                        CurrentStep += 1;
                        UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
                    }
                    return true;
                }
                else
                {
                    CurrentStep += 1;
                    UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
                    return true;
                }
            }
        }

        /// <summary>
        /// Redraws the page for curStep, with &lt;br/&gt; breaks between the message and the
        /// click-next hint. For VerifyDriver it also starts verification, so calling it again for
        /// that page while the worker runs only hides the connection controls.
        /// </summary>
        public void UpdateUIForStep(Steps curStep)
        {
            if (curStep == Steps.USBCord)
            {
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("USBCord") + "<br/>" + myStringHandler.GetString("cClickNextArrow");
                reflectionLabel1.Text = myStringHandler.GetString("USBCordTitle");
                panelExPict.Style.BackgroundImage = null;
                ShowConnectionControls(false);
            }
            else if (curStep == Steps.InstallDriverVista)
            {
                ShowConnectionControls(false);

                panelExPict.Visible = true;
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("InstallDriverVista") + "<br/>" + myStringHandler.GetString("cClickNextArrow");
                reflectionLabel1.Text = myStringHandler.GetString("InstallDriverVistaTitle");
                panelExPict.Style.BackgroundImage = PictInstallDriverVista;
                myArrowEnabler(1, true);
            }
            else if (curStep == Steps.InstallDriverXP)
            {
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("InstallDriverXP") + "<br/>" + myStringHandler.GetString("cClickNextArrow");
                reflectionLabel1.Text = myStringHandler.GetString("InstallDriverVistaTitle");
		        panelExPict.Style.BackgroundImage = PictInstallDriverXP;
                // Queries the installed printer using sDriver, so this page relies on Load having
                // set sDriver.
                sPrinter = UtilityFunctions.IsPrinterInstalled(sDriver);
                myArrowEnabler(1, true);
            }
            else if (curStep == Steps.AskConnection)
            {
                reflectionLabel1.Text = myStringHandler.GetString("InstallDriverVistaTitle");
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("ChooseConnection") + "<br/>" + myStringHandler.GetString("cClickNextArrow");
                checkBoxX_USB.Text = myStringHandler.GetString("USB");
                checkBoxX_Network.Text = myStringHandler.GetString("NetworkEthernet");


                // Shows the USB and Network options in place of the picture panel; the hostname
                // box follows only if Network is already checked.
                ShowConnectionControls(true);
            }

            else if (curStep == Steps.VerifyDriver)
            {
                ShowConnectionControls(false);
                // Without this guard, a second call such as ChangeLanguage during verification
                // would call RunWorkerAsync on a busy worker, which throws
                // InvalidOperationException.
                if (!backgroundWorkerVerifyDriver.IsBusy)
                {
                    reflectionLabel1.Text = myStringHandler.GetString("VerifyDriverTitle");
                    panelExPict.Style.BackgroundImage = null;
                    circularProgress1.Visible = true;
                    circularProgress1.IsRunning = true;
                    labelXMsg.Text = "<br/>" + myStringHandler.GetString("TakeAFewMinutes");
                    // Both arrows stay disabled until
                    // backgroundWorkerVerifyDriver_RunWorkerCompleted turns them back on.
                    myArrowEnabler(1, false);
                    myArrowEnabler(0, false);
                    backgroundWorkerVerifyDriver.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// The options and the picture panel share space, so one is hidden when the other shows.
        /// Hiding the options always hides the hostname label and box as well.
        /// </summary>
        private void ShowConnectionControls(bool fVisible)
        {
            checkBoxX_USB.Visible = fVisible;
            checkBoxX_Network.Visible = fVisible;

            if (!fVisible)
                ShowNetworkControls(false);
            else if (checkBoxX_Network.Checked)
                ShowNetworkControls(true);

            panelExPict.Visible = !fVisible;
        }

        /// <summary>
        /// SetupSteps already draws step 0 and enables forward; the UpdateUIForStep call below
        /// draws step 0 again after sPrinter and sDriver are read from settings.
        /// </summary>
        private void CtrlPrinter_Load(object sender, EventArgs e)
        {
            CurrentStep = 0;
            SetupSteps();
            sPrinter = Properties.Settings.Default.ProductName;
            sDriver = Properties.Settings.Default.BaseName;
            UpdateUIForStep((Steps)CurrentSteps[0]);
            //If we're using an OEM we have to change the colors
            labelXMsg.ForeColor = Installer.Properties.Settings.Default.OEMDataPanelText;
            reflectionLabel1.ForeColor = Installer.Properties.Settings.Default.OEMDataPanelText;
            _tooltipNetworkEthernetInfo.BodyText = myStringHandler.GetString("NetworkEthernetTT");
            _tooltipHostname.BodyText = myStringHandler.GetString("HostnameTT");
            superTooltip_NetworkEthernet.SetSuperTooltip(checkBoxX_Network, _tooltipNetworkEthernetInfo);
            superTooltip_Hostname.SetSuperTooltip(textBoxX_hostName, _tooltipHostname);
        }

        private void buttonXVistaInstallDriver_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerInstallDriver.IsBusy == false)
            {
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                panelExPict.Style.BackgroundImage = null;
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("InstallingDriver");
                myArrowEnabler(0, false);
                myArrowEnabler(1, false);
                backgroundWorkerInstallDriver.RunWorkerAsync();
            }
        }

        private void StartDriverInstall()
        {
            ShowConnectionControls(false);
            if (!backgroundWorkerInstallDriver.IsBusy)
            {
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                panelExPict.Style.BackgroundImage = null;
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("InstallingDriver");
                myArrowEnabler(0, false);
                myArrowEnabler(1, false);
                backgroundWorkerInstallDriver.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Checks the four-character hostname suffix before starting the network install; on a bad
        /// value it shows a message and leaves the page and arrows unchanged.
        /// </summary>
        private void StartNetworkInstall()
        {
            int iHostname;
            int Min = 0;
            int Max = 9999;

            // MaxLength 4 on the text box limits input to four characters. Only a negative entry
            // such as -999 falls below Min; a blank or non-numeric entry gets the same message.
            bool fParsed = int.TryParse(textBoxX_hostName.Text, out iHostname);

            if (!fParsed || (iHostname < Min) || (iHostname > Max))
            {
                // Min.ToString("D4") pads 0 to "0000", so the message receives "0000" and 9999 as
                // the allowed range.
                FormMessageBox msgBox = new FormMessageBox(String.Format(myStringHandler.GetString("ErrorHostname"), Min.ToString("D4"), Max), "", "OK", DialogResult.OK);
                msgBox.ShowDialog();
                return;
            }

            ShowConnectionControls(false);

            if (!backgroundWorkerInstallNetwork.IsBusy)
            {
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                panelExPict.Style.BackgroundImage = null;
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("InstallingDriver");
                myArrowEnabler(0, false);
                myArrowEnabler(1, false);

                // The hostname number is boxed into the worker argument and unboxed in
                // backgroundWorkerInstallNetwork_DoWork.
                backgroundWorkerInstallNetwork.RunWorkerAsync(iHostname);
            }
        }

        /// <summary>
        /// Rebuilds the page list. With OS major version 6 or higher and ShowAskConnectionStep set,
        /// the list is InstallDriverVista, AskConnection, USBCord, VerifyDriver; without the flag
        /// AskConnection is left out; below 6 it is USBCord, InstallDriverXP, VerifyDriver.
        /// </summary>
        private void SetupSteps()
        {
            CurrentSteps.Clear();
            // Set after Clear, so checkBoxX_USB_CheckedChanged sees an empty list and its Count
            // guard keeps it from inserting a USBCord that the code below adds again.
            checkBoxX_USB.Checked = true; //USB checked by default

            if (Environment.OSVersion.Version.Major >= 6)
            {
                CurrentSteps.Add(Steps.InstallDriverVista);

                if (Properties.Settings.Default.ShowAskConnectionStep)
                {
                    CurrentSteps.Add(Steps.AskConnection);
                }

                CurrentSteps.Add(Steps.USBCord);
                CurrentSteps.Add(Steps.VerifyDriver);
            }
            else
            {
                CurrentSteps.Add(Steps.USBCord);
                CurrentSteps.Add(Steps.InstallDriverXP);
                CurrentSteps.Add(Steps.VerifyDriver);
            }

            // Relies on Load having reset CurrentStep to 0 beforehand.
            this.UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
            myArrowEnabler(1, true);

        }

        /// <summary>
        /// Restores the USBCord page removed when Network was chosen. Example: after Network the
        /// list is InstallDriverVista, AskConnection, VerifyDriver; AskConnection sits at index 1,
        /// so USBCord goes back in at index 2, before VerifyDriver. If AskConnection were absent,
        /// IndexOf returns -1 and the insert lands at index 0.
        /// </summary>
        private void checkBoxX_USB_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_USB.Checked)
            {
                if ((CurrentSteps.Count > 0) && (CurrentSteps.IndexOf(Steps.USBCord) == (-1)))
                {
                    //USB step not in the steps
                    int index = CurrentSteps.IndexOf(Steps.AskConnection);
                    CurrentSteps.Insert(index + 1, Steps.USBCord);
                }
                ShowNetworkControls(false);
            }
        }

        /// <summary>
        /// Choosing Network drops the USBCord page, so after a successful network install the next
        /// index is VerifyDriver; Remove does nothing when USBCord is already gone. Focus then
        /// moves to the hostname box.
        /// </summary>
        private void checkBoxX_Network_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Network.Checked)
            {
                ShowNetworkControls(true);
                CurrentSteps.Remove(Steps.USBCord);
                this.ActiveControl = textBoxX_hostName;
            }
        }

        private void ShowNetworkControls(bool fVisible)
        {
            labelX_hostName.Visible = fVisible;
            textBoxX_hostName.Visible = fVisible;
        }


        /// <summary>
        /// Runs on the worker thread; the uint status from InstallNetworkPrinter becomes e.Result,
        /// which the completion handler treats as success when it is 0.
        /// </summary>
        private void backgroundWorkerInstallNetwork_DoWork(object sender, DoWorkEventArgs e)
        {
            int nHostName = (int)e.Argument;
            uint iResult = 0;

            TorlafenPlugin.InstallNetworkPrinter(Properties.Settings.Default.InfFile, Properties.Settings.Default.Driver, nHostName, out iResult);

            e.Result = iResult;
        }

        /// <summary>
        /// Advances one page on status 0, or on 1802, where the message says a printer is already
        /// on that port. Any other status leaves CurrentStep on AskConnection, so the redraw shows
        /// the options again for another attempt. Both arrows come back on in every case.
        /// </summary>
        private void backgroundWorkerInstallNetwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((uint)e.Result == 0) //Success
            {
                CurrentStep++;
            }
            else
            {
                string sMsg;

                switch ((uint)e.Result)
                {
                    case 1796:
                        {
                            // The entered hostname text fills both placeholders of the
                            // ErrorUnknownPort message.
                            sMsg = String.Format(myStringHandler.GetString("ErrorUnknownPort"), textBoxX_hostName.Text, textBoxX_hostName.Text);
                            break;
                        }

                    case 1802: //"The print server has a printer already installed on the specified port."
                        {
                            sMsg = myStringHandler.GetString("ErrorPrintServerInstalled");
                            CurrentStep++;
                            break;
                        }
                    default:
                        sMsg = String.Format("Error {0} installing printer.", e.Result);
                        break;
                }

                FormMessageBox msgBox = new FormMessageBox(sMsg, "", "OK", DialogResult.OK);
                msgBox.ShowDialog();

            }
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            // After success this is the page after AskConnection, which is VerifyDriver once
            // Network has removed USBCord, and drawing it starts verification.
            UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
            myArrowEnabler(1, true);
            myArrowEnabler(0, true);
        }

        /// <summary>
        /// Polls IsPrinterInstalled about once per second until it returns a non-empty name or more
        /// than six minutes have passed, roughly 360 attempts. The check comes before the sleep, so
        /// a printer that is already installed is found at once; true or false goes to e.Result.
        /// </summary>
        private void backgroundWorkerVerifyDriver_DoWork(object sender, DoWorkEventArgs e)
        {
            _trace.LogMsg("Background worker to Verify Driver entered");

            DateTime StartTime = DateTime.Now;
            string sPrinterStatus;

            TimeSpan t;
            do
            {
                sPrinterStatus = UtilityFunctions.IsPrinterInstalled(sDriver);
                if (!string.IsNullOrEmpty(sPrinterStatus))
                {
                    e.Result = true;
                    sPrinter = sPrinterStatus;
                    _trace.LogMsg(("Printer installed: " + sPrinterStatus));

                    return;
                }
                Thread.Sleep(1000);
                t = DateTime.Now - StartTime;
            } while (t.TotalMinutes <= 6);

            _trace.LogMsg("Timed out waiting to verify driver");
            e.Result = false;
        }

        /// <summary>
        /// Turns both arrows back on, then on failure turns forward off again so the user can only
        /// go back. On success it widens access to a drivers folder under CommonApplicationData
        /// through GrantEveryoneRights.
        /// </summary>
        private void backgroundWorkerVerifyDriver_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            myArrowEnabler(1, true);
            myArrowEnabler(0, true);

            if ((bool)e.Result)
            {
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("VerifyDriverSuccess") + "<br/>" + myStringHandler.GetString("cClickNextArrow");
                myArrowEnabler(1, true);
                UtilityFunctions.GrantEveryoneRights(string.Format(@"{0}\Kelvo\Drivers", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)), _trace);
            }
            else
            {
                labelXMsg.Text = "<br/>" + myStringHandler.GetString("VerifyDriverFail") + "<br/>" + myStringHandler.GetString("cClickNextArrow");
                myArrowEnabler(1, false);
            }
       }
        private static void AddFileSecurity(string fileName, FileSystemRights rights, AccessControlType controlType)
        {
            // Get a FileSecurity object that represents the 
            // current security settings.
            FileSecurity fSecurity = File.GetAccessControl(fileName);

            // Add the FileSystemAccessRule to the security settings. 
            fSecurity.AddAccessRule(new FileSystemAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                rights, controlType));

            // Set the new access settings.
            File.SetAccessControl(fileName, fSecurity);
        }
        /// <summary>
        /// The outcome is not inspected; the completion handler advances either way. For major
        /// version 6 or higher it calls InstallPrinter once with the Driver folder next to the
        /// startup folder; otherwise it retries UpdatePrinter until that returns 1.
        /// </summary>
        private void backgroundWorkerInstallDriver_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Environment.OSVersion.Version.Major >= 6)
                TorlafenPlugin.InstallPrinter(Path.GetFullPath(Application.StartupPath) + @"\..\Driver\",
                        Properties.Settings.Default.InfFile);
            else
            {
                // tries-- compares before decrementing, so the checks see 4, 3, 2, 1, 0 and the
                // loop breaks on the 0 check: at most five calls with four 2-second pauses, about
                // 8 seconds of waiting.
                int tries = 4;
                while (true)
                {
                    int rc = TorlafenPlugin.UpdatePrinter(this.Handle, Properties.Settings.Default.INFPrinterID,
                         Path.GetFullPath(Application.StartupPath) + @"\..\Driver\" + Properties.Settings.Default.InfFile);
                    if (rc == 1)
                        break;
                    if (tries-- <= 0)
                        break;
                    System.Threading.Thread.Sleep(2000);
                }
		    }    
        }

        /// <summary>
        /// Always moves one page on: from InstallDriverVista to AskConnection or USBCord, and from
        /// InstallDriverXP to VerifyDriver, whose redraw starts verification.
        /// </summary>
        private void backgroundWorkerInstallDriver_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CurrentStep++;
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);
            myArrowEnabler(1, true);
            myArrowEnabler(0, true);
        }

        private void buttonXSkipAlignment_Click(object sender, EventArgs e)
        {
            CurrentStep += 2;
            UpdateUIForStep((Steps)CurrentSteps[CurrentStep]);

        }
    }
}
