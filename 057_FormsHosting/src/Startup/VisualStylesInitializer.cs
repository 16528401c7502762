/*
 * Enables Windows Forms visual styles as an initialization step, and keeps a static Instance field
 * with helpers that read it or test it for null.
 */
namespace Startup
{
    using Cognex.Designer.Core;
    using System.Windows.Forms;

    internal class VisualStylesInitializer : IInitialization
    {
        internal static VisualStylesInitializer Instance;

        public bool Initialize()
        {
            // Visual styles only apply to controls created after this call, so it must run before
            // any form or control is built.
            Application.EnableVisualStyles();
            return true;
        }

        public VisualStylesInitializer()
        {
        }

        internal static bool IsInstanceNull()
        {
            return Instance == null;
        }

        internal static VisualStylesInitializer GetInstance()
        {
            return Instance;
        }
    }
}
