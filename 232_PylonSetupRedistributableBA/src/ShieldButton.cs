using System;
using System.Windows.Forms;

namespace Pylon.Setup.Redistributable.BA
{
    /// <summary>
    /// Button that shows the elevation shield when ElevationRequired is true.
    /// </summary>
    public class ShieldButton : Button
    {
        /// <summary>
        /// The shield state exists only on Windows NT 6.0 and later.
        /// </summary>
        private static readonly Version VistaVersion = new Version(6, 0);
        private bool elevationRequired;

        public ShieldButton()
        {
            // this is required for the shield image to appear
            FlatStyle = FlatStyle.System;
        }

        public bool ElevationRequired
        {
            get
            {
                return elevationRequired;
            }

            set
            {
                // Stored first, so the getter returns the requested value even on older systems or
                // when setting the state fails.
                elevationRequired = value;

                // attempt to set the elevation required state of the button on our own
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= VistaVersion)
                {
                    try
                    {
                        // Any failure is swallowed and the button simply shows no shield.
                        ButtonExtensions.SetElevationRequiredState(this, value);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
