using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BridaVex.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    var manager = new ResourceManager("BridaVex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap btnDelete2Small => (Bitmap)ResourceManager.GetObject("btnDelete2Small", resourceCulture);

        internal static Bitmap cmdsTran => (Bitmap)ResourceManager.GetObject("cmdsTran", resourceCulture);

        internal static Bitmap ConfigBody => (Bitmap)ResourceManager.GetObject("ConfigBody", resourceCulture);

        internal static Bitmap F16Form => (Bitmap)ResourceManager.GetObject("F16Form", resourceCulture);

        internal static Bitmap KeyFileBody => (Bitmap)ResourceManager.GetObject("KeyFileBody", resourceCulture);

        internal static Bitmap redArrow => (Bitmap)ResourceManager.GetObject("redArrow", resourceCulture);

        internal static Bitmap redArrow1 => (Bitmap)ResourceManager.GetObject("redArrow1", resourceCulture);

        internal static Bitmap redArrow2 => (Bitmap)ResourceManager.GetObject("redArrow2", resourceCulture);

        internal static Bitmap redArrow3 => (Bitmap)ResourceManager.GetObject("redArrow3", resourceCulture);

        internal static Bitmap redArrow4 => (Bitmap)ResourceManager.GetObject("redArrow4", resourceCulture);

        internal static Bitmap redArrow5 => (Bitmap)ResourceManager.GetObject("redArrow5", resourceCulture);

        internal static Bitmap redArrow6 => (Bitmap)ResourceManager.GetObject("redArrow6", resourceCulture);

        internal static Bitmap TheatersBody => (Bitmap)ResourceManager.GetObject("TheatersBody", resourceCulture);
    }
}
