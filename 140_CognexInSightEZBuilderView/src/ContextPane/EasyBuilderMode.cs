namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public enum EasyBuilderMode 
    {
        // Normal Mode means that all appsteps are allowed
        Normal,
        // LockedStep Mode means no appsteps are allowed to be changed.
        LockedStep,
    };

    // This delegate is used by the EasyBuilder To notify parts of the UI Controls that
    // are not explicitly hooked up and disable their 
    // controls when a new action is taken (like adding a new tool).
    public delegate void EasyBuilderModeChange(object sender, EasyBuilderMode mode);
}
