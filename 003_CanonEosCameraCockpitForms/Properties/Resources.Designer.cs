namespace Canon.Eos.CameraCockpit.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's images, from Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Canon.Eos.CameraCockpit.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap 退出1
        {
            get { return (Bitmap)ResourceManager.GetObject("退出1", Culture); }
        }

        internal static Bitmap 查询1
        {
            get { return (Bitmap)ResourceManager.GetObject("查询1", Culture); }
        }

        internal static Bitmap TBar
        {
            get { return (Bitmap)ResourceManager.GetObject("TBar", Culture); }
        }

        internal static Bitmap 项目分派1
        {
            get { return (Bitmap)ResourceManager.GetObject("项目分派1", Culture); }
        }
    }
}
