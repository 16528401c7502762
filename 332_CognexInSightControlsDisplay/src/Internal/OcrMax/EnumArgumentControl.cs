using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Controls.UI;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// This class represents an enumeration based OCR Max argument as a dropdownlist.
    /// </summary>
    internal class EnumArgumentControl : Cognex.InSight.Controls.UI.DropDownList, IFunctionArgumentControl
    {
        private readonly EnumArgument mArgument = null;
        /// <summary>
        /// Starting with an empty handler lets the event be invoked without a null check.
        /// </summary>
        private event EventHandler mSelectedIndexChanged = (object o, EventArgs e) => { };

        /// <summary>
        /// Constructor for the EnumArgumentControl.
        /// </summary>
        /// <param name="argument">The argument this control represents.</param>
        public EnumArgumentControl(EnumArgument argument)
        {
            // Changes are applied during the Changing phase, so the argument is already updated
            // when SelectedIndexChanged notifies subscribers.
            this.SelectedIndexChanging += EnumArgumentControl_SelectedIndexChanging;
            this.SelectedIndexChanged += EnumArgumentControl_SelectedIndexChanged;
            this.DropDownStyle = RadDropDownStyle.DropDownList;
            this.Items.SafeClear();
            // Each list item shows the item's ToString, which is the enum name, and keeps the
            // EnumItem itself as its value, so that SelectedValue can match items by reference.
            this.Items.AddRange(argument.Items.Select(o => new RadListDataItem(o.ToString(), o)));
            // Selection happens before the argument is assigned, so the Changing handler does not
            // write the value back during construction.
            this.SelectedValue = argument.SelectedItem;
            this.mArgument = argument;
        }

        private void EnumArgumentControl_SelectedIndexChanging(object sender, PositionChangingCancelEventArgs e)
        {
            if (null != mArgument)
            {
                // Writing back the EnumItem stored in the list keeps reference equality with the
                // argument's items.
                this.mArgument.SelectedItem = this.Items[e.Position].Value;
            }
        }

        private void EnumArgumentControl_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Subscribers are told only after the selection change has finished.
            this.mSelectedIndexChanged(this, EventArgs.Empty);
        }

        #region IFunctionArgumentControl Members

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.FormsControl property
        /// by returning the control itself, since this control exposes winforms functionality.
        /// </summary>
        public Control FormsControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.ValueChanged event
        /// by reporting back changes of the selected index.
        /// </summary>
        public new event EventHandler ValueChanged
        {
            add
            {
                this.mSelectedIndexChanged += value;
            }
            remove
            {
                this.mSelectedIndexChanged -= value;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.FunctionArgument property
        /// by returning the passed in FunctionArgument object.
        /// </summary>
        public FunctionArgument FunctionArgument
        {
            get
            {
                return this.mArgument;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.UpdateValue method
        /// by syncing the control with the FunctionArgument object this class has
        /// been passed.
        /// </summary>
        public new void UpdateValue()
        {
            this.SelectedValue = this.mArgument.SelectedItem;
        }

        #endregion
    }
}
