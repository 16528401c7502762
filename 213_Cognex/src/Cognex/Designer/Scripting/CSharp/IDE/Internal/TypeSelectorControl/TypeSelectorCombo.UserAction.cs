namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public partial class TypeSelectorCombo
    {
        /// <summary>
        /// What last changed the combo box's text or selection.
        /// </summary>
        private enum UserAction
        {
            NotDefined,
            UpdatedByKbd,
            UpdatedByKbdUpDownPgUpPgDn,
            SelectedInteractively,
            UpdatedByTextLock
        }
    }
}
