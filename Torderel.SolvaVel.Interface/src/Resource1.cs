/*
 * Gives typed access to the assembly's image resources through one ResourceManager that is created
 * on first use and then reused.
 */
using System.Drawing;
using System.Resources;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Images of the interface assembly (Resource1.resx).
    /// </summary>
    internal static class Resource1 {
        private static ResourceManager resourceManager;

        private static ResourceManager ResourceManager {
            get { return resourceManager ?? (resourceManager = new ResourceManager("Torderel.SolvaVel.Interface.Resource1", typeof(Resource1).Assembly)); }
        }

        internal static Bitmap FI_Ok_16x16 {
            // GetObject returns null for an absent name, and the cast then yields null.
            get { return (Bitmap)ResourceManager.GetObject("FI_Ok_16x16"); }
        }
    }
}
