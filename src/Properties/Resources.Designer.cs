//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx (placeholder art).
//------------------------------------------------------------------------------

namespace MathSolver.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MathSolver.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap MathSolver
        {
            get { return (Bitmap)ResourceManager.GetObject("MathSolver", Culture); }
        }

        internal static Bitmap DorneNia2k16
        {
            get { return (Bitmap)ResourceManager.GetObject("DorneNia2k16", Culture); }
        }
    }
}
