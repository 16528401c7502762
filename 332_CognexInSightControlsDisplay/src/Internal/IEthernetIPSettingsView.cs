/*
 * Exposes one read-write EIPPnG5604Mode flag and an UpdateControl call.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IEthernetIPSettingsView
    {
        bool EIPPnG5604Mode
        {
            get;
            set;
        }

        void UpdateControl();
    }
}
