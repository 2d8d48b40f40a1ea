namespace Media2DICOM.Properties
{
    /// <summary>
    /// Typed access to Resources.resx, whose images are blank placeholders.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Media2DICOM.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap leftCap_grey { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("leftCap_grey"); } }
        internal static System.Drawing.Bitmap rightCap_grey { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rightCap_grey"); } }
        internal static System.Drawing.Bitmap preview_placeholder { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("preview_placeholder"); } }
    }
}
