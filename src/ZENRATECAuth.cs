using SplitMediaLabs.Xsplit.AddinFramework;

namespace ZENRATEC
{
    /// <summary>
    /// Login state of a ZENRATEC channel: the device's address and port, the credentials and the access token
    /// </summary>
    public class ZENRATECAuth : OAuthBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string AccessToken { get; set; }
        public string Address { get; set; }
        public string Port { get; set; }

        public ZENRATECAuth(ZENRATECProps props) : base(props) { }

        /// <summary>
        /// Reads the device's address and port and the access token from the channel's profile
        /// </summary>
        public void LoadTokenCredentials()
        {
            Address = Props.GetProfileData<string>(Props.ProfileId, "Address");
            Port = Props.GetProfileData<string>(Props.ProfileId, "Port");
            AccessToken = Props.GetProfileData<string>(Props.ProfileId, "AccessToken");
        }

        /// <summary>
        /// Writes the device's address and port and the access token to the channel's profile
        /// </summary>
        public void SaveUserData()
        {
            Props.SetProfileData(Props.ProfileId, "Address", Address);
            Props.SetProfileData(Props.ProfileId, "Port", Port);
            Props.SetProfileData(Props.ProfileId, "AccessToken", AccessToken);
        }

        /// <summary>
        /// Drops the access token
        /// </summary>
        public void Deauthorize()
        {
            AccessToken = null;
            Props.SetProfileData(Props.ProfileId, "AccessToken", null);
        }
    }
}
