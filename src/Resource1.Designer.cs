namespace GUI
{
    /// <summary>
    /// Strongly typed access to the images in Resource1.resx.
    /// </summary>
    internal class Resource1
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("GUI.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap RED_LED_OFF
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RED_LED_OFF"); }
        }

        internal static System.Drawing.Bitmap RED_LED_ON
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RED_LED_ON"); }
        }
    }
}
