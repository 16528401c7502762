/*
 * Exposes a RadCheckBox as a check button to accessibility clients. The constructor sets the
 * control's accessible name and its CheckButton role through the shared utility. State then adds
 * the pressed and check flags to whatever the base button object reports.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI.Accessibility;

using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    [ComVisible( true)]
    class CheckBoxAccessibleObject : ButtonAccessibleObject
    {
        /// <summary>
        /// The utility gives the control a name built from its control and type names, and the
        /// CheckButton role, so the role does not depend on the control's own default.
        /// </summary>
        public CheckBoxAccessibleObject( RadCheckBox owner, string name) : base( owner, name)
        {
            AccessibleObjectUtility.SetAccessiblePropertiesForControl( this.Owner, AccessibleRole.CheckButton);
        }

        /// <summary>
        /// Checked maps to Checked and Indeterminate maps to Mixed. Unchecked adds nothing, so an
        /// unchecked, unpressed box reports only the base states.
        /// </summary>
        public override AccessibleStates State
        {
            get
            {
                var state = base.State;

                var checkBox = (RadCheckBox)Owner;
                if( checkBox.ButtonElement.IsMouseDown)
                {
                    state |= AccessibleStates.Pressed;
                }
                switch (checkBox.ButtonElement.CheckState)
                {
                    case CheckState.Checked:
                        state |= AccessibleStates.Checked;
                        break;

                    case CheckState.Indeterminate:
                        state |= AccessibleStates.Mixed;
                        break;
                }
            
                return state;
            }
        }
    }
}
