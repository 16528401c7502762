using System;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    /// <summary>
    /// One help guide: its title and the action that opens it (either may be unset).
    /// </summary>
    public interface IHelpItem
    {
        string Title { get; }
        Action Open { get; }
    }

    /// <summary>
    /// The help guides that the help menu actions show.
    /// </summary>
    public interface IHelpItems
    {
        IHelpItem GetExplorerUserGuide();
        IHelpItem GetSupportOnWeb();
        IHelpItem GetAdapterUserGuide();
        IHelpItem GetAdapterAbout();
        IHelpItem GetReferenceGuide();
        IHelpItem GetISC7800ReferenceGuide();
        IHelpItem GetISC8000ReferenceGuide();
        IHelpItem GetIsD900Guide();
    }
}
