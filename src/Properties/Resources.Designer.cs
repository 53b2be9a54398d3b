namespace ZENRATEC.Properties
{
    /// <summary>
    /// Strongly-typed access to the plug-in's images in Resources.resx
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("ZENRATEC.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Drawing.Bitmap zenratec_menu_icon =>
            (global::System.Drawing.Bitmap)ResourceManager.GetObject("zenratec_menu_icon");

        internal static global::System.Drawing.Bitmap zenratec_properties_icon =>
            (global::System.Drawing.Bitmap)ResourceManager.GetObject("zenratec_properties_icon");
    }
}
