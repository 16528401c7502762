using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.Extensions;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// A control based on <see cref="DropDownList"/> that wraps and holds a Combobox for selecting the image input.
    /// The added extra functionality is the ability to show the image selected in the combobox on the video display. It also
    /// notifies the context pane that the image has changed so the contract can be updated.
    /// This Combobox will not to show up if only the acqusition image is selectable.
    /// </summary>
    public class ImageDropdownControl : DropDownList
    {
        #region Data Members
        private IInspectMyPartManager mContract;
        private EasyBuilderTool mTool;
        private EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// Initializes the <see cref="ImageDropdownControl"/> with information needed to properly bind the image selection.
        /// </summary>
        /// <param name="focusTool">The tool that contains the ImageSourceLocation</param>
        /// <param name="easyBuilderSystem">The object representing the easybuilder system. It is used to help get all available images.</param>
        /// <param name="contract">The contract that houses this control so that we can call UpdateInputImage on it.</param>
        public void Init(EasyBuilderTool focusTool, EasyBuilderSystem easyBuilderSystem, IInspectMyPartManager contract)
        {
            mContract = contract;
            mTool = focusTool;
            mEasyBuilderSystem = easyBuilderSystem;
            InitLoadInputImageComboBox();
        }
        #endregion

        /// <summary>
        /// On every call the selection is set while the handler is detached, so
        /// loading does not write back to the tool.
        /// </summary>
        public void InitLoadInputImageComboBox()
        {
            this.SelectedIndexChanged -= CboInputImageSelectedIndexChanged;
            this.Items.Clear();
            var imageItems = mEasyBuilderSystem.GetAvailableImages(mTool);
            this.AddRange(imageItems);
            // The control is editable only while the camera is in Primary state.
            this.Enabled = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Primary);
            // With no item matching the tool's current source, FindIndex gives -1 and nothing is
            // selected.
            this.SelectedIndex = Array.FindIndex(imageItems, (item) => item.CellLocation.Equals(
                                                 mTool.ImageSourceLocation));
            this.SelectedIndexChanged += CboInputImageSelectedIndexChanged;
        }

        /// <summary>
        /// Determines whether or not to show this control based on whether or not selectable image locations are available.
        /// </summary>
        /// <returns>True if more than one image is selectable and the tool is not a color tool; otherwise, false.</returns>
        public bool IsSupported
        {
            get
            {
                // Requires Init first, and mTool must be an EasyBuilderNamedSnippet or the cast
                // throws. The "Color" match is case-sensitive.
                return (this.Items.Count > 1 && !(((EasyBuilderNamedSnippet)mTool).Name.Contains("Color")));
            }
        }
        #region Events
        private void CboInputImageSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Order matters: hide the old input image, switch the source, show the new one,
                // then let the contract update.
                mTool.ShowInputImage(false);
                var selectedItem = this.SelectedValue as ImageItem;
                mTool.ImageSourceLocation = selectedItem.CellLocation;
                mTool.ShowInputImage(true);
                mContract.UpdateInputImage();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user in an error box rather than escaping the
                // selection event.
                SolmetorMessageBox.Show(ex.Message, Resources.EZBuilderView.GeneralStringError,
                              SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }
        #endregion
    }
}
