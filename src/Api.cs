using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace ZENRATEC.ApiBase
{
    public class AuthToken
    {
        public TokenData data;

        public class TokenData
        {
            public string token;
        }
    }

    public class User
    {
        public UserData data;

        public class UserData
        {
            public string username;
            public int scope;
        }
    }

    /// <summary>
    /// Calls the device's HTTP API
    /// </summary>
    public static class Api
    {
        // Address of the device that the last GetAccessToken logged in to
        private static string url;

        /// <summary>
        /// Logs in to the device at url; throws when the device refuses the login
        /// </summary>
        public static AuthToken GetAccessToken(string url, string username, string password)
        {
            Api.url = url;
            return Send<AuthToken>("POST", "/api/token", JsonConvert.SerializeObject(new { username, password }), null);
        }

        /// <summary>
        /// Returns the user that the token belongs to, or null when the device knows no user for it
        /// </summary>
        public static User GetUser(string token)
        {
            try
            {
                return Send<User>("GET", "/api/user", null, token);
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                return null;
            }
        }

        private static T Send<T>(string method, string path, string body, string token)
        {
            WebRequest req = WebRequest.Create(url + path);
            req.Method = method;

            if (token != null)
                req.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;

            if (body != null)
            {
                req.ContentType = "application/json";
                using (var writer = new StreamWriter(req.GetRequestStream()))
                    writer.Write(body);
            }

            using (WebResponse resp = req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }
    }
}
