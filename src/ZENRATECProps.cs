/*
 * Provides a streaming-channel properties dialog for a device reached by IP address and port. It
 * extends the base channel form with address, port, discovery and details controls, and routes
 * credentials through the oauth object. When settings load, SetChannelToUi fills in credentials,
 * checks port 443, shows the stored address and port, and requests an access token over HTTP. On
 * validation, OnBeforeValidate checks each field, probes the URL, fetches a token and the user
 * record, and copies the token, address and port into oauth; Save then stores the address as the
 * channel name and persists the oauth data. The programmaticChange flag, set in OnLoad and cleared
 * in OnShown, decides whether the port check is deferred or runs inline.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.IO;
using XSplit.ControlLibrary;
using ZENRATEC.ApiBase;

namespace ZENRATEC
{
    public class ZENRATECProps : ChannelPropsForm1
    {
        #region Properties
        // Service names
        public static string ServiceName = "ZENRATEC";
        public static string MenuName = "ZENRATEC DJ2";
        public static Bitmap ServiceIcon = Properties.Resources.zenratec_menu_icon;
        /// <summary>
        /// Builds a new Guid on each read, always with the same value, so comparisons by value stay
        /// stable.
        /// </summary>
        public override Guid _serviceId => new Guid("1F1A5E56-9A42-4479-AC31-66E357EC7963");


        /// <summary>
        /// Declare OAuth class
        /// </summary>
        protected internal ZENRATECAuth oauth;

        private System.ComponentModel.IContainer components;

        protected internal BorderlessTextField txtName;
        protected Label lblAddress;
        protected Button btnDiscovery;
        protected internal BorderlessTextField txtPort;
        protected Label lblPort;
        protected Button btnDetails;

        /// <summary>
        /// Override profile ID to uniquely identify a server
        /// </summary>
        public override string ProfileId
        {
            get
            {
                // Channel.Name holds the address written in Save, so changing the address gives a
                // different profile key; ChannelNameOverride reads its "Address" entry from this
                // same key.
                return ServiceId + UserName + Channel.Name;
            }
        }

        /// <summary>
        /// Instantiate ZENRATECProps dialog, and initialize OAuth instance
        /// </summary>
        public ZENRATECProps()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Assigned before the DesignMode return so the service name is set even in the
            // designer.
            _serviceName = ServiceName;

            // In design mode, don't do anything else
            if (this.DesignMode) return;

            // Detaches the base form's handler from the username Validated event, so leaving the
            // username field no longer runs it here.
            txtUsername.Validated -= txtUsername_Validated;

            // The auth object is bound to this form and handed to the base as StreamAuth; Dispose
            // clears that reference again.
            oauth = new ZENRATECAuth(this);
            this.StreamAuth = oauth;
        }
        #endregion

        #region Event handlers
        protected override void OnLoad(EventArgs e)
        {
            // Raised before base.OnLoad so any settings loading during load defers the port check;
            // OnShown clears the flag.
            programmaticChange = true;
            // Default port shown before loading; SetChannelToUi overwrites it with oauth.Port, or
            // with an empty string when that is null.
            txtPort.Text = "8080";
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // From here on, SetChannelToUi runs the port check inline and can stop on its result.
            programmaticChange = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Retrieves and sets the latest channel settings to UI
        /// </summary>
        protected override void SetChannelToUi()
        {
            // Fetch credential from most recent sources available
            if (string.IsNullOrEmpty(oauth.Username))
                oauth.Username = Channel.Username;
            // Channel values are used only when oauth has none, so credentials already held by
            // oauth take precedence.
            if (string.IsNullOrEmpty(oauth.Password))
                oauth.Password = Channel.Password;

            oauth.LoadTokenCredentials();

            try
            {
                // Starts true; in the deferred branch it stays true, so loading goes on without
                // waiting for the check.
                bool sslPortEstablished = true;

                if (programmaticChange)
                {
                    // BeginInvoke queues the check on the UI thread to run after the current call
                    // returns; its result is discarded.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        CheckPort443(true);
                    }));
                }
                else
                {
                    sslPortEstablished = CheckPort443(true);
                }

                if (!sslPortEstablished)
                {
                    // A failed inline check skips the field filling and the base load; the finally
                    // block still runs.
                    return;
                }

                txtName.Text = (oauth.Address == null ? string.Empty : oauth.Address);
                txtPort.Text = (oauth.Port == null ? string.Empty : oauth.Port);

                // Only obtain Access Token if a username & password has been specified
                if (!string.IsNullOrEmpty(oauth.Address) && !string.IsNullOrEmpty(oauth.Port) && !string.IsNullOrEmpty(oauth.Username) && !string.IsNullOrEmpty(oauth.Password))
                {
                    oauth.AccessToken = Api.GetAccessToken($"http://{oauth.Address}:{oauth.Port}", oauth.Username, oauth.Password).data.token;
                }

                base.SetChannelToUi();
            }
            catch (Exception ex)
            {
                // If connection failed, de-authorize existing access token, but still load the stored channel settings
                oauth.Deauthorize();
                // The stored settings still load after a failure, then the exception message is
                // shown as a warning.
                base.SetChannelToUi();
                frmMessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on every path, including the early return; the codec box is enabled only
                // when there is more than one choice.
                cboCodec.Enabled = (cboCodec.Items.Count > 1);
            }
        }

        /// <summary>
        /// Sets the current UI value to the channel setting objects before going through the validation process
        /// </summary>
        protected override bool OnBeforeValidate(bool isBwTesting)
        {
            string address = txtName.Text.Trim();
            string port = txtPort.Text.Trim();
            string username = txtUsername.Text.Trim();
            string password = txtPassword.Text.Trim();
            // Built before the checks but used only after address and port have passed them.
            string url = string.Format("http://{0}:{1}", address, port);

            if (string.IsNullOrEmpty(address))
            {
                frmMessageBox.Show(GetLocalizedText("msgIPAddressIsEmpty"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(port))
            {
                frmMessageBox.Show(GetLocalizedText("msgPortIsEmpty"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPort.Focus();
                return false;
            }

            UInt32 numPort;

            // Rejects letters, signs and negatives such as "-1".
            if (!UInt32.TryParse(port, out numPort))
            {
                frmMessageBox.Show(GetLocalizedText("msgPortIsInvalid"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPort.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(username))
            {
                frmMessageBox.Show(GetLocalizedText("msgUsernameIsEmpty"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUsername.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(password))
            {
                frmMessageBox.Show(GetLocalizedText("msgPasswordEmpty"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Focus();
                return false;
            }

            // Blocking reachability probe of the root URL; an unreachable server is reported with
            // the same invalid-credentials message.
            if (!isURLExist(url))
            {
                frmMessageBox.Show(GetLocalizedText("msgInvalidCredentials"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }

            // Obtain the Access Token
            AuthToken token = null;

            try
            {
                token = Api.GetAccessToken(url, username, password);
            }
            catch (Exception)
            {
                frmMessageBox.Show(GetLocalizedText("msgInvalidCredentials"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Focus();
                return false;
            }

            // A response without data, or with an empty token, counts as a failed login.
            if (token == null || token.data == null || string.IsNullOrEmpty(token.data.token))
            {
                frmMessageBox.Show(GetLocalizedText("msgInvalidCredentials"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Focus();
                return false;
            }

            User user = null;

            try
            {
                user = Api.GetUser(token.data.token);
            }
            catch (Exception)
            {
                frmMessageBox.Show(GetLocalizedText("msgInvalidCredentials"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Focus();
                return false;
            }

            if (user == null || user.data == null)
            {
                frmMessageBox.Show(GetLocalizedText("msgUserNotExisting"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUsername.Focus();
                return false;
            }

            // Outside bandwidth testing, only scope 0 or 1 is accepted; the Details button passes
            // true and skips this check.
            if (!isBwTesting && user.data.scope != 0 && user.data.scope != 1)
            {
                frmMessageBox.Show(GetLocalizedText("msgUserNotAdmin"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUsername.Focus();
                return false;
            }

            // oauth is updated only after every check has passed, so a failed validation keeps the
            // previous values.
            oauth.AccessToken = token.data.token;
            oauth.Address = address;
            oauth.Port = port;

            return true;
        }

        /// <summary>
        /// Any exception is logged and yields false, including the WebException that HttpWebRequest
        /// throws for error status codes and a bad URI from Create; the response is closed to
        /// release the connection.
        /// </summary>
        public static bool isURLExist(string url)
        {
            try
            {
                WebRequest req = WebRequest.Create(url);
                WebResponse resp = req.GetResponse();
                resp.Close();
            }
            catch (Exception ex)
            {
                Utility.WriteException(ex);
                return false;
            }
            return true;
        }

        protected override bool ChannelIsValid2(bool isBwTesting)
        {
            // Reset the combo box for stream channels
            cboStreamChannel.DataSource = null;
            // DataSource is cleared first because Items cannot be modified while the combo box is
            // data-bound.
            cboStreamChannel.Items.Clear();
            cboStreamChannel.Items.Add("0");
            cboStreamChannel.SelectedItem = "0";

            // Set before the base call so the base validation sees it.
            fetchChannels = true;
            return base.ChannelIsValid2(isBwTesting);
        }

        /// <summary>
        /// Save user credential
        /// </summary>
        protected override void Save()
        {
            base.Save();

            // Runs after base.Save; the trimmed address becomes the channel name that ProfileId
            // and the display name are built from.
            this.Channel.Name = txtName.Text.Trim();
            oauth.SaveUserData();
        }

        #region Channel naming
        protected override string ChannelNameOverride => GetProfileData<string>(ProfileId, "Address");

        protected override void OnAfterSave()
        {
            base.OnAfterSave();

            // Refreshes the display name so the menu shows the newly saved address.
            SetChannelDisplayName(this.Channel);
        }

        public override void SetChannelDisplayName(string menuName, Channel channel, bool escapeAmpersand)
        {
            channel.DisplayName = $"{menuName} - {channel.Name}";

            if (escapeAmpersand)
            {
                // WinForms menus treat a single & as a mnemonic marker, so "A&B" becomes "A&&B" to
                // show a literal ampersand.
                channel.DisplayName = channel.DisplayName.Replace("&", "&&");
            }
        }

        #endregion

        #region Customer deprecated features
        protected override bool UseKbitAudioRate => true;
        #endregion

        /// <summary>
        /// Fix settings for preinstalled channel. This runs only once when the Channel haven't been initialized with service default settings
        /// </summary>
        protected override void OnBeforeFixChannelSettings(bool isEditing)
        {
            base.OnBeforeFixChannelSettings(isEditing);

            if (Channel != null)
            {
                if (Channel.IsPreInstalled)
                {
                    // Preinstalled channels have their settings overwritten with the service
                    // defaults.
                    Channel.CopyFrom2(ChannelDefaults2);
                }
            }
        }
        #endregion

        #region Implementation
        private void btnDetails_Click(object sender, EventArgs e)
        {
            // Validates with isBwTesting true so users of any scope pass, then requests a fresh
            // token for the browser link.
            if (OnBeforeValidate(true))
            {
                string address = txtName.Text.Trim();
                string port = txtPort.Text.Trim();
                string username = txtUsername.Text.Trim();
                string password = txtPassword.Text.Trim();
                string url = string.Format("http://{0}:{1}", address, port);

                AuthToken token = null;

                try
                {
                    token = Api.GetAccessToken(url, username, password);
                    // Opens "{url}/apps/DJ2/#/setting?token=..." with the shell's default handler;
                    // a null token or data throws and shows the credentials warning.
                    System.Diagnostics.Process.Start($"{url}/apps/DJ2/#/setting?token={token.data.token}");
                }
                catch (Exception)
                {
                    frmMessageBox.Show(GetLocalizedText("msgInvalidCredentials"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                }

            }
        }

        private void btnDiscovery_Click(object sender, EventArgs e)
        {
            ZENRATECDetect zenratecDetect = new ZENRATECDetect();
            zenratecDetect.Run(this);
        }

        /// <summary>
        /// Dispose this property sheet
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The image is disposed and detached before the base dispose runs.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }

            // Drops the auth reference that the constructor assigned.
            StreamAuth = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This function is a customized implementation of form initialization after the base method call.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtName = new XSplit.ControlLibrary.BorderlessTextField();
            this.btnDiscovery = new System.Windows.Forms.Button();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new XSplit.ControlLibrary.BorderlessTextField();
            this.btnDetails = new System.Windows.Forms.Button();
            this.grpChannelCustom.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.grpVideoEncoding.SuspendLayout();
            this.grpAudioEncoding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlBwTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).BeginInit();
            this.pnlNConfigure.SuspendLayout();
            this.pnlNExtra.SuspendLayout();
            this.pnlNBuffer.SuspendLayout();
            this.pnlNResolution.SuspendLayout();
            this.pnlNPreset.SuspendLayout();
            this.pnlNMaxKeyint.SuspendLayout();
            this.pnlNQuality.SuspendLayout();
            this.pnlStrictCBR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).BeginInit();
            this.flpStreamDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).BeginInit();
            this.pnlNFPS.SuspendLayout();
            this.grpNetworkConnection.SuspendLayout();
            this.flpMultitrack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).BeginInit();
            this.SuspendLayout();
            //
            // grpChannelCustom
            //
            this.grpChannelCustom.Location = new System.Drawing.Point(71, 12);
            this.grpChannelCustom.Margin = new System.Windows.Forms.Padding(4);
            this.grpChannelCustom.Padding = new System.Windows.Forms.Padding(4);
            //
            // cboFlashUserAgent2
            //
            this.cboFlashUserAgent2.Margin = new System.Windows.Forms.Padding(2);
            //
            // lblIngest
            //
            this.lblIngest.Location = new System.Drawing.Point(5, 101);
            this.lblIngest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            //
            // cboIngest
            //
            this.cboIngest.Location = new System.Drawing.Point(90, 115);
            this.cboIngest.Margin = new System.Windows.Forms.Padding(4);
            this.cboIngest.Size = new System.Drawing.Size(330, 21);
            //
            // grpChannel
            //
            this.grpChannel.Controls.Add(this.btnDetails);
            this.grpChannel.Controls.Add(this.txtPort);
            this.grpChannel.Controls.Add(this.lblPort);
            this.grpChannel.Controls.Add(this.btnDiscovery);
            this.grpChannel.Controls.Add(this.txtName);
            this.grpChannel.Controls.Add(this.lblAddress);
            this.grpChannel.Margin = new System.Windows.Forms.Padding(5);
            this.grpChannel.Padding = new System.Windows.Forms.Padding(5);
            this.grpChannel.Size = new System.Drawing.Size(519, 90);
            this.grpChannel.Controls.SetChildIndex(this.cboStreamChannel, 0);
            this.grpChannel.Controls.SetChildIndex(this.txtUsername, 0);
            this.grpChannel.Controls.SetChildIndex(this.txtPassword, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblIngest, 0);
            this.grpChannel.Controls.SetChildIndex(this.cboIngest, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblLiveUsername, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblStreamChannel, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblLivePassword, 0);
            this.grpChannel.Controls.SetChildIndex(this.pnlBwTest, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblChannel, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblAddress, 0);
            this.grpChannel.Controls.SetChildIndex(this.txtName, 0);
            this.grpChannel.Controls.SetChildIndex(this.btnDiscovery, 0);
            this.grpChannel.Controls.SetChildIndex(this.lblPort, 0);
            this.grpChannel.Controls.SetChildIndex(this.txtPort, 0);
            this.grpChannel.Controls.SetChildIndex(this.btnDetails, 0);
            //
            // chkRecordStream
            //
            this.chkRecordStream.Location = new System.Drawing.Point(68, 286);
            this.chkRecordStream.Margin = new System.Windows.Forms.Padding(5);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(515, 390);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.TabIndex = 11;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(434, 390);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.TabIndex = 10;
            //
            // lblStreamChannel
            //
            this.lblStreamChannel.Location = new System.Drawing.Point(5, 101);
            this.lblStreamChannel.Size = new System.Drawing.Size(85, 21);
            //
            // txtUsername
            //
            this.txtUsername.Location = new System.Drawing.Point(90, 42);
            this.txtUsername.Size = new System.Drawing.Size(330, 20);
            this.txtUsername.TabIndex = 3;
            //
            // lblLiveUsername
            //
            this.lblLiveUsername.Location = new System.Drawing.Point(5, 42);
            this.lblLiveUsername.Size = new System.Drawing.Size(85, 20);
            //
            // txtPassword
            //
            this.txtPassword.Location = new System.Drawing.Point(90, 65);
            this.txtPassword.Size = new System.Drawing.Size(330, 20);
            this.txtPassword.TabIndex = 4;
            //
            // lblLivePassword
            //
            this.lblLivePassword.Location = new System.Drawing.Point(5, 65);
            this.lblLivePassword.Size = new System.Drawing.Size(85, 20);
            //
            // cboStreamChannel
            //
            this.cboStreamChannel.Location = new System.Drawing.Point(90, 101);
            this.cboStreamChannel.Margin = new System.Windows.Forms.Padding(5);
            this.cboStreamChannel.Size = new System.Drawing.Size(330, 21);
            //
            // grpVideoEncoding
            //
            this.grpVideoEncoding.Location = new System.Drawing.Point(71, 108);
            this.grpVideoEncoding.Margin = new System.Windows.Forms.Padding(5);
            this.grpVideoEncoding.Padding = new System.Windows.Forms.Padding(5);
            //
            // grpAudioEncoding
            //
            this.grpAudioEncoding.Location = new System.Drawing.Point(71, 181);
            this.grpAudioEncoding.Margin = new System.Windows.Forms.Padding(5);
            this.grpAudioEncoding.Padding = new System.Windows.Forms.Padding(5);
            //
            // pictureBox1
            //
            this.pictureBox1.Image = global::ZENRATEC.Properties.Resources.zenratec_properties_icon;
            this.pictureBox1.Location = new System.Drawing.Point(10, 10);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            //
            // lnkSignUpHere
            //
            this.lnkSignUpHere.LinkArea = new System.Windows.Forms.LinkArea(0, 30);
            this.lnkSignUpHere.Location = new System.Drawing.Point(70, 350);
            this.lnkSignUpHere.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lnkSignUpHere.Size = new System.Drawing.Size(168, 13);
            this.lnkSignUpHere.Tag = "https://www.google.com";
            this.lnkSignUpHere.Text = "No ZENRATEC account? Sign up here.";
            this.lnkSignUpHere.Visible = false;
            //
            // pnlBwTest
            //
            this.pnlBwTest.Location = new System.Drawing.Point(423, 65);
            this.pnlBwTest.Size = new System.Drawing.Size(92, 21);
            this.pnlBwTest.TabIndex = 6;
            //
            // lblTestBW
            //
            this.lblTestBW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTestBW.Size = new System.Drawing.Size(92, 21);
            //
            // txtnumBitrate
            //
            this.txtnumBitrate.Margin = new System.Windows.Forms.Padding(4);
            //
            // cboMode
            //
            this.cboMode.Margin = new System.Windows.Forms.Padding(2);
            //
            // cboAudioCodec
            //
            this.cboAudioCodec.Margin = new System.Windows.Forms.Padding(2);
            //
            // cboAudioBitrate
            //
            this.cboAudioBitrate.Margin = new System.Windows.Forms.Padding(2);
            //
            // cboAudioFormat
            //
            this.cboAudioFormat.Margin = new System.Windows.Forms.Padding(2);
            //
            // pnlMainBorder
            //
            this.pnlMainBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.pnlMainBorder.Margin = new System.Windows.Forms.Padding(5);
            this.pnlMainBorder.Size = new System.Drawing.Size(525, 272);
            //
            // numMaxBitrate
            //
            this.numMaxBitrate.Margin = new System.Windows.Forms.Padding(5);
            //
            // lblVersion
            //
            this.lblVersion.Location = new System.Drawing.Point(478, 286);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            //
            // numMaxBitrate2
            //
            this.numMaxBitrate2.Margin = new System.Windows.Forms.Padding(5);
            //
            // cboCodec1
            //
            this.cboCodec1.Margin = new System.Windows.Forms.Padding(2);
            //
            // flpStreamDelay
            //
            this.flpStreamDelay.Location = new System.Drawing.Point(65, 325);
            this.flpStreamDelay.Margin = new System.Windows.Forms.Padding(5);
            //
            // grpNetworkConnection
            //
            this.grpNetworkConnection.Location = new System.Drawing.Point(71, 228);
            this.grpNetworkConnection.Margin = new System.Windows.Forms.Padding(5);
            this.grpNetworkConnection.Padding = new System.Windows.Forms.Padding(5);
            //
            // cboAdapter
            //
            this.cboAdapter.Margin = new System.Windows.Forms.Padding(2);
            //
            // btnDeleteChannel
            //
            this.btnDeleteChannel.Location = new System.Drawing.Point(70, 394);
            this.btnDeleteChannel.Margin = new System.Windows.Forms.Padding(2);
            this.btnDeleteChannel.TabIndex = 9;
            //
            // flpMultitrack
            //
            this.flpMultitrack.Location = new System.Drawing.Point(87, 307);
            //
            // lblAddress
            //
            this.lblAddress.BackColor = System.Drawing.Color.Black;
            this.lblAddress.ForeColor = System.Drawing.Color.White;
            this.lblAddress.Location = new System.Drawing.Point(5, 19);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(85, 20);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "IP Address:";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtName
            //
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.Location = new System.Drawing.Point(90, 19);
            this.txtName.Name = "txtName";
            this.txtName.PasswordChar = '\0';
            this.txtName.ReadOnly = false;
            this.txtName.Size = new System.Drawing.Size(236, 20);
            this.txtName.TabIndex = 1;
            //
            // btnDiscovery
            //
            this.btnDiscovery.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDiscovery.ForeColor = System.Drawing.Color.White;
            this.btnDiscovery.Location = new System.Drawing.Point(423, 19);
            this.btnDiscovery.Margin = new System.Windows.Forms.Padding(5);
            this.btnDiscovery.Name = "btnDiscovery";
            this.btnDiscovery.Size = new System.Drawing.Size(92, 21);
            this.btnDiscovery.TabIndex = 50;
            this.btnDiscovery.Text = "Discovery";
            this.btnDiscovery.UseVisualStyleBackColor = false;
            this.btnDiscovery.Click += new System.EventHandler(this.btnDiscovery_Click);
            //
            // lblPort
            //
            this.lblPort.BackColor = System.Drawing.Color.Black;
            this.lblPort.ForeColor = System.Drawing.Color.White;
            this.lblPort.Location = new System.Drawing.Point(328, 19);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(31, 20);
            this.lblPort.TabIndex = 51;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtPort
            //
            this.txtPort.BackColor = System.Drawing.SystemColors.Window;
            this.txtPort.Location = new System.Drawing.Point(360, 19);
            this.txtPort.Name = "txtPort";
            this.txtPort.PasswordChar = '\0';
            this.txtPort.ReadOnly = false;
            this.txtPort.Size = new System.Drawing.Size(60, 20);
            this.txtPort.TabIndex = 2;
            //
            // btnDetails
            //
            this.btnDetails.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDetails.ForeColor = System.Drawing.Color.White;
            this.btnDetails.Location = new System.Drawing.Point(423, 42);
            this.btnDetails.Margin = new System.Windows.Forms.Padding(5);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(92, 21);
            this.btnDetails.TabIndex = 52;
            this.btnDetails.Text = "Details...";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            //
            // ZENRATECProps
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(602, 434);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ZENRATECProps";
            this.RequiresLogin = true;
            this.SelectFlashUserAgent = false;
            this.SignUpLinkText = "No ZENRATEC account? Sign up here.";
            this.SignUpLinkUrl = "https://www.google.com";
            this.Text = "ZENRATEC Properties";
            this.grpChannelCustom.ResumeLayout(false);
            this.grpChannelCustom.PerformLayout();
            this.grpChannel.ResumeLayout(false);
            this.grpChannel.PerformLayout();
            this.grpVideoEncoding.ResumeLayout(false);
            this.grpVideoEncoding.PerformLayout();
            this.grpAudioEncoding.ResumeLayout(false);
            this.grpAudioEncoding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlBwTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate)).EndInit();
            this.pnlNConfigure.ResumeLayout(false);
            this.pnlNExtra.ResumeLayout(false);
            this.pnlNExtra.PerformLayout();
            this.pnlNBuffer.ResumeLayout(false);
            this.pnlNBuffer.PerformLayout();
            this.pnlNResolution.ResumeLayout(false);
            this.pnlNResolution.PerformLayout();
            this.pnlNPreset.ResumeLayout(false);
            this.pnlNPreset.PerformLayout();
            this.pnlNMaxKeyint.ResumeLayout(false);
            this.pnlNMaxKeyint.PerformLayout();
            this.pnlNQuality.ResumeLayout(false);
            this.pnlNQuality.PerformLayout();
            this.pnlStrictCBR.ResumeLayout(false);
            this.pnlStrictCBR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxBitrate2)).EndInit();
            this.flpStreamDelay.ResumeLayout(false);
            this.flpStreamDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStreamDelay)).EndInit();
            this.pnlNFPS.ResumeLayout(false);
            this.pnlNFPS.PerformLayout();
            this.grpNetworkConnection.ResumeLayout(false);
            this.grpNetworkConnection.PerformLayout();
            this.flpMultitrack.ResumeLayout(false);
            this.flpMultitrack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMultitrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
