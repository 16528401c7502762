/*
 * Declares a wizard page contract with visibility and begin/end edit calls, and lists the wizard's
 * states.
 */
namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    interface IWizardControl
    {
        bool Visible { get; set; }
        void BeginEdit();
        void EndEdit();
    }

    enum WizardState
    {
        Init,
        ClassicMode,
        FENVAVELMode,
        Finished
    }
}
