/*
 * Exported as an IMenuAction for the container to discover, this command adds only an OnExecute
 * override, which passes each invocation to Grouping.UnGroup and ignores its argument.
 */
namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using System.Composition;

    [Export(typeof(IMenuAction))]
    internal class UngroupAction : HmiAction
    {
        #region Methods

        protected override void OnExecute(object obj)
        {
            Grouping.UnGroup();
        }
        #endregion
    }
}
