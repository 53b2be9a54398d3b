/*
 * Drives the ZENRATEC properties dialog the way the host does, against a DeviceServer that each
 * test's constructor starts on a fresh loopback port and Dispose stops. Open shows the form
 * without blocking, Fill types into its fields, and Message runs a step while a timer closes and
 * reports any message box that step raises. The assembly attribute runs the tests one at a time,
 * which they need: profile data sits in one static dictionary keyed by profile id, Api keeps the
 * last login's address in a static field, and Message searches all open forms.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using SplitMediaLabs.Xsplit.AddinFramework;
using Xunit;
using ZENRATEC.ApiBase;
using ZENRATEC.Device;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENRATEC.Tests
{
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own port and its own
        /// device.
        /// </summary>
        private readonly string port = FreePort();
        private readonly DeviceServer device;

        public PluginTests()
        {
            // admin has scope 1 and guest scope 2; the tests expect only admin to pass OK, with
            // guest getting msgUserNotAdmin.
            device = new DeviceServer("127.0.0.1:" + port, new[] { "admin:secret:1", "guest:guest:2" });
            device.Start();
        }

        public void Dispose() => device.Stop();

        /// <summary>
        /// Binding to port 0 lets the OS pick a free port. The listener is stopped at once so that
        /// the port is free again, either for the device or, in the wrong-port case, with nothing
        /// listening on it.
        /// </summary>
        private static string FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            return port;
        }

        /// <summary>
        /// This is the same resource base name that GetLocalizedText builds from the ZENRATEC
        /// namespace, so the expected texts match what the dialog shows.
        /// </summary>
        private static string Resource(string key) => Properties.Resources.ResourceManager.GetString(key);

        /// <summary>
        /// Opens the dialog as the host does
        /// </summary>
        private static ZENRATECProps Open(Channel channel, bool isEditing)
        {
            var props = new ZENRATECProps { Channel = channel, IsEditing = isEditing };
            // Show is used instead of ShowDialog so the test keeps control; DoEvents handles the
            // messages that showing queued before the test goes on.
            props.Show();
            Application.DoEvents();
            return props;
        }

        private static void Fill(ZENRATECProps props, string address, string port, string username, string password)
        {
            props.txtName.Text = address;
            props.txtPort.Text = port;
            props.txtUsername.Text = username;
            props.txtPassword.Text = password;
        }

        /// <summary>
        /// Runs the action, closing the message box that it shows; returns the box's text, or null when it shows none
        /// </summary>
        private static string Message(Action action)
        {
            // The box blocks inside ShowDialog. This WinForms timer ticks on the UI thread within
            // that modal loop every 50 ms, reads the box's single label and closes it. If no box
            // appears, text stays null.
            string text = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<frmMessageBox>().FirstOrDefault();
                    if (box == null) return;
                    text = box.Controls.OfType<Label>().Single().Text;
                    box.Close();
                };
                timer.Start();
                action();
            }
            return text;
        }

        [Fact]
        public void NewChannelShowsDefaultPortAndIcon()
        {
            using (var props = Open(new Channel(), false))
            {
                // A new channel is expected to come up with port 8080, which the discovery test
                // relies on.
                Assert.Equal("8080", props.txtPort.Text);
                Assert.Equal(new Size(50, 50), props.pictureBox1.Image.Size);
            }
        }

        [Fact]
        public void PreinstalledChannelIsResetOnce()
        {
            var channel = new Channel { Name = "preinstalled", Username = "old", IsPreInstalled = true };
            // This opens and disposes without OK. The first open of a preinstalled channel is
            // expected to reset it to defaults, so Username becomes null and IsPreInstalled false.
            Open(channel, true).Dispose();
            Assert.False(channel.IsPreInstalled);
            Assert.Null(channel.Username);

            channel.Username = "new";
            // IsPreInstalled is now false, so a second open must leave the new username alone.
            Open(channel, true).Dispose();
            Assert.Equal("new", channel.Username);
        }

        [Fact]
        public void OkWithAdminLoginSavesChannel()
        {
            var channel = new Channel();
            using (var props = Open(channel, false))
            {
                Fill(props, "127.0.0.1", port, "admin", "secret");
                Assert.Null(Message(() => props.btnOK.PerformClick()));

                Assert.Equal(DialogResult.OK, props.DialogResult);
                Assert.False(props.Visible);
                // The channel takes the address as its name and "MenuName - address" as its
                // display name.
                Assert.Equal("127.0.0.1", channel.Name);
                Assert.Equal(ZENRATECProps.MenuName + " - 127.0.0.1", channel.DisplayName);
                // The profile is keyed only by ProfileId, not by channel, so these values are
                // shared with every other channel and test.
                Assert.Equal("127.0.0.1", props.GetProfileData<string>(props.ProfileId, "Address"));
                Assert.Equal(port, props.GetProfileData<string>(props.ProfileId, "Port"));
            }
        }

        [Fact]
        public void OkWithMistakeShowsItsMessage()
        {
            // Each case lists the address, port, username, password and the resource key of the
            // expected message. The case with FreePort() has nothing listening, so the login fails
            // and the message is the same as for a wrong password. A username of " " is expected
            // to count as empty.
            var cases = new[]
            {
                ("", port, "admin", "secret", "msgIPAddressIsEmpty"),
                ("127.0.0.1", "", "admin", "secret", "msgPortIsEmpty"),
                ("127.0.0.1", "80a", "admin", "secret", "msgPortIsInvalid"),
                ("127.0.0.1", port, " ", "secret", "msgUsernameIsEmpty"),
                ("127.0.0.1", port, "admin", "", "msgPasswordEmpty"),
                ("127.0.0.1", FreePort(), "admin", "secret", "msgInvalidCredentials"),
                ("127.0.0.1", port, "admin", "wrong", "msgInvalidCredentials"),
                ("127.0.0.1", port, "guest", "guest", "msgUserNotAdmin"),
            };

            // The port taken from the tuple hides the field of the same name inside the loop.
            foreach (var (address, port, username, password, key) in cases)
            {
                using (var props = Open(new Channel(), false))
                {
                    Fill(props, address, port, username, password);
                    Assert.Equal(Resource(key), Message(() => props.btnOK.PerformClick()));
                    // A refused OK must leave the dialog open; the key names the failing case in
                    // the assertion message.
                    Assert.True(props.Visible, key);
                }
            }

            // A non-admin may still test the bandwidth, as Details does
            using (var props = Open(new Channel(), false))
            {
                Fill(props, "127.0.0.1", port, "guest", "guest");
                // Reflection is needed because OnBeforeValidate is protected. Passing true means
                // bandwidth testing, where a guest is expected to pass.
                MethodInfo validate = typeof(ZENRATECProps).GetMethod("OnBeforeValidate", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)validate.Invoke(props, new object[] { true }));
            }

            // A token that the device doesn't know has no user
            Assert.Null(Api.GetUser("unknown"));
        }

        [Fact]
        public void ReopeningFetchesTokenAndDropsItWhenDeviceIsDown()
        {
            var channel = new Channel();
            string firstToken;
            using (var props = Open(channel, false))
            {
                Fill(props, "127.0.0.1", port, "admin", "secret");
                props.btnOK.PerformClick();
                firstToken = props.oauth.AccessToken;
            }

            using (var props = Open(channel, true))
            {
                Assert.Equal("127.0.0.1", props.txtName.Text);
                Assert.Equal(port, props.txtPort.Text);
                Assert.Equal("admin", props.txtUsername.Text);
                Assert.NotNull(props.oauth.AccessToken);
                // DeviceServer hands out a new GUID on every login, so a token that differs shows
                // that reopening logged in again.
                Assert.NotEqual(firstToken, props.oauth.AccessToken);
            }

            device.Stop();
            ZENRATECProps reopened = null;
            // With the device stopped, loading the dialog is expected to show a message, drop the
            // token and keep the username.
            Assert.NotNull(Message(() => reopened = Open(channel, true)));
            Assert.Null(reopened.oauth.AccessToken);
            Assert.Equal("admin", reopened.txtUsername.Text);
            reopened.Dispose();
        }

        [Fact]
        public void DiscoveryFindsDeviceInLocalNetwork()
        {
            // Discovery probes whole subnets: run it only inside the network namespace that tests/run makes
            var addresses = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                .Select(ua => ua.Address)
                .Where(ip => ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip));
            Assert.Equal(new[] { IPAddress.Parse("10.77.0.1") }, addresses);

            using (var props = Open(new Channel(), false))
            {
                // The discovery button is not a field, so it is looked up by name through all
                // child controls.
                var discovery = (Button)props.Controls.Find("btnDiscovery", true).Single();
                props.txtName.Text = "unchanged";
                // Nothing listens on 8080 yet, so the scan finds no device and must leave the
                // address field untouched.
                Assert.Equal(Resource("msgDeviceNotFound"), Message(() => discovery.PerformClick()));
                Assert.Equal("unchanged", props.txtName.Text);

                // It listens on the dialog's default port, 8080, which is what the scan probes.
                var found = new DeviceServer("10.77.0.1:8080", new string[0]);
                found.Start();
                try
                {
                    Assert.Null(Message(() => discovery.PerformClick()));
                    Assert.Equal("10.77.0.1", props.txtName.Text);
                }
                finally
                {
                    // Stopping the device in finally frees 8080 even when an assertion fails.
                    found.Stop();
                }
            }
        }
    }
}
