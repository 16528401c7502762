using System;
using System.ComponentModel;
using System.Windows.Forms;
using MivaNix;
using NotSupportedException = System.NotSupportedException;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// Implementation.CoordinateSpaceToggleButton is the type more commonly known as the pixels/units
    /// toggle button. It automatically updates itself to display the current state and programmatically
    /// toggles between the two states. It inherits Implementation.UnitToggleButton.
    /// </summary>
    public class CoordinateSpaceToggleButton : UnitToggleButton
    {
        /// <summary>
        /// Constructs an instance of the CoordinateSpaceToggleButton class. This control is 
        /// hardcoded to use the "#" coordinate space as the underlying alternate units space. This 
        /// space should exist somewhere in the tree that is pointed to by the 
        /// <b>Implementation.CoordinateSpaceToggleButton.SpaceTreeProvider</b> property. Since 
        /// the default underlying space is "#", its reference is not kept; otherwise, if the user renames 
        /// it, this button will stop working since it is tied to a particular space name.
        /// </summary>
        public CoordinateSpaceToggleButton()
            : this("#") { }

        /// <summary>
        /// Constructs an instance of the CoordinateSpaceToggleButton class. For future use when the
        /// control can support other coordinate spaces besides pixel space; currently only "#" 
        /// coordinate spaces are supported.
        /// </summary>
        public CoordinateSpaceToggleButton(string alternateUnitsSpaceName)
        {

            // Only "#" is accepted; any other name, including null, throws here in the
            // constructor.
            if (alternateUnitsSpaceName != "#")
            {
                throw new NotSupportedException(Resources.RkUnsupportedAlternateSpace);
            }
            _mAlternateUnitsSpaceName = alternateUnitsSpaceName;
        }

        /// <summary>
        /// Gets and sets the provider of this controls underlying CoordinateSpaceTree; this value
        /// generally corresponds to the image that is being operated upon or displayed on the 
        /// ICogDisplay by the tool of which this control is a gui component.
        /// </summary>
        public MivaNix.IImage SpaceTreeProvider
        {
            get
            {
                return _mSpaceTreeProvider;
            }

            set
            {
                // Assigning the same provider again does nothing, so its Changed handler is never
                // attached twice.
                if (!StaticUtilities.IsSameReference(value, _mSpaceTreeProvider))
                {
                    // Unhooking the old provider and tree must come before the field is replaced,
                    // because the unhook step reads _mSpaceTree, which still refers to the old
                    // tree.
                    OnReplacingSpaceTreeProvider(_mSpaceTreeProvider);
                    OnReplacedSpaceTreeProvider(_mSpaceTreeProvider = value);
                }
            }
        }

        /// <summary>
        /// Hide this inherited property here because it does not change when the state of button changes.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Whatever value is passed in is ignored; the text always follows
                // InAlternateUnitsMode, so the label cannot drift from the state.
                base.Text = InAlternateUnitsMode ? Resources.RkPixelSpace : Resources.RkSelectedSpace;
            }
        }

        /// <summary>
        /// ConvertFromAlternateUnits converts the specified value from alternate to default units as
        /// a convenience for Implementation.EditControlBase objects that use this class.
        /// </summary>
        /// <param name="srcValueInAlternateUnits"></param>
        /// <returns></returns>
        protected override double ConvertFromAlternateUnits(double srcValueInAlternateUnits)
        {
            if (_mSpaceTreeProvider != null)
            {
                double x;
                double y;
                // This maps a unit x-vector through the linear part of the transform from "#" to
                // "." and gives the number of units per pixel. For example, if (1,0) maps to
                // (0.03,0.04), the length is 0.05, so 2.5 units become 50 pixels.
                _mSpaceTreeProvider.GetTransform(_mAlternateUnitsSpaceName, ".").LinearTransform(0,0).MapVector(1, 0, out x, out y);
                // The vector length is used so that a rotation in the transform does not affect
                // the result; only the scale matters.
                double length = Math.Sqrt(x*x + y*y);
                // A length of zero gives infinity, or NaN when the value is also zero, because
                // this is double division.
                return srcValueInAlternateUnits/length;
            }

            // Without a provider, no conversion is done and values pass through unchanged in
            // either direction.
            return srcValueInAlternateUnits;
        }

        /// <summary>
        /// ConvertFromDefaultUnits converts the specified value from default to alternate units as a
        /// convenience for Implementation.EditControlBase objects that use this class.
        /// </summary>
        /// <param name="srcValueInDefaultUnits"></param>
        /// <returns></returns>
        protected override double ConvertFromDefaultUnits(double srcValueInDefaultUnits)
        {
            if (_mSpaceTreeProvider != null)
            {
                double x;
                double y;
                // The same linear map is applied directly to (value,0). For example, with (1,0)
                // mapping to (0.03,0.04), 50 pixels becomes 2.5. A length is taken, and the sign
                // of the input is then restored.
                _mSpaceTreeProvider.GetTransform(_mAlternateUnitsSpaceName, ".").LinearTransform(0,0).MapVector(srcValueInDefaultUnits, 0, out x, out y);
                return srcValueInDefaultUnits < 0 ? -Math.Sqrt(x*x + y*y) : Math.Sqrt(x*x + y*y);
            }

            return srcValueInDefaultUnits;
        }

        /// <summary>
        /// Invoked when the mouse pointer enters the control's border.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // initialize empty tool tips
            ToolTip toolTipsProvider = FindToolTipProvider(Parent);

            if (toolTipsProvider != null)
            {
                if (string.IsNullOrEmpty(toolTipsProvider.GetToolTip(this)))
                {
                    toolTipsProvider.SetToolTip(this, Resources.RkTipUnitToggle);
                }
            }

            return;
        }

        /// <summary>
        /// OnRefreshGui is called when the visible state of the Implementation.UnitToggleButton
        /// switches.
        /// </summary>
        /// <param name="showAlternateUnitsStyle"></param>
        protected override void OnRefreshGui(bool showAlternateUnitsStyle)
        {
            base.OnRefreshGui(showAlternateUnitsStyle);
            Text = showAlternateUnitsStyle ? Resources.RkPixelSpace : Resources.RkSelectedSpace;
        }

        // helper
        private CoordinateSpaceTree GetCoordinateSpaceTree(IImage spaceTreeProvider)
        {
            return spaceTreeProvider == null ? null : spaceTreeProvider.CoordinateSpaceTree;
        }

        // event handlers: 
        private void mSpaceTree_NameChanged(object sender, NameChangeEventArgs e)
        {
            RefreshNumericControl();
        }

        private void mSpaceTree_SpaceAdded(object sender, SpaceAddEventArgs e)
        {
            RefreshNumericControl();
        }

        private void mSpaceTree_SubtreeDeleted(object sender, SubtreeDeleteEventArgs e)
        {
            RefreshNumericControl();
        }

        private void mSpaceTree_SubtreeMoved(object sender, SubtreeMoveEventArgs e)
        {
            RefreshNumericControl();
        }

        private void mSpaceTree_TransformChanged(object sender, TransformChangeEventArgs e)
        {
            RefreshNumericControl();
        }

        private void mSpaceTree_TreeAdded(object sender, TreeAddEventArgs e)
        {
            RefreshNumericControl();
        }

        private void mSpaceTreeProvider_Changed(object sender, MivaNix.ChangedEventArgs e)
        {
            // Bit 2 marks that the whole tree was replaced; the handlers are moved to the new
            // tree. Any other change in the low three bits only triggers a refresh.
            if ((e.StateFlags & 2L) != 0)
            {
                // The old tree is unhooked before the field is replaced, so the old tree's events
                // stop reaching this button.
                OnReplacingSpaceTree(_mSpaceTree);
                OnReplacedSpaceTree(_mSpaceTree = GetCoordinateSpaceTree((IImage)sender));
            }
            else if ((e.StateFlags & 7L) != 0)
            {
                RefreshNumericControl();
            }
        }

        // event dispatchers
        private void OnReplacedSpaceTree(CoordinateSpaceTree newTree)
        {
            if (newTree != null)
            {
                newTree.NameChanged += new EventHandler<NameChangeEventArgs>(mSpaceTree_NameChanged);
                newTree.SpaceAdded += new EventHandler<SpaceAddEventArgs>(mSpaceTree_SpaceAdded);
                newTree.SubtreeDeleted += new EventHandler<SubtreeDeleteEventArgs>(mSpaceTree_SubtreeDeleted);
                newTree.SubtreeMoved += new EventHandler<SubtreeMoveEventArgs>(mSpaceTree_SubtreeMoved);
                newTree.TransformChanged += new EventHandler<TransformChangeEventArgs>(mSpaceTree_TransformChanged);
                newTree.TreeAdded += new EventHandler<TreeAddEventArgs>(mSpaceTree_TreeAdded);
            }

            // This refresh runs even when the new tree is null, so the numeric display follows the
            // loss of the tree.
            RefreshNumericControl();
        }

        private void OnReplacedSpaceTreeProvider(IImage newProvider)
        {
            if (newProvider != null)
            {
                newProvider.Changed += new EventHandler<MivaNix.ChangedEventArgs>(mSpaceTreeProvider_Changed);
            }

            // Assigning the field inside the call keeps _mSpaceTree matched to the provider, or
            // null when the provider is null.
            OnReplacedSpaceTree(_mSpaceTree = GetCoordinateSpaceTree(newProvider));
        }

        private void OnReplacingSpaceTree(CoordinateSpaceTree oldTree)
        {
            if (oldTree != null)
            {
                oldTree.NameChanged -= new EventHandler<NameChangeEventArgs>(mSpaceTree_NameChanged);
                oldTree.SpaceAdded -= new EventHandler<SpaceAddEventArgs>(mSpaceTree_SpaceAdded);
                oldTree.SubtreeDeleted -= new EventHandler<SubtreeDeleteEventArgs>(mSpaceTree_SubtreeDeleted);
                oldTree.SubtreeMoved -= new EventHandler<SubtreeMoveEventArgs>(mSpaceTree_SubtreeMoved);
                oldTree.TransformChanged -= new EventHandler<TransformChangeEventArgs>(mSpaceTree_TransformChanged);
                oldTree.TreeAdded -= new EventHandler<TreeAddEventArgs>(mSpaceTree_TreeAdded);
            }
        }

        private void OnReplacingSpaceTreeProvider(IImage oldProvider)
        {
            if (oldProvider != null)
            {
                oldProvider.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(mSpaceTreeProvider_Changed);
            }

            OnReplacingSpaceTree(_mSpaceTree);
        }

        private readonly string _mAlternateUnitsSpaceName;
        private CoordinateSpaceTree _mSpaceTree;
        private IImage _mSpaceTreeProvider;
    }
}
