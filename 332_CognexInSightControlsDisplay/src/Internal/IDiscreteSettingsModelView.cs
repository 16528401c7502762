/*
 * Exposes the read-write de-energize-outputs-while-offline value, a write-only enabled state for
 * it, and an Initialize call.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDiscreteSettingsModelView
    {
        bool DeEnergizeOutputsWhileOffline
        {
            get; set;
        }

        bool DeEnergizeOutputsWhileOfflineEnabled
        {
            set;
        }

        void Initialize();
    }
}
