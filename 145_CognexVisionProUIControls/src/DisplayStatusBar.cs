using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MivaNix;
using EventArgs = System.EventArgs;
using Font = System.Drawing.Font;
using MivaNix.Display;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// DisplayStatusBar is a Display Control Status control that displays the mouse position
    /// in the user's choice of space, the pixel value at the current mouse position,
    /// and the zoom factor.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Cognex.VisionProUI.Controls.DisplayStatusBar))]
    public class DisplayStatusBar : EditControlBase
    {
        //
        // private constant instance variables
        //
        internal const int CbShowDropDown = 0x14F;

        //
        // private instance variables
        //

        private bool _mAllowSpaceChange;                    // true if external UI allows user to change space
        private DisplayControlBase _mDisplay;               // the aggregate display
        private DisplayControlBase _pendingDisplayToApply;  // DisplayControl to be applied when handle created.
        private IImage _mImage;                             // displayed image of the display
        private CoordinateSpaceTree _mImageTree2D;          // _mImage space tree
        private double _mMouseX;                            // horizontal position of the mouse
        private double _mMouseY;                            // vertical position of the mouse
        private ITransform2D _mPixelFromMouse;              // transform pixel space from mouse space
        private ITransform2D _mSelected2DFromMouse;         // transform selected 2d space from mouse space
        private bool _mSelected3DzIsParallelToPixel;        // true if selected 3D z-values and pixel z-values match
        private bool _mShowValue;                           // true if displaying the color pixel value
        private bool _mShowZoom;                            // true if displaying the zoom value
        private string _mSpaceName2D;                       // the selected 2D space name
        private string _mSpaceName3D;                       // the selected 3D space name
        private string _mStrSpace;                          // displays the space label text
        private string _mStrSpaceNotFound;                  // displays value of RkDisplayStatusBarMousePanelError
        private string _mStrValue;                          // displays pixel value string
        private string _mStrZoom;                           // the displayed zoom label

        private IContainer components;
        private StatusStrip ctlStatusStrip;
        private ToolStripStatusLabel lblPosition;
        private ToolStripDropDownButton btnSpaceSelect;
        private ToolStripStatusLabel lblZoom;
        private ToolStripStatusLabel lblValue;
        private ComboBox cboSpaceNames;
        private ToolStripDropDownButton btnDimensions;

        // user32 interop import for showing dropdown
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        internal static extern IntPtr SendMessage(IntPtr handleToWindow, uint message, UIntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Creates a new instance of the DisplayStatusBar class.
        /// </summary>
        public DisplayStatusBar()
            : this(false, false)
        {
        }

        /// <summary>
        /// DisplayStatusBar constructor.
        /// </summary>
        /// <param name="subjectInUse">By default this flag is set to false. If true, then
        /// the delegate queueing needs to be enabled as otherwise it can cause problems at
        /// runtime execution, for example, during display run-time execution
        /// redraw/invalidations may be triggered by worker threads. The enableDelegateQueuing
        /// should be false.
        /// </param>
        /// <param name="enableDelegateQueuing">Specify whether to enable delegate
        /// queueing. By default this flag is set to false.</param>        
        public DisplayStatusBar(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();

            // Initalize instance variables
            _pendingDisplayToApply = null;
            _mDisplay = null;
            _mImage = null;
            _mImageTree2D = null;
            _mPixelFromMouse = null;
            _mSelected2DFromMouse = null;
            _mSelected3DzIsParallelToPixel = false;
            // "*\\#" is the full name of the image root, and it is the space shown by default.
            _mSpaceName2D = "*\\#";
            _mSpaceName3D = "*\\#";
            _mMouseX = 0.0;
            _mMouseY = 0.0;
            _mShowZoom = true;
            _mShowValue = true;
            _mAllowSpaceChange = true;

            _mStrSpace = GetLocalText("RkSimpleColorSpaceLabel") + " ";
            _mStrZoom = GetLocalText("RkDisplayStatusBarZoomPanel") + " ";
            _mStrValue = GetLocalText("RkDisplayStatusBarValue") + " ";
            _mStrSpaceNotFound = GetLocalText("RkDisplayStatusBarMousePanelError");
            btnDimensions.ToolTipText = GetLocalText("RkDisplayStatusBarTipDimensions");
            lblPosition.ToolTipText = GetLocalText("RkDisplayStatusBarTipMousePanel");
            btnSpaceSelect.ToolTipText = GetLocalText("RkDisplayStatusBarTipDropDown");
            lblZoom.ToolTipText = GetLocalText("RkDisplayStatusBarTipZoomPanel");
            lblValue.ToolTipText = GetLocalText("RkDisplayStatusBarTipPelPanel");

            SubjectInUse = subjectInUse;
            // In the designer there is no display, so placeholder text ("--") is drawn once to
            // show the layout.
            if (IsDesignMode)
            {
                RenderPositionAndValue2D(0.0, 0.0);
                RenderZoomSafely();
            }
        }

        private String _mStr2D = "2D";
        private String _mStr3D = "3D";

        /// <summary>
        /// Get or set if user may change coordinate space from user interface element
        /// </summary>
        [DefaultValue(true)]
        public Boolean AllowUserSpaceChange
        {
            get
            {
                return _mAllowSpaceChange;
            }
            set
            {
                if (_mAllowSpaceChange == value)
                {
                    return;
                }
                _mAllowSpaceChange = value;
                btnSpaceSelect.Visible = _mAllowSpaceChange;
                // The dimensions button needs both a non-regular mode and permission to change the
                // space.
                btnDimensions.Visible = (!IsRegularMode()) && _mAllowSpaceChange;
            }
        }

        /// <summary>
        /// Gets or sets the name of the displayed coordinate space.
        /// </summary>
        public string CoordinateSpaceName
        {
            get
            {
                return _mSpaceName2D;
            }
            set
            {
                // An empty name keeps the current space, but the transforms and labels are still
                // refreshed.
                if (value != "")
                {
                    _mSpaceName2D = value;
                }
                // The pixel transform is updated before the selected-space transform, and both
                // before rendering, so the labels use the new space.
                UpdatePixelFromMouseSafely();
                UpdateSelected2DFromMouseSafely(_mSpaceName2D);
                RenderZoomSafely();
                RenderPositionAndValueSafely(_mMouseX, _mMouseY);
            }
        }

        /// <summary>
        /// Gets or sets the display control to use with this status bar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DisplayControlBase DisplayControl
        {
            get
            {
                // Return the "pending" display if setting it has been deferred.
                return _pendingDisplayToApply == null ? _mDisplay : _pendingDisplayToApply;
            }
            set
            {
                // A null value, or a display whose handle already exists, is applied at once. Any
                // other display is applied from its HandleCreated event.
                if (value == null || value.IsHandleCreated)
                {
                    SetDisplay(value);
                }
                else
                {
                    // Avoid deadlock by deferring setting the display until its handle is created.
                    _pendingDisplayToApply = value;
                    value.HandleCreated += new EventHandler(OnDisplayHandleCreated);
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag indicating the value pane is displayed.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowPixelValuePane
        {
            get
            {
                return _mShowValue;
            }
            set
            {
                if (_mShowValue == value)
                {
                    return;
                }
                _mShowValue = value;
                lblValue.Visible = _mShowValue;
                // The value text is rendered again on showing, because it is not updated while the
                // pane is hidden.
                if (lblValue.Visible)
                {
                    RenderPositionAndValueSafely(_mMouseX, _mMouseY);
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag indicating the zoom pane is displayed.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowZoomPane
        {
            get
            {
                return _mShowZoom;
            }
            set
            {
                if (_mShowZoom == value)
                {
                    return;
                }
                _mShowZoom = value;
                lblZoom.Visible = _mShowZoom;
                // The zoom text is also not kept current while hidden, so it is rendered again
                // when the pane is shown.
                if (_mShowZoom)
                {
                    RenderZoomSafely();
                }
            }
        }

        /// <summary>
        /// Handle change in subject
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            // While the subject is in use, the space editing UI is hidden. If the combo box is
            // open, focus is moved off it before it is hidden.
            if (SubjectInUse)
            {
                btnSpaceSelect.Visible = false;
                btnDimensions.Visible = false;
                if (cboSpaceNames.Visible)
                {
                    ctlStatusStrip.Focus();
                    cboSpaceNames.Visible = false;
                }
            }
            else if (_mAllowSpaceChange)
            {
                btnSpaceSelect.Visible = true;
                btnDimensions.Visible = !IsRegularMode();
            }

            base.SubjectInUseChanged();
        }

        /// <summary>
        /// Takes the string value of a selected space and assigns it
        /// to the appropriate space property.
        /// </summary>
        /// <param name="sArg"></param>
        private void AssignSpaceName(String sArg)
        {
            if (sArg == "")
            {
                // "Electric" in Tag is the guard flag. While Tag is not empty,
                // OnCboSpaceNamesSelectedIndexChanged and OnCboSpaceNamesLostFocus return at once,
                // so the programmatic Text and SelectedIndex changes here do not loop back into
                // AssignSpaceName. Tag must be set back to "" afterwards, or user picks stop
                // working.
                cboSpaceNames.Tag = "Electric";
                cboSpaceNames.Text = _mSpaceName2D;
                cboSpaceNames.SelectedIndex = -1;
                cboSpaceNames.Tag = "";
            }
            else
            {
                CoordinateSpaceName = sArg;
            }
        }

        /// <summary>
        /// Handle changes to the structure of either the user display tree
        /// or the user pixel tree
        /// </summary>
        private void DisplaySpaceHasChanged()
        {
            // update space transform
            UpdatePixelFromMouseSafely();
            UpdateSelected2DFromMouseSafely(_mSpaceName2D);

            RenderPositionAndValueSafely(_mMouseX, _mMouseY);
            RenderZoomSafely();
        }

        /// <summary>
        /// Returns localized text for the given string ID name.
        /// </summary>
        /// <param name="sKeyString">String name of the string ID resource to check.</param>
        /// <returns>The localized string.</returns>
        private string GetLocalText(string sKeyString)
        {
            return Resources.ResourceManager.GetString(sKeyString);
        }

        /// <summary>
        /// Returns the terminal name of the given fully qualified space name.
        /// </summary>
        /// <param name="sFullName">The space name.</param>        
        private String GetShortSpaceName(String sFullName)
        {
            String strShortName = "";
            // The short name is the text after the last backslash. For example, "*\\#\\@" gives
            // "@", and a name with no backslash is returned whole.
            Int32 iIndex = sFullName.LastIndexOf(@"\");
            if (iIndex == -1)
            {
                strShortName = sFullName;
            }
            else
            {
                strShortName = sFullName.Substring(iIndex + 1);
            }

            return strShortName;
        }

        /// <summary>
        /// Handle changes to the structure of _mImage, but
        /// there's no need to respond to a new image.
        /// </summary>
        private void ImageSpaceHasChanged()
        {
            // Only the selected-space transform depends on the image tree. The pixel-from-mouse
            // transform comes from the display and is left unchanged here.
            UpdateSelected2DFromMouseSafely(_mSpaceName2D);

            RenderPositionAndValueSafely(_mMouseX, _mMouseY);
            RenderZoomSafely();
        }

        /// <summary>
        /// Handle changes to the structure of _mImage that
        /// result in a new tree.
        /// </summary>
        private void ImageTree2DHasChanged()
        {
            // The handlers are moved from the old tree object to the new one. _mImage is not null
            // here, because this is reached only through OnImageChanged, which is attached only to
            // a non-null image.
            UnsubscribeFromImageTreeEvents();
            _mImageTree2D = _mImage.CoordinateSpaceTree;
            SubscribeToImageTreeEvents();
            UpdateSelected2DFromMouseSafely(_mSpaceName2D);

            RenderPositionAndValueSafely(_mMouseX, _mMouseY);
        }

        /// <summary>
        /// Returns true if display is in Range2D mode.
        /// </summary>
        private bool IsRange2DMode()
        {
            return false;
        }

        /// <summary>
        /// Returns true if display is in regular mode.
        /// </summary>
        private bool IsRegularMode()
        {
            return true;
        }

        /// <summary>
        /// Returns true if sComboSpaceName leads to a space
        /// in the _mImage tree with the same name.
        /// This is used to help draw special ComboBox items.
        /// </summary>
        /// <param name="sComboSpaceName"></param>
        /// <returns></returns>
        private bool IsSelectedSpaceName(String sComboSpaceName)
        {
            // Without an image, no entry is drawn in bold.
            if (_mImage == null)
            {
                return false;
            }

            bool bIsSelected = false;

            try
            {
                // easier to get local image space with shortest name
                String sImageSpaceName = _mImage.SelectedSpaceName;
                // Names found from the image's selected space get the "*\\#\\" prefix so they can
                // be compared with the combo entries, which carry the same prefix. "#" is the
                // image root itself, so its full name "*\\#" is added by hand.
                StringCollection scChildNames2D = _mImage.CoordinateSpaceTree.FindNames(sImageSpaceName);
                for (int index = scChildNames2D.Count, i = 0; i < index; i++)
                {
                    scChildNames2D[i] = "*\\#\\" + scChildNames2D[i];
                }
                if (sImageSpaceName == "#")
                {
                    scChildNames2D.Add("*\\#");
                }

                bIsSelected = (scChildNames2D.IndexOf(sComboSpaceName) != -1);
            }
            catch (Exception)
            {
                // what happened? don't know. return false.
            }
            return bIsSelected;
        }

        /// <summary>
        /// Handle click event on the Dimensions menu item object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnDimensionsClick(Object sender, EventArgs e)
        {
            if (String.Equals(_mStr2D, btnDimensions.Text))
            {
                btnDimensions.Text = _mStr3D;
                // These Text changes are guarded the same way so that switching the 2D/3D label
                // does not count as a user choosing a space.
                cboSpaceNames.Tag = "Electric";
                cboSpaceNames.Text = _mSpaceName3D;
                cboSpaceNames.Tag = "";
            }
            else
            {
                btnDimensions.Text = _mStr2D;
                cboSpaceNames.Tag = "Electric";
                cboSpaceNames.Text = _mSpaceName2D;
                cboSpaceNames.Tag = "";
            }   
            RenderPositionAndValueSafely(_mMouseX, _mMouseY);
            RenderZoomSafely();
        }

        /// <summary>
        /// Handle click event on the space dropdown object.
        /// First builds the 2D dropdown list,
        /// then selects the currently active space.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnSpaceSelectClick(Object sender, EventArgs e)
        {
            if (_mDisplay == null)
            {
                return;
            }

            // Clearing the Tag first lets Items.Clear and the SelectedIndex change below go
            // through the normal handlers. The guard is set again only just before the combo box
            // is shown and focused.
            cboSpaceNames.Tag = "";
            cboSpaceNames.Items.Clear();

            // manually add in names in the _mDisplay and _mDisplay->UserPixelTree

            String sNameFrom2D = "";
            // 200 is the minimum drop-down width. Only names from the image tree can widen it.
            Int32 iDropWidth = 200;

            // For measuring strings
            using (Graphics grGraphics = this.CreateGraphics())
            {
                // Manually add in the root, #, and * spaces of the context tree
                cboSpaceNames.Items.Add("*");
                cboSpaceNames.Items.Add("*\\#");
                sNameFrom2D = _mSpaceName2D;

                // First find the spaces from the image
                if (_mImage != null)
                {
                    // "@" is listed only when an image exists. The image children come first, so
                    // that their widths set the dropdown width.
                    cboSpaceNames.Items.Add("*\\#\\@");

                    // When we enumerate all child names below, we will not encounter the root of the
                    // _mImage space tree, "#", nor "^", the immediate parent of "#".  We, however, must
                    // account for the fact that _mImage root is a child of the display control's 
                    // context tree by adding prefixes "*" and "*\#" to the immediate child names of 
                    // _mImage root while we avoid unnecessary duplication in the dropdown list.

                    foreach (String currentSpace in _mImage.CoordinateSpaceTree.AllChildNames("^", SpaceTreePathnameConstants.Relative, true))
                    {
                        String currentSpaceToAdd = "*\\#\\" + currentSpace;

                        // The same relative name can come from both the image tree and
                        // UserPixelTree. The Contains check keeps each full name only once.
                        if (!cboSpaceNames.Items.Contains(currentSpaceToAdd))
                        {
                            cboSpaceNames.Items.Add(currentSpaceToAdd);

                            SizeF sftextSize = grGraphics.MeasureString(currentSpaceToAdd, cboSpaceNames.Font);
                            if (sftextSize.Width > iDropWidth)
                            {
                                // The width is rounded to the nearest whole pixel, so a 243.6 wide
                                // name sets the width to 244.
                                iDropWidth = Convert.ToInt32(sftextSize.Width);
                            }
                        }
                    }
                }

                // now the spaces from the root space
                foreach (String currentSpace in _mDisplay.UserDisplayTree.AllChildNames("^", SpaceTreePathnameConstants.Relative, true))
                {
                    String currentSpaceToAdd = "*\\" + currentSpace;
                    if (!cboSpaceNames.Items.Contains(currentSpaceToAdd))
                    {
                        cboSpaceNames.Items.Add(currentSpaceToAdd);
                    }
                }

                // now the spaces from UserPixelTree
                foreach (String currentSpace in _mDisplay.UserPixelTree.AllChildNames("^", SpaceTreePathnameConstants.Relative, true))
                {
                    String currentSpaceToAdd = "*\\#\\" + currentSpace;
                    if (!cboSpaceNames.Items.Contains(currentSpaceToAdd))
                    {
                        cboSpaceNames.Items.Add(currentSpaceToAdd);
                    }
                }

                // preselect current parameter, independent of form
                int selectionIndex = -1;
                // The first item that equals the selected name, or whose last path segment equals
                // it, is preselected. A short name such as "@" therefore still matches "*\\#\\@".
                for (Int32 i = 0; i < cboSpaceNames.Items.Count; i++)
                {
                    string item = cboSpaceNames.Items[i].ToString();
                    if (item == sNameFrom2D)
                    {
                        selectionIndex = i;
                        break;
                    }
                    // For an item with no backslash, LastIndexOf returns -1 and Substring(0)
                    // compares the whole item.
                    int index = item.LastIndexOf(@"\");
                    if (item.Substring(index + 1) == sNameFrom2D)
                    {
                        selectionIndex = i;
                        break;
                    }
                }
                cboSpaceNames.SelectedIndex = selectionIndex;

            }

            cboSpaceNames.Tag = "Electric";
            cboSpaceNames.Visible = true;
            // The combo box is laid over the position label and the space button, and is 2 pixels
            // wider than the two together.
            cboSpaceNames.Width = lblPosition.Width + btnSpaceSelect.Width + 2;
            cboSpaceNames.Top = ctlStatusStrip.Top;
            cboSpaceNames.Left = lblPosition.Bounds.Left;
            cboSpaceNames.Focus();
            cboSpaceNames.DropDownWidth = iDropWidth;
            // Sending CbShowDropDown with a wParam of 1 opens the list straight away, so one click
            // on the button both shows the combo box and drops it down. The Tag is still
            // "Electric" at this point, so selection and focus events raised while the list opens
            // are ignored.
            SendMessage(cboSpaceNames.Handle, CbShowDropDown, (UIntPtr)1, IntPtr.Zero);
            cboSpaceNames.Tag = "";
        }

        /// <summary>
        /// Handle OnDrawItem event for the cboSpaceNames list box, using bold type
        /// to draw selected space names (i.e. names found by looking up from bottom of _mImage tree).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCboSpaceNamesDrawItem(Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // An index of -1 comes with an empty selection, and there is no item text to draw.
            if (e.Index == -1)
            {
                return;
            }

            ComboBox cbCombo = (ComboBox)sender;
            String sName = cbCombo.Items[e.Index].ToString();
            bool bIsSelected = IsSelectedSpaceName(sName);
            using (SolidBrush br = new SolidBrush(e.ForeColor))
            {
                // Names that lead to the image's selected space are drawn in bold.
                Font font = (bIsSelected) ? new Font(e.Font, FontStyle.Bold) : e.Font;
                if (font == null)
                {
                    font = e.Font;
                }
                e.DrawBackground();
                e.Graphics.DrawString(cbCombo.Items[e.Index].ToString(), font, br, e.Bounds);
                e.DrawFocusRectangle();
                if (font != e.Font)
                {
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Handle KeyPress event on the cboSpaceNames object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCboSpaceNamesKeyPress(Object sender, KeyPressEventArgs e)
        {
            char cCh = e.KeyChar;
            if ((cCh != '\n') && (cCh != '\r'))
            {
                return;
            }

            // Only Enter commits the choice. The focus is moved to the status strip before the
            // combo box is hidden, so the box does not keep keyboard focus while invisible.
            ctlStatusStrip.Focus();
            cboSpaceNames.Visible = false;

            String sArg = cboSpaceNames.Text;
            AssignSpaceName(sArg);
        }

        /// <summary>
        /// Handle the LostFocus event on the cboSpaceNames object, which
        /// doesn't need casting because it's declared as a member variable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCboSpaceNamesLostFocus(Object sender, EventArgs e)
        {
            // Returns early while a programmatic update is running (non-empty Tag). It also
            // returns when the display is gone or has no handle yet, because AssignSpaceName would
            // go on to ask that display for transforms.
            if ((cboSpaceNames.Tag.ToString() != "")
                || (_mDisplay == null)
                || _mDisplay.IsDisposed
                || !_mDisplay.IsHandleCreated)
            {
                return;
            }

            cboSpaceNames.Visible = false;
            String stArg = cboSpaceNames.Text;
            AssignSpaceName(stArg);
        }

        /// <summary>
        /// Handle SelectedIndexChange event on the cboSpaceNames object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCboSpaceNamesSelectedIndexChanged(Object sender, EventArgs e)
        {
            // A non-empty Tag means the index was changed by this control's own code, not by the
            // user.
            if (cboSpaceNames.Tag.ToString() != "")
            {
                return;
            }

            cboSpaceNames.Visible = false;

            String sArg = "";
            int iIndex = cboSpaceNames.SelectedIndex;
            // A SelectedIndex of -1 means the user typed a name instead of picking one, so the
            // typed text is used as the space name.
            if (iIndex < 0)
            {
                sArg = cboSpaceNames.Text;
            }
            else
            {
                sArg = cboSpaceNames.Items[iIndex].ToString();
            }
            AssignSpaceName(sArg);

        }

        /// <summary>
        /// Handle click events on status bar. Coordinate space pick list will
        /// normally lose focus here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtlStatusStripClick(Object sender, EventArgs e)
        {
            // A click on the strip commits whatever the hidden-away editor holds, but only while
            // the editor is open.
            if (!cboSpaceNames.Visible)
            {
                return;
            }

            cboSpaceNames.Visible = false;
            String sArg = cboSpaceNames.Text;
            AssignSpaceName(sArg);
        }

        /// <summary>
        /// Handle MouseHover event to turn on/off the ToolTip at mouse hover.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCtlStatusStripMouseHover(Object sender, EventArgs e)
        {
            ctlStatusStrip.ShowItemToolTips = mToolTips.Active;
        }

        /// <summary>
        /// Handle changes to the display. Both the display itself and the display's image
        /// can change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplayChanged(Object sender, ChangedEventArgs e)
        {
            if ((e.StateFlags & 256L) != 0) // image change
            {
                // The old image and its tree have to be detached before _mImage is replaced,
                // because the unsubscribe methods use the current fields.
                UnsubscribeFromImageTreeEvents();
                UnsubscribeFromImageEvents();
                _mImage = _mDisplay.Image;
                // A display with no image leaves both fields null, and the subscribe calls below
                // then do nothing.
                _mImageTree2D = (_mImage != null) ? _mImage.CoordinateSpaceTree : null;
                SubscribeToImageEvents();
                SubscribeToImageTreeEvents();

                // nothing needs to be done when a new image is assigned.
            }

            UpdatePixelFromMouseSafely();
            UpdateSelected2DFromMouseSafely(_mSpaceName2D);

            RenderPositionAndValueSafely(_mMouseX, _mMouseY);
            RenderZoomSafely();
        }
        
        /// <summary>
        /// As soon as the display's handle is created, the pending display is applied
        /// and this handler is detached from the display.
        /// </summary>
        private void OnDisplayHandleCreated(Object sender, EventArgs e)
        {
            // The check makes sure that only the display most recently set through DisplayControl
            // is applied. If a later assignment replaced the pending one, the older display's
            // event only detaches this handler.
            if (sender == _pendingDisplayToApply)
            {
                SetDisplay(sender as DisplayControlBase);
                _pendingDisplayToApply = null;
            }
            ((DisplayControlBase)sender).HandleCreated -= new EventHandler(OnDisplayHandleCreated);
        }

        /// <summary>
        /// Handle changes to the names of display spaces.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplayNameChanged(Object sender, NameChangeEventArgs e)
        {
            DisplaySpaceHasChanged();
        }

        /// <summary>
        /// Handle new spaces added to the display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplaySpaceAdded(Object sender, SpaceAddEventArgs e)
        {
            DisplaySpaceHasChanged();
        }

        /// <summary>
        /// Handle deleted subtrees of display spaces.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplaySubtreeDeleted(Object sender, SubtreeDeleteEventArgs e)
        {
            DisplaySpaceHasChanged();
        }

        /// <summary>
        /// Handle moved subtrees of display spaces.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplaySubtreeMoved(Object sender, SubtreeMoveEventArgs e)
        {
            DisplaySpaceHasChanged();
        }

        /// <summary>
        /// Handle changes to the transform used to map a parent space to its child space.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplayTransformChanged(Object sender, TransformChangeEventArgs e)
        {
            DisplaySpaceHasChanged();
        }

        /// <summary>
        /// Handle added display trees.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDisplayTreeAdded(Object sender, TreeAddEventArgs e)
        {
            DisplaySpaceHasChanged();
        }

        /// <summary>
        /// Handle changes to _mImage that replace its space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageChanged(Object sender, ChangedEventArgs e)
        {
            // Only the three supported image types react. A space tree change makes the handlers
            // move to the image's new tree.
            if (_mImage is Image8Grey)
            {
                if ((e.StateFlags & 2L) != 0) // space tree change
                {
                    ImageTree2DHasChanged();
                }
            }
            else if (_mImage is Image16Grey)
            {
                if ((e.StateFlags & 2L) != 0)
                {
                    ImageTree2DHasChanged();
                }
            }
            else if (_mImage is Image24PlanarColor)
            {
                if ((e.StateFlags & 2L) != 0)
                {
                    ImageTree2DHasChanged();
                }
            }
        }

        /// <summary>
        /// Handle name changes on spaces in the _mImage space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageNameChanged(Object sender, NameChangeEventArgs e)
        {
            ImageSpaceHasChanged();
        }


        /// <summary>
        /// Handle added spaces in the _mImage space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageSpaceAdded(Object sender, SpaceAddEventArgs e)
        {
            ImageSpaceHasChanged();
        }

        /// <summary>
        /// Handle deleted subtrees in the _mImage space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageSubtreeDeleted(Object sender, SubtreeDeleteEventArgs e)
        {
            ImageSpaceHasChanged();
        }

        /// <summary>
        /// Handle subtree moves in the _mImage space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageSubtreeMoved(Object sender, SubtreeMoveEventArgs e)
        {
            ImageSpaceHasChanged();
        }

        /// <summary>
        /// Handle changed transforms in the _mImage space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageTransformChanged(Object sender, TransformChangeEventArgs e)
        {
            ImageSpaceHasChanged();
        }

        /// <summary>
        /// Handle added trees in the _mImage space tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageTreeAdded(Object sender, TreeAddEventArgs e)
        {
            ImageSpaceHasChanged();
        }

        /// <summary>
        /// Handle MouseMove events on the _mDisplay.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove(Object sender, MouseEventArgs e)
        {
            // Mouse coordinates are stored so that later tree, zoom or space changes can render
            // again at the last known position.
            _mMouseX = e.X;
            _mMouseY = e.Y;

            RenderPositionAndValueSafely(_mMouseX, _mMouseY);

        }

        /// <summary>
        /// <see cref="RenderPositionAndValueSafely(double, double)"/>
        /// </summary>
        private void RenderPositionAndValue(double mouseX, double mouseY)
        {
            RenderPositionAndValue2D(mouseX, mouseY);
        }

        /// <summary>
        /// <see cref="RenderPositionAndValueSafely(double, double)"/>
        /// </summary>
        private void RenderPositionAndValue2D(double mouseX, double mouseY)
        {
            btnDimensions.Visible = !IsRegularMode();
            lblValue.Visible = _mShowValue;

            String sShortSpaceName = GetShortSpaceName(_mSpaceName2D);
            String buttonText = sShortSpaceName + " " + _mStrSpace + "(--, --)";
            // The position shows "(--, --)" when no transform to the selected space exists. When
            // an image is present but the space cannot be resolved, the error text is shown
            // instead of coordinates.
            if (_mSelected2DFromMouse != null)
            {
                // get and format position ()
                double zX = 0.0;
                double zY = 0.0;
                _mSelected2DFromMouse.MapPoint(mouseX, mouseY, out zX, out zY);
                // G6 keeps at most six significant digits, so 123.456789 is shown as 123.457.
                buttonText = sShortSpaceName + " " + _mStrSpace + "(" + zX.ToString("G6") + ", " + zY.ToString("G6") + ")";
            }
            else if (_mImage != null)
            {
                buttonText = sShortSpaceName + " " + _mStrSpaceNotFound;
            }
            lblPosition.ToolTipText = buttonText;    // display of tooltiptext, only upon mouseover
            lblPosition.Text = buttonText;           // label text

            // get and format value
            String sValue = _mStrValue + "--";
            // -1 is the "no pixel" marker. When there is no pixel transform, the bounds test below
            // always fails, so GetPixel is never reached.
            Int32 iX = -1;
            Int32 iY = -1;
            if (_mPixelFromMouse != null)
            {
                double zX = 0.0;
                double zY = 0.0;
                _mPixelFromMouse.MapPoint(mouseX, mouseY, out zX, out zY);
                // Floor maps each pixel's whole area to its index. For example, 3.7 becomes 3, and
                // -0.2 becomes -1, which the bounds test below then rejects. Truncating would turn
                // -0.2 into 0 and show the value of pixel 0 for a point outside the image.
                iX = (Int32)Math.Floor(zX);                              // Note unusal rounding Floor instead of Round
                iY = (Int32)Math.Floor(zY);
            }
            if (_mImage != null)
            {
                // Out-of-range positions keep the "--" placeholder. Colour images use "--,--,--"
                // instead, to match the three-channel layout of in-range values.
                if ((iX < 0) || (iX >= _mImage.Width) || (iY < 0) || (iY >= _mImage.Height))
                {
                    if (_mImage is Image24PlanarColor)
                    {
                        sValue = _mStrValue + "--,--,--";
                    }
                }
                else if (_mImage is Image8Grey)
                {
                    Byte ucValue = (_mImage as Image8Grey).GetPixel(iX, iY);

                    sValue = _mStrValue + ucValue.ToString();
                }
                else if (_mImage is Image16Grey)
                {
                    UInt16 scValue = (_mImage as Image16Grey).GetPixel(iX, iY);

                    sValue = _mStrValue + scValue.ToString();
                }
                else if (_mImage is Image24PlanarColor)
                {
                    Byte r, g, b;
                    (_mImage as Image24PlanarColor).GetPixel(iX, iY, out r, out g, out b);

                    sValue = _mStrValue + r.ToString() + "," + g.ToString() + "," + b.ToString();
                }
            }
            lblValue.Text = sValue;
        }

        /// <summary>
        /// "Safe" versions of display updates.  If the subject is not in use,
        /// the unsafe version is called directly.  Otherwise the call is queued.
        /// </summary>
        /// <param name="mouseX"></param>
        /// <param name="mouseY"></param>
        private void RenderPositionAndValueSafely(double mouseX, double mouseY)
        {
            // While the subject is in use, rendering is queued through LoopSafeDelegateQueue
            // instead of running on the calling thread. The mouse position is copied into the item
            // at the time it is queued.
            if (SubjectInUse)
            {
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new PositionDelegate(RenderPositionAndValue), new object[] { mouseX, mouseY }));
            }
            else
            {
                RenderPositionAndValue(mouseX, mouseY);
            }
        }

        /// <summary>
        /// Displays the zoom factor of the display.
        /// </summary>
        private void RenderZoom()
        {
            String sZStr = _mStrZoom;
            String sLabel = sZStr + "--";
            if (_mDisplay != null)
            {
                // P2 formats the zoom as a percentage with two decimals. For example, a Zoom of
                // 1.5 is shown as 150.00 % under en-US formatting.
                sLabel = sZStr + _mDisplay.Zoom.ToString("P2");
            }

            lblZoom.Text = sLabel;
        }

        /// <summary>
        /// "Safe" versions of display updates.  If the subject is not in use,
        /// the unsafe version is called directly.  Otherwise the call is queued.
        /// </summary>
        private void RenderZoomSafely()
        {
            if (SubjectInUse)
            {
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SimpleDelegate(RenderZoom), null));
            }
            else
            {
                RenderZoom();
            }
        }

        /// <summary>
        /// This is the main method for DisplayControl assignment. It unsubscribes from the
        /// previous display's events and subscribes to the new display's events.
        /// </summary>
        /// <param name="aDisp"></param>
        private void SetDisplay(DisplayControlBase aDisp)
        {
            // The pending slot is cleared before the equality check, so the DisplayControl getter
            // stops reporting a deferred display once any display has been applied.
            _pendingDisplayToApply = null;
            // Setting the same display again is a no-op, which avoids unsubscribing and
            // subscribing the handlers a second time.
            if (_mDisplay == aDisp)
            {
                return;
            }

            // Unsubscribe from any previous display
            UnsubscribeFromDisplayEvents();
            UnsubscribeFromImageEvents();
            UnsubscribeFromImageTreeEvents();

            _mDisplay = aDisp;
            _mImage = (_mDisplay != null) ? _mDisplay.Image : null;
            _mImageTree2D = (_mImage != null) ? _mImage.CoordinateSpaceTree : null;

            // Subscribe to any newly assigned display
            SubscribeToDisplayEvents();
            SubscribeToImageEvents();
            SubscribeToImageTreeEvents();

            // The transforms are refreshed before the render calls so that the render uses the new
            // display. In queued mode, the render items are enqueued after the transform updates.
            UpdatePixelFromMouseSafely();
            UpdateSelected2DFromMouseSafely(_mSpaceName2D);

            RenderPositionAndValueSafely(_mMouseX, _mMouseY);
            RenderZoomSafely();
        }

        /// <summary>
        /// Subscribes to the display and display tree events.
        /// </summary>
        private void SubscribeToDisplayEvents()
        {
            if (_mDisplay == null)
            {
                return;
            }

            _mDisplay.MouseMove += new MouseEventHandler(OnMouseMove);
            _mDisplay.Changed += new EventHandler<ChangedEventArgs>(OnDisplayChanged);
            _mDisplay.UserDisplayTree.SpaceAdded += new EventHandler<SpaceAddEventArgs>(OnDisplaySpaceAdded);
            _mDisplay.UserDisplayTree.SubtreeDeleted += new EventHandler<SubtreeDeleteEventArgs>(OnDisplaySubtreeDeleted);
            _mDisplay.UserDisplayTree.SubtreeMoved += new EventHandler<SubtreeMoveEventArgs>(OnDisplaySubtreeMoved);
            _mDisplay.UserDisplayTree.TreeAdded += new EventHandler<TreeAddEventArgs>(OnDisplayTreeAdded);
            _mDisplay.UserDisplayTree.TransformChanged += new EventHandler<TransformChangeEventArgs>(OnDisplayTransformChanged);
            _mDisplay.UserDisplayTree.NameChanged += new EventHandler<NameChangeEventArgs>(OnDisplayNameChanged);

            _mDisplay.UserPixelTree.SpaceAdded += new EventHandler<SpaceAddEventArgs>(OnDisplaySpaceAdded);
            _mDisplay.UserPixelTree.SubtreeDeleted += new EventHandler<SubtreeDeleteEventArgs>(OnDisplaySubtreeDeleted);
            _mDisplay.UserPixelTree.SubtreeMoved += new EventHandler<SubtreeMoveEventArgs>(OnDisplaySubtreeMoved);
            _mDisplay.UserPixelTree.TreeAdded += new EventHandler<TreeAddEventArgs>(OnDisplayTreeAdded);
            _mDisplay.UserPixelTree.TransformChanged += new EventHandler<TransformChangeEventArgs>(OnDisplayTransformChanged);
            _mDisplay.UserPixelTree.NameChanged += new EventHandler<NameChangeEventArgs>(OnDisplayNameChanged);
        }

        /// <summary>
        /// Establish events from the display's image.
        /// </summary>
        private void SubscribeToImageEvents()
        {
            if (_mImage == null)
            {
                return;
            }

            ((IChangedEvent)_mImage).Changed += new EventHandler<ChangedEventArgs>(OnImageChanged);
        }

        /// <summary>
        /// Establish events from the aggregate image's space tree so that space tree changes
        /// can be tracked and transforms/tooltip string can be updated.
        /// </summary>
        private void SubscribeToImageTreeEvents()
        {
            // A null tree is skipped. This happens when the display has no image.
            if (_mImageTree2D != null)
            {
                _mImageTree2D.SpaceAdded += new EventHandler<SpaceAddEventArgs>(OnImageSpaceAdded);
                _mImageTree2D.SubtreeDeleted += new EventHandler<SubtreeDeleteEventArgs>(OnImageSubtreeDeleted);
                _mImageTree2D.SubtreeMoved += new EventHandler<SubtreeMoveEventArgs>(OnImageSubtreeMoved);
                _mImageTree2D.TreeAdded += new EventHandler<TreeAddEventArgs>(OnImageTreeAdded);
                _mImageTree2D.TransformChanged += new EventHandler<TransformChangeEventArgs>(OnImageTransformChanged);
                _mImageTree2D.NameChanged += new EventHandler<NameChangeEventArgs>(OnImageNameChanged);
            }
        }

        /// <summary>
        /// Unsubscribes from tree and display events using _mDisplay.
        /// </summary>
        private void UnsubscribeFromDisplayEvents()
        {
            if (_mDisplay == null)
            {
                return;
            }

            _mDisplay.MouseMove -= new MouseEventHandler(OnMouseMove);
            _mDisplay.Changed -= new EventHandler<ChangedEventArgs>(OnDisplayChanged);
            _mDisplay.UserDisplayTree.SpaceAdded -= new EventHandler<SpaceAddEventArgs>(OnDisplaySpaceAdded);
            _mDisplay.UserDisplayTree.SubtreeDeleted -= new EventHandler<SubtreeDeleteEventArgs>(OnDisplaySubtreeDeleted);
            _mDisplay.UserDisplayTree.SubtreeMoved -= new EventHandler<SubtreeMoveEventArgs>(OnDisplaySubtreeMoved);
            _mDisplay.UserDisplayTree.TreeAdded -= new EventHandler<TreeAddEventArgs>(OnDisplayTreeAdded);
            _mDisplay.UserDisplayTree.TransformChanged -= new EventHandler<TransformChangeEventArgs>(OnDisplayTransformChanged);
            _mDisplay.UserDisplayTree.NameChanged -= new EventHandler<NameChangeEventArgs>(OnDisplayNameChanged);

            _mDisplay.UserPixelTree.SpaceAdded -= new EventHandler<SpaceAddEventArgs>(OnDisplaySpaceAdded);
            _mDisplay.UserPixelTree.SubtreeDeleted -= new EventHandler<SubtreeDeleteEventArgs>(OnDisplaySubtreeDeleted);
            _mDisplay.UserPixelTree.SubtreeMoved -= new EventHandler<SubtreeMoveEventArgs>(OnDisplaySubtreeMoved);
            _mDisplay.UserPixelTree.TreeAdded -= new EventHandler<TreeAddEventArgs>(OnDisplayTreeAdded);
            _mDisplay.UserPixelTree.TransformChanged -= new EventHandler<TransformChangeEventArgs>(OnDisplayTransformChanged);
            _mDisplay.UserPixelTree.NameChanged -= new EventHandler<NameChangeEventArgs>(OnDisplayNameChanged);
        }

        /// <summary>
        /// Unsubscribe from events triggered by the aggregate display's image being modified.
        /// </summary>
        private void UnsubscribeFromImageEvents()
        {
            if (_mImage == null)
            {
                return;
            }
            ((IChangedEvent)_mImage).Changed -= new EventHandler<ChangedEventArgs>(OnImageChanged);
        }

        /// <summary>
        /// Unsubscribe from events triggered by the image's space tree being modified.
        /// </summary>
        private void UnsubscribeFromImageTreeEvents()
        {
            if (_mImageTree2D != null)
            {
                _mImageTree2D.SpaceAdded -= new EventHandler<SpaceAddEventArgs>(OnImageSpaceAdded);
                _mImageTree2D.SubtreeDeleted -= new EventHandler<SubtreeDeleteEventArgs>(OnImageSubtreeDeleted);
                _mImageTree2D.SubtreeMoved -= new EventHandler<SubtreeMoveEventArgs>(OnImageSubtreeMoved);
                _mImageTree2D.TreeAdded -= new EventHandler<TreeAddEventArgs>(OnImageTreeAdded);
                _mImageTree2D.TransformChanged -= new EventHandler<TransformChangeEventArgs>(OnImageTransformChanged);
                _mImageTree2D.NameChanged -= new EventHandler<NameChangeEventArgs>(OnImageNameChanged);
            }

        }

        /// <summary>
        /// Updates the pixel-from-mouse transform for the current display.
        /// </summary>
        private void UpdatePixelFromMouse()
        {
            if (_mDisplay == null)
            {
                return;
            }
            // "#" and "*" are the same names the dropdown uses as pixel root and display root.
            // This transform converts mouse coordinates into image pixel indices for the value
            // pane.
            _mPixelFromMouse = (ITransform2D)_mDisplay.GetTransform("#", "*");
        }
        
        /// <summary>
        /// safe versions of space transform updates - calls actual functions directly if 
        /// the subject is not in use, otherwise queues the call.
        /// <see cref="UpdatePixelFromMouse"/>
        /// </summary>
        private void UpdatePixelFromMouseSafely()
        {
            // Uses the same queue-or-call rule as the render methods.
            if (SubjectInUse)
            {
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SimpleDelegate(UpdatePixelFromMouse), null));
            }
            else
            {
                UpdatePixelFromMouse();
            }
        }


        /// <summary>
        /// Update transform from RootSpace to currently selected space.
        /// </summary>
        /// <param name="sName"></param>
        private void UpdateSelected2DFromMouse(String sName)
        {
            if (_mDisplay == null)
            {
                return;
            }
            try
            {
                // A name that cannot be resolved, such as a space that was deleted or renamed,
                // makes GetTransform throw. The null transform left behind makes the position
                // label show the space-not-found text.
                _mSelected2DFromMouse = (ITransform2D)_mDisplay.GetTransform(sName, "*");
            }
            catch
            {
                _mSelected2DFromMouse = null;
            }

        }

        /// <summary>
        /// Safe version of the above
        /// <see cref="UpdateSelected2DFromMouse"/>
        /// </summary>
        /// <param name="sName"></param>
        private void UpdateSelected2DFromMouseSafely(String sName)
        {
            // The name is captured when the item is queued, so a later change to _mSpaceName2D
            // does not affect an item already in the queue.
            if (SubjectInUse)
            {
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new NameDelegate(UpdateSelected2DFromMouse), new object[] { sName }));
            }
            else
            {
                UpdateSelected2DFromMouse(sName);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The LostFocus handler is removed first, because disposing child controls can
                // move focus and would otherwise trigger a space reassignment during teardown.
                cboSpaceNames.LostFocus -= new EventHandler(OnCboSpaceNamesLostFocus);
                UnsubscribeFromImageTreeEvents();
                UnsubscribeFromImageEvents();
                // Display events are detached only from a display that still exists and has a
                // handle, the same condition OnCboSpaceNamesLostFocus checks before using the
                // display.
                if (_mDisplay != null)
                {
                    if (!_mDisplay.IsDisposed)
                    {
                        if (_mDisplay.IsHandleCreated)
                        {
                            UnsubscribeFromDisplayEvents();
                        }
                    }
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayStatusBar));
            this.ctlStatusStrip = new System.Windows.Forms.StatusStrip();
            this.btnDimensions = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnSpaceSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.cboSpaceNames = new System.Windows.Forms.ComboBox();
            this.ctlStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlStatusStrip
            // 
            this.ctlStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDimensions,
            this.lblPosition,
            this.btnSpaceSelect,
            this.lblZoom,
            this.lblValue});
            this.ctlStatusStrip.Location = new System.Drawing.Point(0, 0);
            this.ctlStatusStrip.Name = "ctlStatusStrip";
            this.ctlStatusStrip.Size = new System.Drawing.Size(400, 22);
            this.ctlStatusStrip.SizingGrip = false;
            this.ctlStatusStrip.TabIndex = 0;
            this.ctlStatusStrip.Text = "ctlStatusStrip";
            this.ctlStatusStrip.Click += new System.EventHandler(this.OnCtlStatusStripClick);
            this.ctlStatusStrip.MouseHover += new System.EventHandler(this.OnCtlStatusStripMouseHover);
            // 
            // btnDimensions
            // 
            this.btnDimensions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDimensions.Image = ((System.Drawing.Image)(resources.GetObject("btnDimensions.Image")));
            this.btnDimensions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDimensions.Name = "btnDimensions";
            this.btnDimensions.Size = new System.Drawing.Size(33, 20);
            this.btnDimensions.Text = "2D";
            this.btnDimensions.Visible = false;
            this.btnDimensions.Click += new System.EventHandler(this.OnBtnDimensionsClick);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = false;
            this.lblPosition.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(122, 17);
            this.lblPosition.Spring = true;
            this.lblPosition.Tag = "";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSpaceSelect
            // 
            this.btnSpaceSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSpaceSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.btnSpaceSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSpaceSelect.Image")));
            this.btnSpaceSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpaceSelect.Name = "btnSpaceSelect";
            this.btnSpaceSelect.Size = new System.Drawing.Size(13, 20);
            this.btnSpaceSelect.Text = "btnSpaceSelect";
            this.btnSpaceSelect.Click += new System.EventHandler(this.OnBtnSpaceSelectClick);
            // 
            // lblZoom
            // 
            this.lblZoom.AutoSize = false;
            this.lblZoom.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(120, 17);
            this.lblZoom.Tag = "";
            this.lblZoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = false;
            this.lblValue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(130, 17);
            this.lblValue.Tag = "";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboSpaceNames
            // 
            this.cboSpaceNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSpaceNames.FormattingEnabled = true;
            this.cboSpaceNames.Location = new System.Drawing.Point(0, 0);
            this.cboSpaceNames.Name = "cboSpaceNames";
            this.cboSpaceNames.Size = new System.Drawing.Size(145, 21);
            this.cboSpaceNames.TabIndex = 1;
            this.cboSpaceNames.Visible = false;
            this.cboSpaceNames.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnCboSpaceNamesDrawItem);
            this.cboSpaceNames.SelectedIndexChanged += new System.EventHandler(this.OnCboSpaceNamesSelectedIndexChanged);
            this.cboSpaceNames.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnCboSpaceNamesKeyPress);
            this.cboSpaceNames.LostFocus += new System.EventHandler(this.OnCboSpaceNamesLostFocus);
            // 
            // DisplayStatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboSpaceNames);
            this.Controls.Add(this.ctlStatusStrip);
            this.Name = "DisplayStatusBar";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(400, 22);
            this.ctlStatusStrip.ResumeLayout(false);
            this.ctlStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code

        // for safe versions of space transform updates
        private delegate void NameDelegate(String sName);
        /// <summary>
        /// The delegate signatures match the argument arrays given to DelegateQueueItem: no
        /// arguments, one name, or an x and y position.
        /// </summary>
        private delegate void PositionDelegate(double x, double y);
        private delegate void SimpleDelegate();
    }
}
