using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Toggle button for the currently selected coordinate space and pixel unit space.
    /// </summary>
    public class CogCoordinateSpaceToggleButton : CogUnitToggleButton
    {
        ICogImage mSpaceTreeProvider;
        CogCoordinateSpaceTree mSpaceTree;
        /// <summary>
        /// Always "#". The constructor rejects any other name.
        /// </summary>
        readonly string mAlternateUnitsSpaceName;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogCoordinateSpaceToggleButton"/>
        /// class.
        /// </summary>
        public CogCoordinateSpaceToggleButton()
          : this("#")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogCoordinateSpaceToggleButton"/>
        /// class with the specified alternate units space name.
        /// </summary>
        /// <param name="alternateUnitsSpaceName">
        /// Space named queried from the <see cref="SpaceTreeProvider"/> for purposes of
        /// converting between the current units and the alternate units.
        /// </param>
        public CogCoordinateSpaceToggleButton(string alternateUnitsSpaceName)
        {
            // Only "#" is accepted. Any other name throws NotSupportedException.
            if (alternateUnitsSpaceName != "#")
            {
                throw new NotSupportedException(LocalizeString("RkUnsupportedAlternateSpace"));
            }
            mAlternateUnitsSpaceName = alternateUnitsSpaceName;
        }

        /// <summary>
        /// Gets or sets the coordinate space tree provider (usually a <see cref="CogImage8Grey"/> or
        /// <see cref="CogImage8Grey"/> instance).
        /// </summary>
        public ICogImage SpaceTreeProvider
        {
            get
            {
                return mSpaceTreeProvider;
            }
            set
            {
                if (value != mSpaceTreeProvider)
                {
                    // Unhooks the old provider and tree before the field changes. The assignment
                    // inside the next call updates the field before the new tree is fetched and
                    // hooked.
                    OnReplacingSpaceTreeProvider(mSpaceTreeProvider);
                    OnReplacedSpaceTreeProvider(mSpaceTreeProvider = value);
                }
            }
        }

        // Prevents the base class from trying to serialize this control's "Text" property.
        // We need to do this because the "Text" property only reflects
        // what is shown on the screen at the moment and does not reflect the actual
        // units that the corresponding numeric control is using.
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The assigned value is ignored. The text always follows the current mode, so
                // neither the designer nor callers can set other text.
                base.Text = InAlternateUnitsMode ? LocalizeString("RkPixelSpace") : LocalizeString("RkSelectedSpace");
            }
        }

        void OnReplacingSpaceTreeProvider(ICogImage oldProvider)
        {
            if (oldProvider != null)
            {
                oldProvider.Changed -= mSpaceTreeProvider_Changed;
            }
            OnReplacingSpaceTree(mSpaceTree);
        }
        void OnReplacedSpaceTreeProvider(ICogImage newProvider)
        {
            if (newProvider != null)
            {
                newProvider.Changed += mSpaceTreeProvider_Changed;
            }
            // The tree is null when there is no provider. The numeric control is refreshed either
            // way.
            OnReplacedSpaceTree(mSpaceTree = GetCoordinateSpaceTree(newProvider));
        }

        void OnReplacingSpaceTree(CogCoordinateSpaceTree oldTree)
        {
            if (oldTree != null)
            {
                oldTree.NameChanged -= mSpaceTree_NameChanged;
                oldTree.SpaceAdded -= mSpaceTree_SpaceAdded;
                oldTree.SubtreeDeleted -= mSpaceTree_SubtreeDeleted;
                oldTree.SubtreeMoved -= mSpaceTree_SubtreeMoved;
                oldTree.TransformChanged -= mSpaceTree_TransformChanged;
                oldTree.TreeAdded -= mSpaceTree_TreeAdded;
            }
        }
        void OnReplacedSpaceTree(CogCoordinateSpaceTree newTree)
        {
            if (newTree != null)
            {
                newTree.NameChanged += mSpaceTree_NameChanged;
                newTree.SpaceAdded += mSpaceTree_SpaceAdded;
                newTree.SubtreeDeleted += mSpaceTree_SubtreeDeleted;
                newTree.SubtreeMoved += mSpaceTree_SubtreeMoved;
                newTree.TransformChanged += mSpaceTree_TransformChanged;
                newTree.TreeAdded += mSpaceTree_TreeAdded;
            }
            RefreshNumericControl();
        }

        void mSpaceTree_NameChanged(object sender, CogNameChangedEventArgs e)
        {
            RefreshNumericControl();
        }
        void mSpaceTree_SpaceAdded(object sender, CogSpaceAddedEventArgs e)
        {
            RefreshNumericControl();
        }
        void mSpaceTree_SubtreeDeleted(object sender, CogSubtreeDeletedEventArgs e)
        {
            RefreshNumericControl();
        }
        void mSpaceTree_SubtreeMoved(object sender, CogSubtreeMovedEventArgs e)
        {
            RefreshNumericControl();
        }
        void mSpaceTree_TransformChanged(object sender, CogTransformChangedEventArgs e)
        {
            RefreshNumericControl();
        }
        void mSpaceTree_TreeAdded(object sender, CogTreeAddedEventArgs e)
        {
            RefreshNumericControl();
        }

        void mSpaceTreeProvider_Changed(object sender, CogChangedEventArgs e)
        {
            // Bit 2 is tested first and rebuilds the tree subscription. Because 7 includes 2, the
            // else branch only runs for bits 1 and 4, which just refresh.
            if ((e.StateFlags & 2L) != 0)
            {
                OnReplacingSpaceTree(mSpaceTree);
                OnReplacedSpaceTree(mSpaceTree = GetCoordinateSpaceTree((ICogImage)sender));
            }
            else if ((e.StateFlags & 7L) != 0)
            {
                RefreshNumericControl();
            }
        }

        protected override double ConvertFromDefaultUnits(double srcValueInDefaultUnits)
        {
            if (mSpaceTreeProvider != null)
            {
                double x, y;
                // Maps a vector of length srcValue along x through the linear part of the
                // "#"-to-"." transform, taken at (0,0), and returns its length with the sign of
                // the input. With a uniform scale of 0.5, 10 becomes 5. Only the x direction is
                // used, so a non-uniform scale is applied by its x factor alone.
                mSpaceTreeProvider.GetTransform(mAlternateUnitsSpaceName, ".").LinearTransform(0.0, 0.0).MapVector(srcValueInDefaultUnits, 0.0, out x, out y);
                return srcValueInDefaultUnits < 0 ? -Math.Sqrt(x * x + y * y) : Math.Sqrt(x * x + y * y);
            }

            // With no provider, values pass through unchanged.
            return srcValueInDefaultUnits;
        }

        protected override double ConvertFromAlternateUnits(double srcValueInAlternateUnits)
        {
            if (mSpaceTreeProvider != null)
            {
                double x, y;
                // Divides by the length of a unit x vector, reversing the conversion above. With
                // scale 0.5, 5 becomes 10. A zero length yields Infinity or NaN rather than an
                // exception.
                mSpaceTreeProvider.GetTransform(mAlternateUnitsSpaceName, ".").LinearTransform(0.0, 0.0).MapVector(1.0, 0.0, out x, out y);
                double magnitude = Math.Sqrt(x * x + y * y);
                return srcValueInAlternateUnits / magnitude;
            }

            return srcValueInAlternateUnits;
        }

        protected override void OnRefreshGui(bool showAlternateUnitsStyle)
        {
            base.OnRefreshGui(showAlternateUnitsStyle);
            Text = showAlternateUnitsStyle ? LocalizeString("RkPixelSpace") : LocalizeString("RkSelectedSpace");
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            var toolTipProvider = FindToolTipProvider(Parent);
            // Sets the tip only when none is assigned, so a tip set elsewhere is kept.
            if (toolTipProvider != null && string.IsNullOrEmpty(toolTipProvider.GetToolTip(this)))
            {
                toolTipProvider.SetToolTip(this, LocalizeString("RkTipUnitToggle"));
            }
        }

        CogCoordinateSpaceTree GetCoordinateSpaceTree(ICogImage spaceTreeProvider)
        {
            if (spaceTreeProvider == null)
                return null;
            else
                return spaceTreeProvider.CoordinateSpaceTree;
        }

        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), key);
        }
    }
}
