using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using SplitMediaLabs.Xsplit.AddinFramework;

namespace ZENRATEC
{
    /// <summary>
    /// Looks for a ZENRATEC device in the /24 networks of this machine's IPv4 addresses
    /// </summary>
    public class ZENRATECDetect
    {
        /// <summary>
        /// Probes every host on the port in the dialog and puts the first device found into its address field
        /// </summary>
        public void Run(ZENRATECProps props)
        {
            ushort.TryParse(props.txtPort.Text.Trim(), out ushort port);

            var hosts = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                .Select(ua => ua.Address)
                .Where(ip => ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))
                .SelectMany(ip => Enumerable.Range(1, 254).Select(host =>
                {
                    byte[] bytes = ip.GetAddressBytes();
                    bytes[3] = (byte)host;
                    return new IPAddress(bytes);
                }))
                .Distinct()
                .Select(ip => (ip, client: new TcpClient()))
                .Select(h => (h.ip, h.client, connect: Task.Run(() => h.client.ConnectAsync(h.ip, port))))
                .ToList();

            // Give the whole scan about a second
            Task.WhenAny(Task.WhenAll(hosts.Select(h => h.connect)), Task.Delay(1000)).Wait();

            string found = hosts.Where(h => h.connect.Status == TaskStatus.RanToCompletion)
                .Select(h => h.ip.ToString())
                .FirstOrDefault(ip => ZENRATECProps.isURLExist($"http://{ip}:{port}"));
            hosts.ForEach(h => h.client.Close());

            if (found == null)
                frmMessageBox.Show(props.GetLocalizedText("msgDeviceNotFound"), props.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                props.txtName.Text = found;
        }
    }
}
