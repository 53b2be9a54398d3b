// Stand-in for the streaming host's plug-in SDK, which can't be had: only the members that the
// plug-in uses, and the host's flow that calls them (load, OK, Cancel). It is not the host.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using XSplit.ControlLibrary;

namespace XSplit.ControlLibrary
{
    public class BorderlessTextField : TextBox
    {
        public BorderlessTextField() { BorderStyle = BorderStyle.None; }
    }
}

namespace SplitMediaLabs.StreamingSdk
{
    public class Channel
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsPreInstalled { get; set; }

        public void CopyFrom2(Channel defaults)
        {
            Username = defaults.Username;
            Password = defaults.Password;
            IsPreInstalled = defaults.IsPreInstalled;
        }
    }
}

namespace SplitMediaLabs.Xsplit.AddinFramework
{
    public static class Utility
    {
        public static void WriteException(Exception ex) => Console.Error.WriteLine(ex);
    }

    public class frmMessageBox : Form
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (var box = new frmMessageBox { Text = caption, ClientSize = new Size(360, 110), StartPosition = FormStartPosition.CenterParent })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(275, 75) };
                box.Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(336, 55) });
                box.Controls.Add(ok);
                box.AcceptButton = ok;
                return box.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Base of a plug-in's login state, which the properties form keeps in StreamAuth
    /// </summary>
    public abstract class OAuthBase
    {
        protected readonly ChannelPropsForm1 Props;

        protected OAuthBase(ChannelPropsForm1 props) { Props = props; }
    }

    /// <summary>
    /// Channel properties form that a plug-in derives from; the host sets Channel and IsEditing before showing it
    /// </summary>
    public abstract class ChannelPropsForm1 : Form
    {
        private static readonly Dictionary<(string, string), object> profileData = new Dictionary<(string, string), object>();

        protected internal GroupBox grpChannelCustom = new GroupBox(), grpChannel = new GroupBox(), grpVideoEncoding = new GroupBox(),
            grpAudioEncoding = new GroupBox(), grpNetworkConnection = new GroupBox();
        protected internal Panel pnlBwTest = new Panel(), pnlNConfigure = new Panel(), pnlNExtra = new Panel(), pnlNBuffer = new Panel(),
            pnlNResolution = new Panel(), pnlNPreset = new Panel(), pnlNMaxKeyint = new Panel(), pnlNQuality = new Panel(),
            pnlStrictCBR = new Panel(), pnlNFPS = new Panel(), pnlMainBorder = new Panel();
        protected internal FlowLayoutPanel flpStreamDelay = new FlowLayoutPanel(), flpMultitrack = new FlowLayoutPanel();
        protected internal PictureBox pictureBox1 = new PictureBox(), pictureBox2 = new PictureBox(), pbMultitrack = new PictureBox();
        protected internal NumericUpDown numMaxBitrate = new NumericUpDown(), numMaxBitrate2 = new NumericUpDown(), numStreamDelay = new NumericUpDown();
        protected internal ComboBox cboFlashUserAgent2 = new ComboBox(), cboIngest = new ComboBox(), cboStreamChannel = new ComboBox(),
            cboMode = new ComboBox(), cboAudioCodec = new ComboBox(), cboAudioBitrate = new ComboBox(), cboAudioFormat = new ComboBox(),
            cboCodec = new ComboBox(), cboCodec1 = new ComboBox(), cboAdapter = new ComboBox();
        protected internal Label lblIngest = new Label(), lblLiveUsername = new Label { Text = "Username:" }, lblStreamChannel = new Label(),
            lblLivePassword = new Label { Text = "Password:" }, lblChannel = new Label(), lblTestBW = new Label(), lblVersion = new Label();
        protected internal BorderlessTextField txtUsername = new BorderlessTextField(), txtPassword = new BorderlessTextField { PasswordChar = '*' };
        protected internal TextBox txtnumBitrate = new TextBox();
        protected internal CheckBox chkRecordStream = new CheckBox();
        protected internal Button btnOK = new Button { Text = "OK" }, btnCancel = new Button { Text = "Cancel" }, btnDeleteChannel = new Button();
        protected internal LinkLabel lnkSignUpHere = new LinkLabel();

        public Channel Channel;
        public bool IsEditing;
        public OAuthBase StreamAuth;
        protected string _serviceName;
        protected bool programmaticChange;
        protected bool fetchChannels;
        public bool RequiresLogin { get; set; }
        public bool SelectFlashUserAgent { get; set; }
        public string SignUpLinkText { get; set; }
        public string SignUpLinkUrl { get; set; }

        protected ChannelPropsForm1()
        {
            // The host's small dark dialog style; Mono draws no text on 21-pixel buttons in a larger font
            Font = new Font(Font.FontFamily, 7.5f);
            BackColor = Color.Black;
            ForeColor = Color.White;
            grpChannel.Location = new Point(71, 12);
            lblChannel.Location = new Point(5, 101);
            grpChannel.Controls.AddRange(new Control[] { cboStreamChannel, txtUsername, txtPassword, lblIngest, cboIngest,
                lblLiveUsername, lblStreamChannel, lblLivePassword, pnlBwTest, lblChannel });
            Controls.AddRange(new Control[] { grpChannel, pictureBox1, btnOK, btnCancel });
            txtUsername.Validated += txtUsername_Validated;
            btnCancel.Click += (s, e) => Close();
            btnOK.Click += (s, e) =>
            {
                if (!OnBeforeValidate(false) || !ChannelIsValid2(false)) return;
                Save();
                OnAfterSave();
                DialogResult = DialogResult.OK;
                Close();
            };
        }

        public abstract Guid _serviceId { get; }
        public Guid ServiceId => _serviceId;
        public virtual string ProfileId => ServiceId.ToString();
        public string UserName => Environment.UserName;
        protected Channel ChannelDefaults2 => new Channel();
        protected virtual string ChannelNameOverride => null;
        protected virtual bool UseKbitAudioRate => false;

        public T GetProfileData<T>(string profileId, string key) =>
            profileData.TryGetValue((profileId, key), out object value) ? (T)value : default(T);

        public void SetProfileData(string profileId, string key, object value) => profileData[(profileId, key)] = value;

        public string GetLocalizedText(string key) =>
            new ResourceManager(GetType().Namespace + ".Properties.Resources", GetType().Assembly).GetString(key);

        protected bool CheckPort443(bool showMessage) => true;

        protected void txtUsername_Validated(object sender, EventArgs e) => fetchChannels = true;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnBeforeFixChannelSettings(IsEditing);
            if (IsEditing) SetChannelToUi();
        }

        protected virtual void OnBeforeFixChannelSettings(bool isEditing) { }

        protected virtual void SetChannelToUi()
        {
            txtUsername.Text = Channel.Username;
            txtPassword.Text = Channel.Password;
        }

        protected virtual bool OnBeforeValidate(bool isBwTesting) => true;

        protected virtual bool ChannelIsValid2(bool isBwTesting) => true;

        protected virtual void Save()
        {
            Channel.Username = txtUsername.Text;
            Channel.Password = txtPassword.Text;
        }

        protected virtual void OnAfterSave() { }

        public void SetChannelDisplayName(Channel channel)
        {
            if (ChannelNameOverride != null) channel.Name = ChannelNameOverride;
            SetChannelDisplayName((string)GetType().GetField("MenuName").GetValue(null), channel, false);
        }

        public abstract void SetChannelDisplayName(string menuName, Channel channel, bool escapeAmpersand);
    }
}
