/*
 * Defines the serializable base for scheduled actions, one concrete action that empties the
 * Recycle Bin, and two WinForms user controls. Each action's non-serialized pre-start request is
 * assigned by Init, which runs from constructors and again after deserialization.
 * RequestActionReady then asks that request on the main form's thread and blocks the calling
 * thread until it answers. WarningSettingControl exposes a checkbox and a seconds box as
 * properties. AboutPanel shows the version, reads the license state on load, asks a web endpoint
 * for a newer version, and hands a downloaded build to an updater program before closing the main
 * form.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Timers;
using System.Drawing;
using System.Data;
using System.Runtime.Serialization;


namespace AdvancedSchedulePro
{
    [Serializable()]
    public abstract class ActionBase
    {
        #region Fields

        [NonSerialized]
        protected bool _warningMessageFlag = false;
        /// <summary>
        /// Assigned by each subclass's Init; RequestActionReady dereferences it, so Init must have
        /// run before that call.
        /// </summary>
        [NonSerialized]
        protected ActionPreStartRequest _actionPreStartRequest;

        #endregion

        #region Properties

        public Task Task { set; get; }
        public bool WarningMessageFlag
        {
            get
            {
                return _warningMessageFlag;
            }
        }

        #endregion

        #region Public Methods

        public bool RequestActionReady()
        {
            bool result = false;

            // The request runs on the main form's thread through Dispatcher.Invoke, while the
            // calling thread blocks on the event. result is written before Set, so it is ready
            // when WaitOne returns.
            ManualResetEvent ev = new ManualResetEvent(false);
            Dispatcher.Invoke(MainForm.GetInstance(), new AsyncAction(() =>
            {
                result = _actionPreStartRequest.RequestActionReady();
                ev.Set();
            }));
            ev.WaitOne();
            ev.Close();

            return result;
        }

        /// <summary>
        /// Must assign _actionPreStartRequest. It is called from constructors for new instances and
        /// from OnDeserialized for instances read back, since constructors do not run on
        /// deserialization.
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// The pre-start request and the warning flag are not serialized, so an action read back
        /// from a file gets them again here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            Init();
        }

        /// <summary>
        /// Returns true when the action succeeded.
        /// </summary>
        public abstract bool Execute();

        #endregion

    }

    [Serializable()]
    public class EmptyRecycleBinAction : ActionBase
    {

        [Flags]
        public enum RecycleFlags : int
        {
            /// <summary>
            /// The flags combine as bits: 1|2|4 = 7 suppresses the confirmation dialog, the
            /// progress window and the sound, so the bin is emptied without user interaction.
            /// </summary>
            SHERB_NOCONFIRMATION = 0x00000001,
            SHERB_NOPROGRESSUI = 0x00000002,
            SHERB_NOSOUND = 0x00000004
        }

        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, RecycleFlags dwFlags);

        #region Constructors

        public EmptyRecycleBinAction()
        {
            Init();
        }

        #endregion

        #region Override Methods - ActionBase

        public override void Init()
        {
            // Every instance of this action shares the same Instance as its pre-start request.
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }


        public override bool Execute()
        {
            // A null root path asks the shell to empty the bins of all drives. An exception, for
            // example from the native call, leaves success false.
            bool success = false;
            try
            {
                // A negative HRESULT is a failure.
                success = SHEmptyRecycleBin(IntPtr.Zero, null, RecycleFlags.SHERB_NOCONFIRMATION | RecycleFlags.SHERB_NOPROGRESSUI | RecycleFlags.SHERB_NOSOUND) >= 0;
            }
            catch (Exception ex)
            {
            }

            return success;
        }

        #endregion

    }

    public class WarningSettingControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private NumericTextBox tbSeconds;
        private System.Windows.Forms.CheckBox chbMsg;
        private int _warningDelay;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbSeconds = new AdvancedSchedulePro.NumericTextBox();
            this.chbMsg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // tbSeconds
            // 
            this.tbSeconds.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSeconds.Location = new System.Drawing.Point(89, 1);
            this.tbSeconds.MaxLength = 2;
            this.tbSeconds.Name = "tbSeconds";
            this.tbSeconds.Size = new System.Drawing.Size(20, 14);
            this.tbSeconds.TabIndex = 23;
            this.tbSeconds.Text = "30";
            this.tbSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chbMsg
            // 
            this.chbMsg.AutoSize = true;
            this.chbMsg.Location = new System.Drawing.Point(0, 0);
            this.chbMsg.Name = "chbMsg";
            this.chbMsg.Size = new System.Drawing.Size(281, 17);
            this.chbMsg.TabIndex = 22;
            this.chbMsg.Text = "Warn me in       seconds before action starts";
            this.chbMsg.UseVisualStyleBackColor = true;
            this.chbMsg.CheckedChanged += new System.EventHandler(this.chBoxMessage_CheckedChanged);
            // 
            // WarningSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tbSeconds);
            this.Controls.Add(this.chbMsg);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "WarningSettingControl";
            this.Size = new System.Drawing.Size(306, 17);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public WarningSettingControl()
        {
            InitializeComponent();
            // The seconds box is enabled only while the checkbox is checked. This line sets that
            // once, and the CheckedChanged handler keeps it in step, including when
            // WarningVisibilityFlag changes the checkbox.
            tbSeconds.Enabled = chbMsg.Checked;
        }

        /// <summary>
        /// Warning checkbox visibility flag
        /// </summary>
        public bool WarningVisibilityFlag
        {
            get
            {
                bool retVal = chbMsg.Checked;
                return retVal;
            }
            set
            {
                chbMsg.Checked = value;
            }
        }

        /// <summary>
        /// Warning seconds amount
        /// </summary>
        public int WarningSecondsAmount
        {
            get
            {
                // The text is parsed again on each read. Empty or non-numeric text gives 0,
                // because TryParse writes 0 on failure; "30" gives 30. The designer's MaxLength of
                // 2 limits typed values to 0–99.
                _warningDelay = 0;
                int.TryParse(tbSeconds.Text, out _warningDelay);
                return _warningDelay;
            }
            set
            {
                // The setter writes the number's text into the box, and the getter parses it back,
                // so the two stay consistent.
                _warningDelay = value;
                tbSeconds.Text = _warningDelay.ToString();
            }
        }

        #region Event Handlers

        private void chBoxMessage_CheckedChanged(object sender, EventArgs e)
        {
            tbSeconds.Enabled = chbMsg.Checked;
        }

        #endregion
    }

    public class AboutPanel : UserControl
    {
        /// <summary>
        /// A fixed "." separator makes version text such as "1.8" the same under every culture,
        /// both when it is sent and when the server reply is parsed.
        /// </summary>
        private const string NUMBER_DECIMAL_SEPARATOR = ".";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblCurrVersion;
        private System.Windows.Forms.Label lblAboutInfo;
        private System.Windows.Forms.Label lblLine1;
        private bool _isExternalRequest;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblCurrVersion = new System.Windows.Forms.Label();
            this.lblAboutInfo = new System.Windows.Forms.Label();
            this.lblLine1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::AdvancedSchedulePro.Properties.Resources.AppLogo;
            this.pbLogo.Location = new System.Drawing.Point(268, 5);
            this.pbLogo.Margin = new System.Windows.Forms.Padding(5);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(178, 176);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 52;
            this.pbLogo.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHeader.Location = new System.Drawing.Point(4, 18);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(118, 16);
            this.lblHeader.TabIndex = 53;
            this.lblHeader.Text = "Auto Shutdown";
            // 
            // lblCurrVersion
            // 
            this.lblCurrVersion.AutoSize = true;
            this.lblCurrVersion.Location = new System.Drawing.Point(4, 58);
            this.lblCurrVersion.Margin = new System.Windows.Forms.Padding(4);
            this.lblCurrVersion.Name = "lblCurrVersion";
            this.lblCurrVersion.Size = new System.Drawing.Size(67, 13);
            this.lblCurrVersion.TabIndex = 54;
            this.lblCurrVersion.Text = "Version: N";
            // 
            // lblAboutInfo
            // 
            this.lblAboutInfo.Location = new System.Drawing.Point(4, 137);
            this.lblAboutInfo.Margin = new System.Windows.Forms.Padding(3);
            this.lblAboutInfo.Name = "lblAboutInfo";
            this.lblAboutInfo.Size = new System.Drawing.Size(247, 70);
            this.lblAboutInfo.TabIndex = 57;
            this.lblAboutInfo.Text = "Program was created to automate defined tasks on the computer according to specif" +
    "ied schedule. Main purpose is a scheduled power actions";
            // 
            // lblLine1
            // 
            this.lblLine1.AutoSize = true;
            this.lblLine1.Location = new System.Drawing.Point(4, 113);
            this.lblLine1.Margin = new System.Windows.Forms.Padding(4);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(238, 13);
            this.lblLine1.TabIndex = 58;
            this.lblLine1.Text = "_________________________________";
            // 
            // AboutPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblLine1);
            this.Controls.Add(this.lblAboutInfo);
            this.Controls.Add(this.lblCurrVersion);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pbLogo);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "AboutPanel";
            this.Size = new System.Drawing.Size(583, 508);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LicenseResult _licenseResult = LicenseResult.NOT_REGISTERED;
        private string _registeredUserName = string.Empty;
        private NumberFormatInfo _numberFormatInfo = new NumberFormatInfo() { NumberDecimalSeparator = NUMBER_DECIMAL_SEPARATOR };

        public AboutPanel()
        {
            InitializeComponent();
            lblCurrVersion.Text = string.Format("Version: {0}", 1.8.ToString(_numberFormatInfo));
        }

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The license is read on each load; the out argument receives the registered user
            // name.
            _licenseResult = LUtils.CheckForLicense(out _registeredUserName);
            UpdateFormLicenseMode();
        }
        #endregion

        #region Private methods

        private void StartVersionCheck()
        {
            try
            {
                string rUserName = LUtils._rUserNameCache;
                // An empty cached name becomes "Unregistered". The address takes the form
                // base/check/version/name, so the server receives both the current version and the
                // user name.
                rUserName = !string.IsNullOrEmpty(rUserName) ? rUserName : "Unregistered";
                WebDownload client = new WebDownload();
                string version = 1.8.ToString(_numberFormatInfo);
                string address = string.Format("{0}/check/{1}/{2}", "http://vendor.example/VersionRequest", version, rUserName);
                client.DownloadDataAsync(new Uri(address, UriKind.Absolute));
                client.DownloadDataCompleted += Version_Info_DownloadCompleted;

                Dispatcher.Invoke(MainForm.GetInstance(), new AsyncAction(() =>
                {
                }));
            }
            catch (Exception ex)
            {
                CommonUtils.LogError(ex.ToString());
            }
        }

        private void StartUpdate()
        {
            try
            {
                string rUserName = LUtils._rUserNameCache;
                rUserName = !string.IsNullOrEmpty(rUserName) ? rUserName : "Unregistered";
                string version = 1.8.ToString(_numberFormatInfo);
                // Same address scheme as the check, but with the update segment, so the response
                // body is the new program's bytes.
                string address = string.Format("{0}/update/{1}/{2}", "http://vendor.example/VersionRequest", version, rUserName);
                WebDownload wd = new WebDownload();
                wd.DownloadDataAsync(new Uri(address, UriKind.Absolute));
                wd.DownloadDataCompleted += New_Version_DownloadCompleted;
                wd.DownloadProgressChanged += DownloadProgressChanged;
            }
            catch (Exception ex)
            {
                CommonUtils.LogError(ex.ToString());
            }
        }

        #endregion

        #region Event Handlers

        private void Version_Info_DownloadCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            // The body runs on the main form's thread through Dispatcher.Invoke, because it may
            // create and show a dialog. A download error ends the handler silently.
            Dispatcher.Invoke(MainForm.GetInstance(), new AsyncAction(() =>
            {
                try
                {
                    if (e.Error != null)
                    {
                        return;
                    }
                    string result = System.Text.Encoding.UTF8.GetString(e.Result);

                    // Any parsed value above 0 counts as a new version: "1.9" gives true and "0"
                    // gives false. Text that does not parse throws and is swallowed by the catch
                    // below.
                    double newVersion = double.Parse(result, _numberFormatInfo);
                    bool hasNewVersion = newVersion > 0;
                    // The dialog appears only for checks started by
                    // MakeExternalVersionCheckRequest; btnCheckForUpdate_Click clears the flag, so
                    // its check shows nothing here.
                    if (hasNewVersion && _isExternalRequest)
                    {
                        NewVersionAvailableForm newVersionForm = new NewVersionAvailableForm();
                        newVersionForm.CurrentVersion = 1.8.ToString(_numberFormatInfo);
                        newVersionForm.NewVersion = result;
                        DialogResult res = newVersionForm.ShowDialog();
                        // Yes switches the main form to the About panel and starts downloading the
                        // new build.
                        if (res == DialogResult.Yes)
                        {
                            MainForm.GetInstance().ShowPanel(NavPanel.About);
                            StartUpdate();
                        }

                        // The don't-show-again choice is saved whichever button closed the dialog,
                        // and it turns off the startup check.
                        bool dontShow = newVersionForm.GetDontShowAgainFlag();
                        if (dontShow)
                        {
                            AppDataUserSettingsUtils.WriteValue<bool>("CheckForNewVersionOnStartup", false);
                        }
                    }

                }
                catch (Exception ex) { }
            }));
        }

        private void New_Version_DownloadCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            try
            {
                string appDataDir = CommonUtils.GetAppDataDir();
                // Reading Result throws when the download failed, so a failed download goes to the
                // catch and is logged without starting the updater.
                byte[] newVersion = e.Result;
                string newFileFullName = System.IO.Path.Combine(appDataDir, "new_version.exe");
                System.IO.File.WriteAllBytes(newFileFullName, newVersion);

                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\PC Cleanup Scheduler", false);
                string exePath = null;
                string appFolderPath = null;
                // If the registry key is missing, appFolderPath stays null and the updater
                // receives an empty quoted second argument.
                if (rk != null)
                {
                    exePath = (string)rk.GetValue("ExePath");
                    appFolderPath = System.IO.Path.GetDirectoryName(exePath);

                    rk.Close();
                }

                string app_updater_full_name = System.IO.Path.Combine(appDataDir, "app_updater.exe");
                // Both arguments are quoted so that paths with spaces reach the updater intact:
                // first the downloaded file, then the install folder.
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(app_updater_full_name, string.Format("\"{0}\" \"{1}\"", newFileFullName, appFolderPath))
                {
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                Process.Start(psi);

                //close app
                Dispatcher.Invoke(MainForm.GetInstance(), new AsyncAction(() =>
                {
                    // The main form is closed on its own thread once the updater has been started.
                    MainForm.GetInstance().Close();
                }));
            }
            catch (Exception ex)
            {
                CommonUtils.LogError(ex.ToString());
            }
        }

        private void DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // Progress is shifted up by 20 and capped at 100: 50 gives 70, and 85 gives 105, which
            // becomes 100.
            int percentValue = e.ProgressPercentage + 20;
            percentValue = percentValue <= 100 ? percentValue : 100;
        }

        private void UpdateFormLicenseMode()
        {
            bool isRegistered = _licenseResult == LicenseResult.REGISTERED;
        }


        #endregion

        #region Public methods

        public void MakeExternalVersionCheckRequest()
        {
            // Marks the check as external, so the completed handler may show the new-version
            // dialog.
            _isExternalRequest = true;
            StartVersionCheck();
        }

        #endregion

        public void HandleApplicationLicensed()
        {
            //get new license availability
            _licenseResult = LUtils.CheckForLicense(out _registeredUserName);
            UpdateFormLicenseMode();
        }

        private void lblWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process p = new Process();
            try
            {
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = @"http://vendor.example";
                p.Start();
            }
            catch { }
        }

        private void btnCheckForUpdate_Click(object sender, MouseEventArgs e)
        {
            // Both buttons ping first, which can take up to about 1.5 seconds; without a
            // connection nothing happens and no message is shown.
            bool internet = CommonUtils.CheckInternetConnection();
            if (internet)
            {
                _isExternalRequest = false;
                StartVersionCheck();
            }
        }
        private void btnUpdate_Click(object sender, MouseEventArgs e)
        {
            bool internet = CommonUtils.CheckInternetConnection();
            if (internet)
            {
                // The update button downloads directly, with no prior version check.
                StartUpdate();
            }
        }

    }
}
