/*
 * Forwards a newly set FTP port to the display control before the base form stores it, and adds a
 * private parameterless constructor that chains to the three-argument constructor with nulls.
 */
using Cognex.Explorer.Demos;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;

namespace Cognex.Explorer.InSight.JobView
{
    public partial class JobViewForm : ViewForm, IJobView, IPaletteOwner, IToolWindowProvider, IDemoConfigurationViewForm,
        ISolmetorEasyBuilderConnectionModeProvider
    {
        /// <summary>
        /// Only the setter is overridden, so reads still use the base getter.
        /// </summary>
        public override int FtpPort
        {
            set
            {
                mDisplay.FtpPort = value;
                base.FtpPort = value;
            }
        }

        /// <summary>
        /// Passes null for all three arguments.
        /// </summary>
        private JobViewForm() : this(null, null, null)
        {
        }
    }
}
