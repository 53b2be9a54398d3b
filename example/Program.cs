// Example host: does the host's part for the plug-in and no more. Its menu sets up a new ZENRATEC
// channel and reopens each saved one; it starts with one preinstalled channel, as the host ships one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SplitMediaLabs.StreamingSdk;
using ZENRATEC;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var channels = new List<Channel> { new Channel { Name = ZENRATECProps.MenuName, DisplayName = ZENRATECProps.MenuName, IsPreInstalled = true } };
            var main = new Form { Text = "Example host", ClientSize = new Size(480, 240) };
            var broadcast = new ToolStripMenuItem("Broadcast");
            var menu = new MenuStrip();
            menu.Items.Add(broadcast);
            main.Controls.Add(menu);
            main.MainMenuStrip = menu;

            void Open(Channel channel, bool isEditing)
            {
                using (var props = new ZENRATECProps { Channel = channel, IsEditing = isEditing })
                {
                    if (props.ShowDialog(main) == DialogResult.OK && !channels.Contains(channel))
                        channels.Add(channel);
                }
                Fill();
            }

            void Fill()
            {
                broadcast.DropDownItems.Clear();
                broadcast.DropDownItems.Add("Set up a new output: " + ZENRATECProps.MenuName, ZENRATECProps.ServiceIcon, (s, e) => Open(new Channel(), false));
                broadcast.DropDownItems.Add(new ToolStripSeparator());
                foreach (Channel channel in channels)
                    broadcast.DropDownItems.Add(channel.DisplayName, null, (s, e) => Open(channel, true));
            }

            Fill();
            Application.Run(main);
        }
    }
}
