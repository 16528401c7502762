using System;
using System.Linq;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// A a grid based view implementation that is allow picking views.
    /// </summary>
    public class TelvarenGridPickView : TelvarenGridView
    {
        private bool _allowPick;
        private bool _syncPick;
        private int _pickIndex = -1;
        private Cognex.Telvaren.Geometry.TelvarenVector2F _clickLocation = Geometry.TelvarenVector2F.Invalid;
        private ITelvarenView _pickedView;

        /// <summary>
        /// Event notification for pick changes.
        /// </summary>
        public event EventHandler PickChanged;


        /// <summary>
        /// TelvarenGridPickView constructor.
        /// </summary>
        /// <param name="name">The view name.</param>
        public TelvarenGridPickView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        /// <see cref="Cognex.Telvaren.View.Implementation.TelvarenView"/>	           
        protected override TelvarenUIElement CreateUIElement()
        {
            // The UI element always gets AllowPick set to true, whatever this view's own AllowPick
            // holds.
            return new TelvarenUIGrid() { AllowPick = true };
        }

        /// <summary>
        /// Property to enable and disable the ability to pick individual 
        /// child views.  The default value is false.
        /// </summary>
        public bool AllowPick
        {
            get
            {
                return this._allowPick;
            }
            set
            {
                if (value != this._allowPick)
                {
                    this._allowPick = value;
                    // The handler is removed before the conditional add, so toggling the flag
                    // repeatedly never attaches OnClick twice.
                    this.Click -= this.OnClick;
                    if (this._allowPick)
                    {
                        this.Click += this.OnClick;
                    }
                }
            }
        }

        /// <summary>
        /// Property to allow one view to optionally synchronize its
        /// pick state with another.  The pick state of the other 
        /// can only be set through the shared PickIndex
        /// value.
        /// </summary>
        public bool SyncPick
        {
            get
            {
                return this._syncPick;
            }
            set
            {
                this._syncPick = value;
            }
        }

        /// <summary>
        /// Property to get or set the current pick.  
        /// 
        /// If value is -1 the unselected state will be selected.
        /// -1 is the optimal way of setting the unpicked state.  
        /// If an invalid value is given the unpicked state will be kept.
        /// </summary>
        public int PickIndex 
        {
            get
            {
                return this._pickIndex;
            }
            private set
            {
                this._pickIndex = value;
            }
        }

        public override bool Enabled
        {
            get
            {
                return this.EnabledProperty.Value;
            }
            set
            {
                this.EnabledProperty.Value = value;
            }
        }

        private void OnClick(object sender, EventArgs eventArgs)
        {
            // A click while a view is already picked clears the pick and restores the grid.
            if (AllowPick && (Enabled) && (!_clickLocation.IsInvalid))
            {
                if (_pickedView != null)
                {
                    Pick(null);
                    return;
                }
                ITelvarenView[] views = GetViews();
                // The first child in GetViews order whose client bounds contain the point wins,
                // which matters when child bounds overlap.
                foreach (ITelvarenView view in views)
                {
                    if (view.ClientBounds.Contains(_clickLocation))
                    {
                        Pick(view);
                        break;
                    }
                }
            }

        }


        /// <summary>
        /// Store off the click location for post processing (picking)
        /// </summary>
        /// <see cref="Cognex.Telvaren.View.Implementation.TelvarenView"/>	
        public override bool OnMouseDown(Cognex.Telvaren.Geometry.TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // The location is kept because the Click event carries no coordinates; OnClick
            // hit-tests against this stored point later.
            _clickLocation = location;

            return base.OnMouseDown(location, buttons, clicks, modifiers);
        }

        private void Pick(ITelvarenView subView)
        {
            if (_pickedView != subView)
            {
                _pickedView = subView;

                ITelvarenView[] views = GetViews();

                // PickIndex is -1 for a null pick, and also when the view is no longer among the
                // children, because Array.IndexOf returns -1.
                PickIndex = subView == null ? -1 : Array.IndexOf(views, subView);

                // Clearing the cached sizes forces the next layout to rerun the stretch overrides,
                // which then enlarge or restore the picked cell.
                OnClientBoundsChanged();
                OnInvalidated();
                if (PickChanged != null)
                    PickChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Public pick method for passing a pick index.  This method is most often called
        /// when the view is synchronized to another view via the SyncPick property
        /// </summary>
        /// <param name="pickIndex"></param>
        public void Pick(int pickIndex)
        {
            if (pickIndex != this.PickIndex)
            {
                // With AllowPick off, or with an index outside the child range, any call that
                // differs from the current index clears the pick instead of being rejected.
                if (AllowPick && (pickIndex >= 0) && pickIndex < GetViews().Length)
                {
                    Pick(GetViews()[pickIndex]);
                }
                else
                {
                    // invalidate the pick
                    Pick(null);
                }
            }


        }

        /// <summary>
        /// Override to implement resizing of picked view
        /// </summary>
        protected override float StretchColumnWidth(int column, float availableWidth, float columnsToStretch)
        {
            Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIColumnDefinition colDef = GetColumnDef(column);

            if (_pickedView == null)
            {
                // Unpicked, this matches the base even split, truncated to an int and clamped, for
                // example 300 across 2 columns gives 150 then 150.
                return Math.Max(Math.Min((int)(availableWidth / columnsToStretch), colDef.MaxWidth), colDef.MinWidth);
            }
            else if (column == GetColumn(_pickedView))
            {
                // The picked column takes all remaining width, clamped to its limits, and every
                // other stretched column collapses to zero.
                return Math.Max(Math.Min(availableWidth, colDef.MaxWidth), colDef.MinWidth);
            }
            // A stretched column other than the picked one gets zero width, which hides its views
            // while a pick is active.
            return 0;
        }

        /// <summary>
        /// Override to implement resizing of picked view
        /// </summary>
        protected override float StretchRowHeight(int row, float availableHeight, float rowsToStretch)
        {
            Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIRowDefinition rowDef = GetRowDef(row);

            if (_pickedView == null)
            {
                return Math.Max(Math.Min((int)(availableHeight / rowsToStretch), rowDef.MaxHeight), rowDef.MinHeight);
            }
            else if (row == GetRow(_pickedView))
            {
                // The picked row takes all remaining height and other stretched rows become zero,
                // so the picked cell fills the grid.
                return Math.Max(Math.Min(availableHeight, rowDef.MaxHeight), rowDef.MinHeight);
            }
            return 0;
        }

    }
}
