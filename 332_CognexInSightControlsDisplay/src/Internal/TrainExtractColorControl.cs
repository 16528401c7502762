/*
 * Hosts a color-training panel with a tree of color groups, a grid of color models, choices for
 * training mode and region, and four paired numeric boxes and sliders for model limits. It serves
 * as the view for a TrainExtractColorController that is created in the constructor. User actions
 * flow from event handlers into controller calls, and the controller pushes state back through the
 * ITrainExtractColorView setters and the list and tree methods. Programmatic updates detach the
 * matching change handler around their edits so they do not echo back to the controller. Each
 * limit keeps its value in a SpinSliderValue shared by its box and slider, and reaches the
 * controller only after a 300 ms timer tick or when the box loses focus.
 */
using System.ComponentModel.Design;

namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Internal;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Telvaren;
    using Cognex.Extensions;
    using Cognex.InSight.Controls.Display.Resources;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.GridView;

    /// <summary>
    /// Implements ITrainExtractColorView for the controller and IHaveLayoutConstraints for the
    /// hosting layout. All state that matters to training lives in the controller; this class keeps
    /// only display copies such as mListItems and the four SpinSliderValue instances.
    /// </summary>
    internal class TrainExtractColorControl : UserControl, ITrainExtractColorView, IHaveLayoutConstraints
    {
        #region Variables/Definitions

        /// <summary>
        /// Created once in the constructor with this control as its view, after
        /// InitializeComponent, so every child control the controller may touch through the view
        /// members already exists.
        /// </summary>
        private readonly TrainExtractColorController controller;

        /// <summary>
        /// Stays null until MarkingControlHost is assigned; EnableMarkingControls and MarkingOption
        /// check for null and do nothing until then.
        /// </summary>
        private IMarkingControlHost markingControls;

        /// <summary>
        /// Grid row item; because the grid is bound to a BindingList of this type, each property
        /// name becomes a column name, and InitializeGridView and CellFormatting look columns up by
        /// these exact strings ("Name", "Operation", "RGB", "ID", "ImageKey").
        /// </summary>
        private class TrainExtractColorItem
        {
            /// <summary>
            /// Key into imageList; CellFormatting draws the matching image in place of text for
            /// this column.
            /// </summary>
            public string ImageKey { get; set; }
            public string Name { get; set; }
            public string Operation { get; set; }
            /// <summary>
            /// Filled from the model's Value property in SetModelsInListView and from the value
            /// argument in UpdateModelInListView; shown read-only.
            /// </summary>
            public string RGB { get; set; }
            /// <summary>
            /// Hidden column holding the controller's model id; it is how grid rows are mapped back
            /// to models for selection, rename and update.
            /// </summary>
            public int ID { get; set; }
        }

        /// <summary>
        /// Data source of listView; replacing or editing its items is how the grid contents change,
        /// so rows are always rebuilt from controller models rather than edited in place by the
        /// grid.
        /// </summary>
        private readonly BindingList<TrainExtractColorItem> mListItems = new BindingList<TrainExtractColorItem>();

        /// <summary>
        /// Single bold font created on first use and reused for every selected tree node; released
        /// in Dispose.
        /// </summary>
        private Font selectedNodeFont;

        /// <summary>
        /// Set when a limit changes and cleared once sent, so a timer tick or Leave with nothing
        /// new sends nothing; one flag per timer.
        /// </summary>
        private bool _matteLimitChangePending;
        private bool _highlightLimitChangePending;
        private bool _sigmaLimitChangePending;
        /// <summary>
        /// Holds one limit with decimal bounds shared by a numeric box and a slider. The stored
        /// value is not clamped on write; reads clamp it into [Min, Max], so callers can assign raw
        /// slider or box values and still read a value in range.
        /// </summary>
        private class SpinSliderValue
        {
            /// <summary>
            /// Defaults used only before Init is first called: value 1.0 within 0.0..10.0.
            /// </summary>
            private decimal _value = 1.0M;
            private decimal _min = 0.0M;
            private decimal _max = 10.0M;
            /// <summary>
            /// Smallest gap kept between Min and Max, matching the 0.1 step of the boxes and the
            /// ×10 slider scale.
            /// </summary>
            private static readonly decimal _oneTenth = 0.1M;
            
            /// <summary>
            /// Takes the float limits from the controller and converts them to decimal; Max is
            /// rounded up to tenths by its setter, and Value is clamped on read against the new
            /// bounds.
            /// </summary>
            public void Init( float min, float max, float value )
            {
                Min = (decimal)min;
                Max = (decimal)max;
                Value = (decimal)value;
            }

            /// <summary>
            /// The getter never reports a span under 0.1: with Min 5.0 and a stored max of 5.0, Max
            /// returns 5.1, so the box and the slider (50..51) always have a usable range.
            /// </summary>
            public decimal Max
            {
                // To prevent the difference between max and min from being an invalid value, we will use 10ths increments for maximum value.
                get { return ( ( _max - Min ) < _oneTenth ) ? ( Min + _oneTenth ) : _max; }
                // Rounds up to the next tenth: 7.23 becomes Ceiling(72.3) = 73, then 7.3, so the
                // slider bound Max * 10 is a whole number and the true maximum stays reachable.
                set { _max = Math.Ceiling( value * 10 ) / 10; }
            }

            public decimal Min
            {
               get { return _min; }
               set { _min = value; }
            }

            /// <summary>
            /// Clamps on read, Max checked first: with range 0..10, a stored 12 reads 10 and a
            /// stored -1 reads 0.
            /// </summary>
            public decimal Value
            {
                get { return (_value > Max) ? Max : ((_value < Min) ? Min : _value); }
                set { _value = value; }
            }
        }

        /// <summary>
        /// One holder per limit: sigma, highlight, and the lower (dark) and upper (light) matte
        /// limits; each is read by its Send method when its timer fires.
        /// </summary>
        private readonly SpinSliderValue _sigma = new SpinSliderValue();
        private readonly SpinSliderValue _highlight = new SpinSliderValue();
        private readonly SpinSliderValue _lowerMatte = new SpinSliderValue();
        private readonly SpinSliderValue _upperMatte = new SpinSliderValue();

        #endregion
        #region Construction
        /// <summary>
        /// Builds the child controls, hides the command bar grips, and then creates the controller.
        /// Grid setup is left to OnLoad.
        /// </summary>
        public TrainExtractColorControl()
        {
            this.InitializeComponent();

            this.commandBarStripElement1.Grip.SetVisible(false);
            this.commandBarStripElement2.Grip.SetVisible(false);

            controller = new TrainExtractColorController(this);

            //we don't want the radGridView to auto resize the row height when an editor is shown. If needed this
            //could be done by simply setting RowHeight, which is what GIftedGridView derives from RadGridView for.
            this.listView.CellEditorInitialized += this.listView_CellEditorInitialized;
        }

        /// <summary>
        /// Fixes the in-place text editor at 18 pixels high with no padding, so it fits inside the
        /// 22-pixel RowHeight set in InitializeGridView. Editors of any other type are left
        /// unchanged.
        /// </summary>
        void listView_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            var RadTextBoxEditor = e.ActiveEditor as RadTextBoxEditor;
            if(RadTextBoxEditor == null) { return;}
            var radTextBoxElement = RadTextBoxEditor.EditorElement as RadTextBoxElement;
            if (radTextBoxElement == null) {return; }
            radTextBoxElement.TextBoxItem.Padding = new Padding(0);
            radTextBoxElement.TextBoxItem.HostedControl.Padding = new Padding(0);
            radTextBoxElement.Padding = new Padding(0);
            radTextBoxElement.MinSize = new Size(0,18);
            radTextBoxElement.MaxSize = new Size(0,18);
            radTextBoxElement.Fill.BackColor = Color.White;
            radTextBoxElement.TextBoxItem.HostedControl.MinimumSize = new Size(0, 14);
        }

        /// <summary>
        /// Grid columns are configured here rather than in the constructor, so the bound columns
        /// are set up when the control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitializeGridView();

            // equalize width of both buttons, so they have the same space required for their longest text
            var addMinSize = this.buttonAdd.MinimumSize;
            var subtractMinSize = this.buttonSubtract.MinimumSize;
            // Both buttons span all five columns of tableTraining, so giving each a minimum width
            // equal to the table's client width makes the two buttons the same size.
            addMinSize.Width = subtractMinSize.Width = tableTraining.ClientSize.Width;
            this.buttonAdd.MinimumSize = addMinSize;
            this.buttonSubtract.MinimumSize = subtractMinSize;
        }

        /// <summary>
        /// Configures the bound grid: the columns come from TrainExtractColorItem properties once
        /// DataSource is set, so header text and read-only flags can be applied only after that
        /// assignment. Only Name is left editable, and ID is hidden.
        /// </summary>
        private void InitializeGridView()
        {
            listView.CellFormatting += new CellFormattingEventHandler(listView_CellFormatting);
            listView.SetPropertiesToList(true);
            listView.UseSmallStyleGridView();

          // http://www.telerik.com/help/winforms/gridview-behavior-height.html (Auto-size small style)
          this.listView.TableElement.RowHeight = 22;

          this.listView.ShowColumnHeaders = true;
            this.listView.EnableSorting = false;
            this.listView.AllowEditRow = true;
            this.listView.ReadOnly = false;

            // Binding here creates the columns that the following lines look up by name; moving
            // those lines above this one would leave them with no columns to find.
            this.listView.DataSource = mListItems;
            this.listView.Columns["Name"].HeaderText = InSightDisplay.Name;
            this.listView.Columns["Operation"].HeaderText = InSightDisplay.Operation;
            this.listView.Columns["Operation"].ReadOnly = true;
            this.listView.Columns["RGB"].HeaderText = InSightDisplay.RGB;
            this.listView.Columns["RGB"].ReadOnly = true;
            this.listView.Columns["ID"].IsVisible = false;
            this.listView.Columns["ImageKey"].ReadOnly = true;
            this.listView.Columns["ImageKey"].HeaderText = "";
            this.listView.Columns.LockColumnWidth("ImageKey", 24, true);

            // CellValidating and SelectionChanged are hooked only after this ClearSelection, so
            // the initial bind and clear do not send an empty selection or a rename to the
            // controller.
            listView.ClearSelection();

            this.listView.CellValidating += new CellValidatingEventHandler(listView_CellValidating);
            this.listView.SelectionChanged += listView_SelectionChanged;
        }
        #endregion

        #region ITrainExtractColorView Members

        /// <summary>
        /// Passes straight through to the controller; the control keeps no copy of its own.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return this.controller.InSight;
            }
            set
            {
                this.controller.InSight = value;
            }
        }

        public SolmetorInSightDisplay Display
        {
            get
            {
                return this.controller.Display;
            }
            set
            {
                this.controller.Display = value;
            }
        }

        /// <summary>
        /// Forwards the cell location to the controller together with a fixed true flag.
        /// </summary>
        public void Initialize(SolmetorCellLocation loc)
        {
            controller.Initialize(loc, true);
        }

        public IMarkingControlHost MarkingControlHost
        {
            set { this.markingControls = value; }
        }

        /// <summary>
        /// Passes the raw marking value to the controller; the marking controls themselves are
        /// updated through the MarkingOption setter.
        /// </summary>
        public int Marking
        {
            set
            {
                controller.UpdateMarkingOption(value);
            }
        }

        public bool EnableMoveUpControl
        {
            set { this.toolStripButtonMoveUp.Enabled = value; }
        }

        public bool EnableMoveDownControl
        {
            set { this.toolStripButtonMoveDown.Enabled = value; }
        }

        public void ClearTreeView()
        {
            this.treeView.Nodes.Clear();
        }

        /// <summary>
        /// Adds a node under the node whose Tag matches parentTag. If no node matches, or parentTag
        /// is null, the node goes to the root. The parent is expanded and the new node scrolled
        /// into view, and every node uses image 0 of imageList.
        /// </summary>
        public void AddItemToTreeView( string itemText, object itemTag, object parentTag )
        {
            RadTreeNode parentNode = FindTreeNode( parentTag );
            RadTreeNode itemNode = new RadTreeNode();
            itemNode.Tag = itemTag;
            itemNode.Text = itemText;
            itemNode.ImageIndex = 0;

            if ( parentNode != null )
            {
                parentNode.Nodes.Add( itemNode );
                parentNode.Expand();
            }
            else
            {
                this.treeView.Nodes.Add( itemNode );
            }

            itemNode.EnsureVisible();
        }

        /// <summary>
        /// Selects the node with this exact tag through SetSelectedTreeViewNode, so the controller
        /// is not notified; an unknown or null tag does nothing.
        /// </summary>
        public void SelectItemInTreeView( object itemTag )
        {
            RadTreeNode itemNode = FindTreeNode( itemTag );
            if ( itemNode != null )
            {
                SetSelectedTreeViewNode( itemNode );
            }
        }

        public ImageList ListViewImageList
        {
            get
            {
                return this.listView.SmallImageList;
            }
        }

        /// <summary>
        /// Replaces every grid row with one item per model. The Select projection is lazy and runs
        /// only when AddRange enumerates it, inside DeferRefresh, so the grid redraws once for the
        /// whole batch. The selection is then cleared.
        /// </summary>
        public void SetModelsInListView( System.Collections.Generic.IEnumerable<ITrainExtractColorModel> models )
        {
            System.Collections.Generic.IEnumerable<TrainExtractColorItem> list =
            models.Select(model => new TrainExtractColorItem
            {
                ID = model.Id,
                ImageKey = model.ImageKey,
                Name = model.Name,
                Operation = model.Operation,
                RGB = model.Value
            });

            using (listView.DeferRefresh())
            {
                mListItems.Clear();
                mListItems.AddRange(list);
                listView.ClearSelection();
            }
        }
        
        /// <summary>
        /// Updates the first row whose ID matches and calls ResetItem, so the BindingList raises a
        /// change for that index and the grid repaints the row. If no row has the id, nothing
        /// changes.
        /// </summary>
        public void UpdateModelInListView(int modelId, string name, string operation, string value)
        {
            for (int i = 0; i < mListItems.Count; i++)
            {
                var j = mListItems[i];
                if (j.ID == modelId)
                {
                    j.Name = name;
                    j.Operation = operation;
                    j.RGB = value;
                    mListItems.ResetItem(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Makes the grid selection exactly match modelIds. Rows whose ID is absent are deselected,
        /// and rows without a bound item are left untouched. SelectionChanged is detached during
        /// the loop so this programmatic change does not report back to the controller. The first
        /// selected row is then scrolled into view.
        /// </summary>
        public void SelectModelsInListView( int[] modelIds )
        {
            this.listView.SelectionChanged -= this.listView_SelectionChanged;
            foreach ( GridViewRowInfo row in this.listView.Rows )
            {
                var item = row.DataBoundItem as TrainExtractColorItem;
                if ( item != null )
                {
                    row.IsSelected = Array.IndexOf( modelIds, item.ID ) > -1;
                }
            }
            this.listView.SelectionChanged += this.listView_SelectionChanged;

            // Checked after the handler is reattached; with an empty modelIds, nothing is selected
            // and no scrolling happens.
            if ( this.listView.SelectedRows.Count > 0 )
            {
                this.listView.SelectedRows[ 0 ].EnsureVisible();
            }
        }

        public bool EnableMarkingControls
        {
            set
            {
                if ( this.markingControls != null )
                {
                    this.markingControls.Enable = value;
                }
            }
        }

        /// <summary>
        /// Maps the integer option to the three host flags; at most one of them is true, and a
        /// value matching none of the three options turns all three off.
        /// </summary>
        public int MarkingOption
        {
            set
            {
                if ( this.markingControls == null ) return;
                this.markingControls.MarkGroup    = value == (int) SolmetorExtractColorController.SolmetorMarkingOption.AllPoints;
                this.markingControls.MarkPartial  = value == (int) SolmetorExtractColorController.SolmetorMarkingOption.GoodPoints;
                this.markingControls.MarkSelected = value == (int) SolmetorExtractColorController.SolmetorMarkingOption.SelectedPoints;
            }
        }

        public bool EnableCreateGroupControl
        {
            set { this.toolStripButtonNewGroup.Enabled = value; }
        }

        public bool EnableDeleteGroupControl
        {
            set { this.toolStripButtonDeleteGroup.Enabled = value; }
        }

        public bool EnableDeleteModelControl
        {
            set { this.toolStripButtonDeleteColor.Enabled = value; }
        }

        public bool EnableRenameGroupControl
        {
            set { this.toolStripButtonRenameGroup.Enabled = value; }
        }

        public bool EnableRenameModelControl
        {
            set { this.toolStripButtonRenameModel.Enabled = value; }
        }

        /// <summary>
        /// Starts an in-place edit of the Name cell in the row with this ID. The typed text is
        /// committed through listView_CellValidating, which asks the controller to accept the
        /// rename. If no row matches, nothing happens.
        /// </summary>
        public void RenameListViewItem( int Id )
        {
            // Works over a copied array of rows, so the loop is not affected if changing the
            // current row or starting the edit changes the row collection.
            var rows = this.listView.Rows.ToArray();
            foreach ( var row in rows )
            {
                var item = row.DataBoundItem as TrainExtractColorItem;
                if ( item != null && item.ID == Id )
                {
                    this.listView.CurrentRow = row;
                    this.listView.CurrentColumn = this.listView.Columns["Name"];
                    this.listView.BeginEdit();
                    break;
                }
            }
        }

        /// <summary>
        /// Return commits an open grid or tree edit and is consumed; that edit then runs through
        /// the validating handlers. In all other cases the key goes to normal processing.
        /// </summary>
        protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
        {   
            if ( keyData == Keys.Return )
            {
                if ( this.listView.IsInEditMode )
                {
                    this.listView.EndEdit();
                    return true;
                }
                else if ( this.treeView.IsEditing )
                {
                    this.treeView.EndEdit();
                    return true;
                }
            }
            
            return base.ProcessCmdKey( ref msg, keyData );
        }

        /// <summary>
        /// Starts an in-place label edit on the matching node; the new text is checked by
        /// treeView_ValueChanging before it is kept.
        /// </summary>
        public void RenameTreeViewItem( object itemTag )
        {
            RadTreeNode itemNode = FindTreeNode( itemTag );
            if ( itemNode != null )
            {
                itemNode.BeginEdit();
            }
        }

        /// <summary>
        /// Disabling also unchecks both operation toggles, so no Include or Exclude state stays
        /// shown for a selection that cannot use it.
        /// </summary>
        public bool EnableModelOperationControl
        {
            set
            {
                this.toolStripButtonIncludeColor.Enabled = value;
                this.toolStripButtonExcludeColor.Enabled = value;

                if ( !value )
                {
                    this.toolStripButtonIncludeColor.SetIsChecked( false );
                    this.toolStripButtonExcludeColor.SetIsChecked( false );
                }
            }
        }

        /// <summary>
        /// Checks the toggle that matches the operation and unchecks the other; any other enum
        /// value leaves both unchecked.
        /// </summary>
        public SolmetorTrainExtractColorEditor.SolmetorColorModelOperation ModelOperation
        {
            set
            {
                this.toolStripButtonIncludeColor.SetIsChecked( SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Include == value );
                this.toolStripButtonExcludeColor.SetIsChecked( SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Exclude == value );
            }
        }

        /// <summary>
        /// The label, box and slider are enabled or disabled together, so the user cannot edit
        /// sigma through one while another shows it as disabled.
        /// </summary>
        public bool EnableSigmaSlider
        {
            set
            {
                this.colorTrackBarSigma.Enabled = value;
                this.numericSigma.Enabled = value;
                this.labelSigma.Enabled = value;
            }
        }

        public bool HighlightLineChecked { set {} }

        public bool EnableHighlightSlider
        {
            set
            {
                this.colorTrackBarHighlight.Enabled = value;
                this.numericHighlight.Enabled = value;
                this.labelHighlight.Enabled = value;
            }
        }

        public bool EnableUpperMatteLimitSlider
        {
            set
            {
                this.colorTrackBarLight.Enabled = value;
                this.numericLight.Enabled = value;
                this.labelLight.Enabled = value;
            }
        }

        public bool EnableLowerMatteLimitSlider
        {
            set
            {
                this.colorTrackBarDark.Enabled = value;
                this.numericDark.Enabled = value;
                this.labelDark.Enabled = value;
            }
        }

        public bool MatteLineChecked { set {} }

        /// <summary>
        /// Pushes the shared value into both controls with their change handlers detached, so
        /// setting Value here does not re-enter the handler that called it. The slider works in
        /// tenths: Min 0.5, Max 3.0 and Value 1.24 give a slider range of 5..30 and position
        /// (int)12.4 = 12. When inverted, the position is (Max - Value) * 10, so Max 3.0 and Value
        /// 1.0 put it at 20.
        /// </summary>
        private void RefreshSpinSliderValues( SpinSliderValue val, NumericEdit edit, ColorTrackBar slider, EventHandler valChangedEvent, bool InvertSliderValue ) 
        {
            slider.ValueChanged -= valChangedEvent;
            edit.ValueChanged -= valChangedEvent;

            // Bounds are set before Value so that the new value is checked against the new range,
            // not the previous one.
            edit.Minimum = val.Min;
            edit.Maximum = val.Max;
            slider.Mimimum = (int)( val.Min * 10 );
            slider.Maximum = (int)( val.Max * 10 );
            edit.Value = val.Value;
            if( !InvertSliderValue ) {
                slider.Value = (int)( val.Value * 10 );
            } else {
                slider.Value = (int)( ( val.Max - val.Value ) * 10 );
            }

            slider.ValueChanged += valChangedEvent;
            edit.ValueChanged += valChangedEvent;
        }

        /// <summary>
        /// Sets up the sigma limit and draws its slider background from a two-dimensional color
        /// grid, with the first index as x and the second as y. An empty first dimension removes
        /// the image. The old image is disposed only after the slider holds its replacement, so the
        /// slider never keeps a disposed bitmap.
        /// </summary>
        public void InitSigmaControls(float value, float min, float max, Color[,] sampleColors )
        {
            _sigma.Init( min, max, value );
            RefreshSpinSliderValues( _sigma, this.numericSigma, this.colorTrackBarSigma, this.Sigma_ValueChanged, false );

            int width = sampleColors.GetLength( 0 );
            int height = sampleColors.GetLength( 1 );
            var oldImage = this.colorTrackBarSigma.Image as IDisposable;
            if ( width == 0 )
            {
                this.colorTrackBarSigma.Image = null;
                if ( oldImage != null ) oldImage.Dispose();
                return;
            }

            Bitmap gradient = new Bitmap( width, height, PixelFormat.Format24bppRgb );
            for ( int x = 0; x < width; x++ )
            {
                for ( int y = 0; y < height; y++ )
                {
                    gradient.SetPixel( x, y, sampleColors[ x, y ] );
                }
            }
            this.colorTrackBarSigma.Image = gradient;
            if ( oldImage != null ) oldImage.Dispose();
        }

        /// <summary>
        /// Same pattern for one dimension: each sample color becomes one pixel of a one-pixel-high
        /// strip. An empty array clears the image, and the previous image is disposed after it is
        /// replaced.
        /// </summary>
        public void InitHighlightControls(float value, float min, float max, Color[] sampleColors )
        {
            _highlight.Init( min, max, value );
            RefreshSpinSliderValues( _highlight, this.numericHighlight, this.colorTrackBarHighlight, this.Highlight_ValueChanged, false );
            var oldImage = this.colorTrackBarHighlight.Image as IDisposable;

            if ( sampleColors.Length == 0 )
            {
                this.colorTrackBarHighlight.Image = null;
                if ( oldImage != null ) oldImage.Dispose();
                return;
            }

            Bitmap image = new Bitmap( sampleColors.Length, 1, PixelFormat.Format24bppRgb );
            for ( int i = 0; i < sampleColors.Length; i++ )
            {
                image.SetPixel( i, 0, sampleColors[ i ] );
            }
            this.colorTrackBarHighlight.Image = image;
            if ( oldImage != null ) oldImage.Dispose();
        }

        /// <summary>
        /// The lower matte slider runs inverted (see RefreshSpinSliderValues), which matches
        /// ReverseDirection on colorTrackBarDark; the color strip itself is drawn in array order.
        /// </summary>
        public void InitLowerMatteLimitControls(float value, float min, float max, Color[] sampleColors )
        {
            _lowerMatte.Init( min, max, value );
            RefreshSpinSliderValues( _lowerMatte, this.numericDark, this.colorTrackBarDark, this.LowerMatte_ValueChanged, true );
            var oldImage = this.colorTrackBarDark.Image as IDisposable;

            if ( sampleColors.Length == 0 )
            {
                this.colorTrackBarDark.Image = null;
                if ( oldImage != null ) oldImage.Dispose();
                return;
            }

            Bitmap image = new Bitmap( sampleColors.Length, 1, PixelFormat.Format24bppRgb );
            for ( int i = 0; i < sampleColors.Length; i++ )
            {
                image.SetPixel( i, 0, sampleColors[ i ] );
            }
            this.colorTrackBarDark.Image = image;
            if ( oldImage != null ) oldImage.Dispose();
        }

        /// <summary>
        /// The upper matte slider is not inverted; otherwise it is set up the same way as the
        /// highlight controls.
        /// </summary>
        public void InitUpperMatteLimitControls(float value, float min, float max, Color[] sampleColors )
        {
            _upperMatte.Init( min, max, value );
            RefreshSpinSliderValues( _upperMatte, this.numericLight, this.colorTrackBarLight, this.UpperMatte_ValueChanged, false );
            var oldImage = this.colorTrackBarLight.Image as IDisposable;

            if ( sampleColors.Length == 0 )
            {
                this.colorTrackBarLight.Image = null;
                if ( oldImage != null ) oldImage.Dispose();
                return;
            }

            Bitmap image = new Bitmap( sampleColors.Length, 1, PixelFormat.Format24bppRgb );
            for ( int i = 0; i < sampleColors.Length; i++ )
            {
                image.SetPixel( i, 0, sampleColors[ i ] );
            }
            this.colorTrackBarLight.Image = image;
            if ( oldImage != null ) oldImage.Dispose();
        }

        public bool EnableTrainingModeControl
        {
            set
            {
                this.radioAllColors.Enabled = value;
                this.radioDominantColor.Enabled = value;
            }
        }

        public SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode TrainingMode
        {
            set
            {
                this.radioAllColors.Checked = ( value == SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode.MultiColor );
                this.radioDominantColor.Checked = ( value == SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode.SingleColor );
                
            }
        }

        public bool EnableTrainingOperationControl { set {} }

        public SolmetorTrainExtractColorEditor.SolmetorColorModelOperation TrainingOperation { set {} }

        public bool EnableSmoothingValueControl
        {
            set
            {
                this.labelSmoothing.Enabled = value;
                this.numericSmoothing.Enabled = value;
            }
        }

        public float SmoothingValue { set { this.numericSmoothing.Value = (decimal)value; } }

        public bool EnableSmoothingThresholdControl
        {
            set
            {
                this.numericArea.Enabled = value;
                this.labelArea.Enabled = value;
            }
        }

        public float SmoothingThreshold { set { this.numericArea.Value = (decimal)value; } }

        public bool EnableTrainingRegionControl
        {
            set
            {
                this.radioRegion.Enabled = value;
                this.radioCircle.Enabled = value;
                this.radioAnnulus.Enabled = value;
                this.radioPolygon.Enabled = value;
                this.radioFreehand.Enabled = value;
            }
        }

        /// <summary>
        /// Checks exactly the button that matches the region type and unchecks the other four.
        /// </summary>
        public TrainExtractColorController.TrainRegionType TrainingRegion
        {
            set
            {
                this.radioRegion.Checked  = ( value == TrainExtractColorController.TrainRegionType.Region );
                this.radioCircle.Checked  = ( value == TrainExtractColorController.TrainRegionType.Circle );
                this.radioAnnulus.Checked = ( value == TrainExtractColorController.TrainRegionType.Annulus );
                this.radioPolygon.Checked  = ( value == TrainExtractColorController.TrainRegionType.Polygon );
                this.radioFreehand.Checked = ( value == TrainExtractColorController.TrainRegionType.Freehand );
            }
        }

        public bool EnableTrainCommandControl
        {
            set
            {
                this.buttonSubtract.Enabled = value;
                this.buttonAdd.Enabled = value;
            }
        }

        /// <summary>
        /// Subscriptions go straight to the controller's event, so the handlers are attached to the
        /// controller and this control keeps no list of them.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent
        {
            add { this.controller.ProcessArgumentUpdatesEvent += value; }
            remove { this.controller.ProcessArgumentUpdatesEvent -= value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Created lazily from the tree's current font; later changes to treeView.Font do not
        /// update this cached copy.
        /// </summary>
        private Font GetSelectedTreeNodeFont()
        {
            if( selectedNodeFont == null )
            {
                selectedNodeFont = new Font( treeView.Font, FontStyle.Bold );
            }
            return selectedNodeFont;
        }

        /// <summary>
        /// Selects a node without notifying the controller by detaching SelectedNodeChanged around
        /// the change. The node is given the shared bold font and scrolled into view.
        /// </summary>
        private void SetSelectedTreeViewNode( RadTreeNode node )
        {
            this.treeView.SelectedNodeChanged -= this.treeView_SelectedNodeChanged;
            if ( node != null )
            {
                // Bug 3488 - System.OutOfMemoryException (QuickBuild #2393)
                // because we continually add a bunch of new nodes since the
                // default treeview font styles don't show as bold
                // (http://www.telerik.com/forums/not-bolding-node-tohen-it-is-selected)
                node.Font = GetSelectedTreeNodeFont(); ;
            }

            // Bug 3488 - System.OutOfMemoryException (QuickBuild #2393)
            // This is to clear the failure to repaint issue when you select a node.
            node.Text = node.Text;

            this.treeView.SelectedNode = node;
            node.EnsureVisible();
            this.treeView.SelectedNodeChanged += this.treeView_SelectedNodeChanged;
        }

        /// <summary>
        /// Depth-first, parent before children, comparing tags by reference through object ==, so
        /// two distinct but equal tag objects do not match. Returns the first hit or null.
        /// </summary>
        private RadTreeNode FindTreeNode( object objectTag, RadTreeNodeCollection nodes )
        {
            foreach ( RadTreeNode node in nodes )
            {
                if ( objectTag == node.Tag ) return node;

                RadTreeNode childNode = FindTreeNode( objectTag, node.Nodes );
                if ( childNode != null ) return childNode;
            }

            return null;
        }

        /// <summary>
        /// A null tag returns null at once; without this check it would match the first node that
        /// has no Tag.
        /// </summary>
        private RadTreeNode FindTreeNode( object objectTag )
        {
            if ( objectTag == null ) return null;
            return FindTreeNode( objectTag, treeView.Nodes );
        }

        /// <summary>
        /// Stops the timer first, so the send happens at most once per burst whether it is
        /// triggered by a tick or by Leave. The pending flag stops a second call from sending the
        /// same value again.
        /// </summary>
        private void SendSigmaLimit()
        {
            timerSigma.Stop();
            if( _sigmaLimitChangePending )
            {
                float sigma = decimal.ToSingle( _sigma.Value );
                controller.UpdateSigmaFactor( sigma );
                _sigmaLimitChangePending = false;
            }
        }

        private void timerSigma_Tick( object sender, EventArgs e )
        {
            SendSigmaLimit();
        }

        /// <summary>
        /// The value is taken from whichever control raised the event; a slider position is divided
        /// by 10, so position 23 gives 2.3. The refresh then brings the other control into line.
        /// Restarting the 300 ms timer on each change means only the last value of a quick drag is
        /// sent.
        /// </summary>
        private void Sigma_ValueChanged( object sender, EventArgs e )
        {
            if( sender == numericSigma ) {
                _sigma.Value = numericSigma.Value;
            } else if( sender == colorTrackBarSigma ) {
                _sigma.Value = (decimal)colorTrackBarSigma.Value / 10;
            }

            RefreshSpinSliderValues( _sigma, this.numericSigma, this.colorTrackBarSigma, this.Sigma_ValueChanged, false );

            _sigmaLimitChangePending = true;

            timerSigma.Stop();
            timerSigma.Start();
        }

        void Sigma_Leave( object sender, EventArgs e )
        {
            SendSigmaLimit();
        }

        /// <summary>
        /// Sends both matte limits together. They count as enabled when either one has left its
        /// neutral end: the upper limit above its Min, or the lower limit below its Max. With upper
        /// at Min and lower at Max, enabled is false.
        /// </summary>
        private void SendMatteLineLimits()
        {
            timerMatte.Stop();
            if ( _matteLimitChangePending )
            {
                bool enabled = _upperMatte.Value != _upperMatte.Min || _lowerMatte.Value != _lowerMatte.Max;
                float upper = decimal.ToSingle( _upperMatte.Value );
                float lower = decimal.ToSingle( _lowerMatte.Value );

                this.controller.UpdateMatteLineLimits( enabled, lower, upper );

                _matteLimitChangePending = false;
            }
        }

        private void timerMatte_Tick( object sender, EventArgs e )
        {
            SendMatteLineLimits();
        }

        /// <summary>
        /// The upper matte slider reads tenths directly, as sigma does; both matte controls share
        /// timerMatte, so changes to either restart a single pending send.
        /// </summary>
        private void UpperMatte_ValueChanged( object sender, EventArgs e )
        {
            if( sender == numericLight ) {
                _upperMatte.Value = numericLight.Value;
            } else if( sender == colorTrackBarLight ) {
                _upperMatte.Value = (decimal)colorTrackBarLight.Value / 10;
            }

            RefreshSpinSliderValues( _upperMatte, this.numericLight, this.colorTrackBarLight, this.UpperMatte_ValueChanged, false );

            _matteLimitChangePending = true;

            timerMatte.Stop();
            timerMatte.Start();
        }

        /// <summary>
        /// The slider is reversed, so its position is converted back from the far end: with Maximum
        /// 30 and position 20, the value is (30 - 20) / 10 = 1.0. This undoes the inverted position
        /// written by RefreshSpinSliderValues.
        /// </summary>
        private void LowerMatte_ValueChanged( object sender, EventArgs e )
        {
            if( sender == numericDark ) {
                _lowerMatte.Value = numericDark.Value;
            } else if( sender == colorTrackBarDark ) {
                _lowerMatte.Value = (decimal)( colorTrackBarDark.Maximum - colorTrackBarDark.Value ) / 10;
            }
            // sender is inverted
            RefreshSpinSliderValues( _lowerMatte, this.numericDark, this.colorTrackBarDark, this.LowerMatte_ValueChanged, true );

            _matteLimitChangePending = true;

            timerMatte.Stop();
            timerMatte.Start();
        }

        /// <summary>
        /// numericLight.Leave is wired here and numericDark.Leave to UpperMatte_Leave; both run the
        /// same SendMatteLineLimits, so either box losing focus sends both limits.
        /// </summary>
        private void LowerMatte_Leave( object sender, EventArgs e )
        {
            SendMatteLineLimits();
        }

        private void UpperMatte_Leave( object sender, EventArgs e )
        {
            SendMatteLineLimits();
        }

        /// <summary>
        /// The highlight line counts as enabled only while its value is above Min; resting at Min
        /// sends enabled = false with that value.
        /// </summary>
        private void SendHighlightLineLimit()
        {
            timerHighlight.Stop();
            if ( _highlightLimitChangePending )
            {
                bool enabled = _highlight.Value != _highlight.Min;
                float value = decimal.ToSingle( _highlight.Value );
                this.controller.UpdateHightlightLineLimit( enabled, value );

                _highlightLimitChangePending = false;
            }
        }

        private void timerHighlight_Tick( object sender, EventArgs e )
        {
            SendHighlightLineLimit();
        }

        /// <summary>
        /// Same flow as the sigma handler: read the changed control, clamp through _highlight,
        /// resync both controls, mark the change pending and restart the 300 ms timer.
        /// </summary>
        private void Highlight_ValueChanged( object sender, EventArgs e )
        {
            if( sender == numericHighlight ) {
                _highlight.Value = numericHighlight.Value;
            } else if( sender == colorTrackBarHighlight ) {
                _highlight.Value = (decimal)colorTrackBarHighlight.Value / 10;
            }

            RefreshSpinSliderValues( _highlight, this.numericHighlight, this.colorTrackBarHighlight, this.Highlight_ValueChanged, false );

            _highlightLimitChangePending = true;

            timerHighlight.Stop();
            timerHighlight.Start();
        }

        private void numericHighlight_Leave( object sender, EventArgs e )
        {
            SendHighlightLineLimit();
        }

        /// <summary>
        /// Bolds the newly selected node and reports its tag to the controller. It does not run for
        /// selections made through SetSelectedTreeViewNode, which detaches it.
        /// </summary>
        void treeView_SelectedNodeChanged( object sender, RadTreeViewEventArgs e )
        {
            if ( e.Node == null ) return;

            // Bug 3488 - System.OutOfMemoryException (QuickBuild #2393)
            // because we continually add a bunch of new nodes since the
            // default treeview font styles don't show as bold
            // (http://www.telerik.com/forums/not-bolding-node-tohen-it-is-selected)
            e.Node.Font = GetSelectedTreeNodeFont();                    
            this.controller.UpdateSelectedTreeViewItem( e.Node.Tag );
        }

        /// <summary>
        /// Runs before the selection moves and returns the node that is about to lose selection to
        /// the tree's normal font, so only one node at a time shows bold.
        /// </summary>
        void treeView_SelectedNodeChanging( object sender, RadTreeViewCancelEventArgs e )
        {
            // Bug 3488 - System.OutOfMemoryException (QuickBuild #2393)
            // because we continually add a bunch of new nodes since the
            // default treeview font styles don't show as bold
            // (http://www.telerik.com/forums/not-bolding-node-tohen-it-is-selected)
            RadTreeNode node = this.treeView.SelectedNode;
            if ( node == null ) return;
            node.Font = this.treeView.Font;                    
        }

        /// <summary>
        /// The controller decides whether a tree rename is kept: a false result cancels the edit,
        /// and a value that is not a string is always cancelled. When the controller has no
        /// InSight, the method returns before setting Cancel and the edit is left as it is.
        /// </summary>
        private void treeView_ValueChanging( object sender, TreeNodeValueChangingEventArgs e )
        {
            if ( this.controller.InSight == null ) return;

            var newValue = e.NewValue as string;
            
            if(newValue != null)
            {
               e.Cancel = !this.controller.RenameTreeViewItem( e.Node.Tag, newValue );
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Draws the ImageKey column as a centered, zoomed image from imageList with no text. Every
        /// other column explicitly clears the image and turns text back on, because the grid reuses
        /// cell elements and one could keep settings from an image cell.
        /// </summary>
        void listView_CellFormatting( object sender, CellFormattingEventArgs e )
        {
            GridViewRowInfo row = e.Row;
            if ( row == null ) return;

            var item = row.DataBoundItem as TrainExtractColorItem;
            if ( item == null ) return;

            if ( e.Column.FieldName == "ImageKey" )
            {
                e.CellElement.Image = imageList.Images[ item.ImageKey ];
                e.CellElement.ImageLayout = ImageLayout.Zoom;
                e.CellElement.ImageAlignment = ContentAlignment.MiddleCenter;
                e.CellElement.DrawText = false;
            }
            else
            {
                e.CellElement.Image = null;
                e.CellElement.DrawText = true;
            }
        }

        /// <summary>
        /// Each committed Name edit asks the controller to rename the model by ID. A non-string
        /// value, a row with no bound item, or a false result cancels the edit. It does nothing
        /// outside edit mode.
        /// </summary>
        private void listView_CellValidating( object sender, CellValidatingEventArgs e )
        {
            if ( !this.listView.IsInEditMode ) return;

            bool retVal = false;
            string newValue = e.Value as string;

            if ( newValue != null )
            {
                var row = e.Row;
                if ( row != null )
                {
                    var item = row.DataBoundItem as TrainExtractColorItem;
                    if ( item != null )
                    {
                        retVal = this.controller.RenameListViewItem( item.ID, newValue );
                    }
                }
            }

            e.Cancel = !retVal;
        }

        /// <summary>
        /// Sends the IDs of all selected rows, in selection order, to the controller; an empty
        /// selection sends an empty array.
        /// </summary>
        private void listView_SelectionChanged( object sender, EventArgs e )
        {
            var modelIds = this.listView.SelectedRows.Select(r => r.DataBoundItem as TrainExtractColorItem).Select(i => i.ID).ToArray();
            this.controller.UpdateSelectedListViewItems( modelIds );
        }

        private void toolStripButtonNewGroup_Click( object sender, EventArgs e )
        {
            this.controller.CreateColorGroup();
        }

        private void toolStripButtonRenameGroup_Click( object sender, EventArgs e )
        {
            this.controller.BeginRenameSelectedTreeItem();
        }

        private void toolStripButtonDeleteGroup_Click( object sender, EventArgs e )
        {
            this.controller.DeleteSelectedGroups();
        }

        /// <summary>
        /// Delete in the tree removes the selected groups and marks the key handled, so the tree
        /// does not act on it as well.
        /// </summary>
        private void treeView_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Delete )
            {
                this.controller.DeleteSelectedGroups();
                e.Handled = true;
            }
        }

        private void toolStripButtonRenameModel_Click( object sender, EventArgs e )
        {
            this.controller.BeginRenameSelectedModel();
        }

        /// <summary>
        /// The two toggles are kept mutually exclusive here by hand before the controller is told
        /// about the new operation.
        /// </summary>
        private void toolStripButtonIncludeColor_Click( object sender, EventArgs e )
        {
            this.toolStripButtonIncludeColor.SetIsChecked( true );
            this.toolStripButtonExcludeColor.SetIsChecked( false );
            this.controller.UpdateModelOperation( SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Include );
        }

        private void toolStripButtonExcludeColor_Click( object sender, EventArgs e )
        {
            this.toolStripButtonExcludeColor.SetIsChecked( true );
            this.toolStripButtonIncludeColor.SetIsChecked( false );
            this.controller.UpdateModelOperation( SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Exclude );
        }

        private void toolStripButtonMoveDown_Click( object sender, EventArgs e )
        {
            this.controller.MoveSelectedColorDown();
        }

        private void toolStripButtonMoveUp_Click( object sender, EventArgs e )
        {
            this.controller.MoveSelectedColorUp();
        }

        private void toolStripButtonDeleteColor_Click( object sender, EventArgs e )
        {
            this.controller.DeleteSelectedModels();
        }

        /// <summary>
        /// Delete in the grid removes the selected models and marks the key handled.
        /// </summary>
        private void listView_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Delete )
            {
                this.controller.DeleteSelectedModels();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The training operation is set before Train is called, so it is in place when training
        /// runs; Subtract does the same with Exclude.
        /// </summary>
        private void buttonAdd_Click( object sender, EventArgs e )
        {
            this.controller.UpdateTrainingOperation( SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Include );
            this.controller.Train();
        }

        private void buttonSubtract_Click( object sender, EventArgs e )
        {
            this.controller.UpdateTrainingOperation( SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Exclude );
            this.controller.Train();
        }

        /// <summary>
        /// CheckedChanged fires for both the button being checked and the one being cleared, so
        /// only the checked side tells the controller.
        /// </summary>
        private void radioDominantColor_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioDominantColor.Checked ) this.controller.UpdateTrainingMode( SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode.SingleColor );
        }

        private void radioAllColors_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioAllColors.Checked ) this.controller.UpdateTrainingMode( SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode.MultiColor );
        }

        /// <summary>
        /// Each change in the box is sent straight to the controller, with no timer debounce like
        /// the limit sliders have.
        /// </summary>
        private void numericSmoothing_ValueChanged( object sender, EventArgs e )
        {
            this.controller.UpdateSmoothingValue( (float)this.numericSmoothing.Value );
        }

        private void numericArea_ValueChanged( object sender, EventArgs e )
        {
            this.controller.UpdateSmoothingThreshold( (float)this.numericArea.Value );
        }

        /// <summary>
        /// The five region buttons follow the same rule: only the button that became checked
        /// reports its region type.
        /// </summary>
        private void radioRegion_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioRegion.Checked ) this.controller.UpdateTrainingRegionType(TrainExtractColorController.TrainRegionType.Region );
        }

        private void radioCircle_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioCircle.Checked ) this.controller.UpdateTrainingRegionType( TrainExtractColorController.TrainRegionType.Circle );
        }

        private void radioAnnulus_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioAnnulus.Checked ) this.controller.UpdateTrainingRegionType( TrainExtractColorController.TrainRegionType.Annulus );
        }

        private void radioPolygon_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioPolygon.Checked ) this.controller.UpdateTrainingRegionType( TrainExtractColorController.TrainRegionType.Polygon );
        }

        private void radioFreehand_CheckedChanged( object sender, EventArgs e )
        {
            if ( this.radioFreehand.Checked ) this.controller.UpdateTrainingRegionType( TrainExtractColorController.TrainRegionType.Freehand );
        }

        #endregion
        #region IHaveLayoutConstraints Members

        /// <summary>
        /// Asks the host layout to auto-size buttons; no other constraint is set.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            LayoutConstraints constraints = new LayoutConstraints();
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }

        #endregion

        /// <summary>
        /// Runs only when disposing with a components container. It releases the cached bold font,
        /// and it detaches the image list from the tree before components.Dispose disposes that
        /// image list, so the tree does not keep a disposed image list.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                if (selectedNodeFont != null)
                {
                    selectedNodeFont.Dispose();
                    selectedNodeFont = null;
                }
                this.treeView.ImageList = null;
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds and lays out every child control and wires its events. Each numeric box steps in
        /// 0.1, since decimal bits {1,0,0,65536} mean 1 with scale 1. The trackbar ranges set here
        /// are replaced by RefreshSpinSliderValues once the Init methods run. All three timers use
        /// a 300 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainExtractColorControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new Cognex.InSight.Controls.UI.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripGroups = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.toolStripButtonNewGroup = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonRenameGroup = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonDeleteGroup = new Telerik.WinControls.UI.CommandBarButton();
            this.listView = new Cognex.InSight.Controls.UI.GridView();
            this.toolStripModels = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement2 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement2 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.toolStripLabelColors = new Telerik.WinControls.UI.CommandBarLabel();
            this.toolStripButtonDeleteColor = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonMoveUp = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonMoveDown = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonExcludeColor = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.toolStripButtonIncludeColor = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.toolStripSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonRenameModel = new Telerik.WinControls.UI.CommandBarButton();
            this.groupColorGroups = new Cognex.InSight.Controls.UI.GroupBox();
            this.groupTraining = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableTrainOptions = new System.Windows.Forms.TableLayoutPanel();
            this.radioDominantColor = new Cognex.InSight.Controls.UI.RadioButton();
            this.radioAllColors = new Cognex.InSight.Controls.UI.RadioButton();
            this.labelSmoothing = new System.Windows.Forms.Label();
            this.numericSmoothing = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelArea = new System.Windows.Forms.Label();
            this.numericArea = new Cognex.InSight.Controls.UI.NumericEdit();
            this.tableTraining = new System.Windows.Forms.TableLayoutPanel();
            this.radioRegion = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioCircle = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioAnnulus = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioPolygon = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioFreehand = new Cognex.InSight.Controls.UI.GroupedButton();
            this.buttonAdd = new Cognex.InSight.Controls.UI.Button();
            this.buttonSubtract = new Cognex.InSight.Controls.UI.Button();
            this.groupModelOptions = new Cognex.InSight.Controls.UI.GroupBox();
            this.labelDark = new System.Windows.Forms.Label();
            this.numericDark = new Cognex.InSight.Controls.UI.NumericEdit();
            this.colorTrackBarDark = new ColorTrackBar();
            this.colorTrackBarLight = new ColorTrackBar();
            this.labelLight = new System.Windows.Forms.Label();
            this.numericLight = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelHighlight = new System.Windows.Forms.Label();
            this.numericHighlight = new Cognex.InSight.Controls.UI.NumericEdit();
            this.colorTrackBarHighlight = new ColorTrackBar();
            this.labelSigma = new System.Windows.Forms.Label();
            this.numericSigma = new Cognex.InSight.Controls.UI.NumericEdit();
            this.colorTrackBarSigma = new ColorTrackBar();
            this.timerSigma = new System.Windows.Forms.Timer(this.components);
            this.timerMatte = new System.Windows.Forms.Timer(this.components);
            this.timerHighlight = new System.Windows.Forms.Timer(this.components);
            this.toolTipRegions = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStripGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStripModels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupColorGroups)).BeginInit();
            this.groupColorGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupTraining)).BeginInit();
            this.groupTraining.SuspendLayout();
            this.tableTrainOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioDominantColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAllColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSmoothing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea)).BeginInit();
            this.tableTraining.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAnnulus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPolygon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioFreehand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSubtract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupModelOptions)).BeginInit();
            this.groupModelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHighlight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSigma)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel1.Controls.Add(this.toolStripGroups);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listView);
            this.splitContainer1.Panel2.Controls.Add(this.toolStripModels);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // treeView
            // 
            this.treeView.AllowEdit = true;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Name = "treeView";
            this.treeView.ShowRootLines = false;
            this.treeView.SpacingBetweenNodes = -1;
            this.treeView.ValueChanging += new Telerik.WinControls.UI.TreeNodeValueChangingEventHandler(this.treeView_ValueChanging);
            this.treeView.SelectedNodeChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.treeView_SelectedNodeChanging);
            this.treeView.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeView_SelectedNodeChanged);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "16clrlib.png");
            this.imageList.Images.SetKeyName(1, "16square.png");
            this.imageList.Images.SetKeyName(2, "16donut.png");
            this.imageList.Images.SetKeyName(3, "16round.png");
            this.imageList.Images.SetKeyName(4, "16draw.png");
            this.imageList.Images.SetKeyName(5, "16random.png");
            // 
            // toolStripGroups
            // 
            resources.ApplyResources(this.toolStripGroups, "toolStripGroups");
            this.toolStripGroups.Name = "toolStripGroups";
            this.toolStripGroups.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.toolStripButtonNewGroup,
            this.toolStripButtonRenameGroup,
            this.toolStripButtonDeleteGroup});
            // 
            // toolStripButtonNewGroup
            // 
            resources.ApplyResources(this.toolStripButtonNewGroup, "toolStripButtonNewGroup");
            this.toolStripButtonNewGroup.AutoToolTip = true;
            this.toolStripButtonNewGroup.DrawText = true;
            this.toolStripButtonNewGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewGroup.Image")));
            this.toolStripButtonNewGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewGroup.Name = "toolStripButtonNewGroup";
            this.toolStripButtonNewGroup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolStripButtonNewGroup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonNewGroup.Click += new System.EventHandler(this.toolStripButtonNewGroup_Click);
            // 
            // toolStripButtonRenameGroup
            // 
            resources.ApplyResources(this.toolStripButtonRenameGroup, "toolStripButtonRenameGroup");
            this.toolStripButtonRenameGroup.AutoToolTip = true;
            this.toolStripButtonRenameGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRenameGroup.Image")));
            this.toolStripButtonRenameGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRenameGroup.Name = "toolStripButtonRenameGroup";
            this.toolStripButtonRenameGroup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonRenameGroup.Click += new System.EventHandler(this.toolStripButtonRenameGroup_Click);
            // 
            // toolStripButtonDeleteGroup
            // 
            resources.ApplyResources(this.toolStripButtonDeleteGroup, "toolStripButtonDeleteGroup");
            this.toolStripButtonDeleteGroup.AutoToolTip = true;
            this.toolStripButtonDeleteGroup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeleteGroup.Image")));
            this.toolStripButtonDeleteGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteGroup.Name = "toolStripButtonDeleteGroup";
            this.toolStripButtonDeleteGroup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonDeleteGroup.Click += new System.EventHandler(this.toolStripButtonDeleteGroup_Click);
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // 
            // 
            this.listView.MasterTemplate.AllowCellContextMenu = false;
            this.listView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listView.Name = "listView";
            this.listView.ShowCellToolTips = false;
            this.listView.ShowNoDataText = false;
            this.listView.SmallImageList = this.imageList;
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // toolStripModels
            // 
            this.toolStripModels.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStripModels, "toolStripModels");
            this.toolStripModels.Name = "toolStripModels";
            this.toolStripModels.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement2});
            // 
            // commandBarRowElement2
            // 
            this.commandBarRowElement2.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement2.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement2});
            // 
            // commandBarStripElement2
            // 
            resources.ApplyResources(this.commandBarStripElement2, "commandBarStripElement2");
            this.commandBarStripElement2.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.toolStripLabelColors,
            this.toolStripButtonDeleteColor,
            this.toolStripSeparator3,
            this.toolStripButtonMoveUp,
            this.toolStripButtonMoveDown,
            this.toolStripSeparator2,
            this.toolStripButtonExcludeColor,
            this.toolStripButtonIncludeColor,
            this.toolStripSeparator1,
            this.toolStripButtonRenameModel});
            // 
            // toolStripLabelColors
            // 
            resources.ApplyResources(this.toolStripLabelColors, "toolStripLabelColors");
            this.toolStripLabelColors.Name = "toolStripLabelColors";
            this.toolStripLabelColors.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonDeleteColor
            // 
            resources.ApplyResources(this.toolStripButtonDeleteColor, "toolStripButtonDeleteColor");
            this.toolStripButtonDeleteColor.AutoToolTip = true;
            this.toolStripButtonDeleteColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeleteColor.Image")));
            this.toolStripButtonDeleteColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteColor.Name = "toolStripButtonDeleteColor";
            this.toolStripButtonDeleteColor.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonDeleteColor.Click += new System.EventHandler(this.toolStripButtonDeleteColor_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator3.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonMoveUp
            // 
            resources.ApplyResources(this.toolStripButtonMoveUp, "toolStripButtonMoveUp");
            this.toolStripButtonMoveUp.AutoToolTip = true;
            this.toolStripButtonMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMoveUp.Image")));
            this.toolStripButtonMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveUp.Name = "toolStripButtonMoveUp";
            this.toolStripButtonMoveUp.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonMoveUp.Click += new System.EventHandler(this.toolStripButtonMoveUp_Click);
            // 
            // toolStripButtonMoveDown
            // 
            resources.ApplyResources(this.toolStripButtonMoveDown, "toolStripButtonMoveDown");
            this.toolStripButtonMoveDown.AutoToolTip = true;
            this.toolStripButtonMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMoveDown.Image")));
            this.toolStripButtonMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMoveDown.Name = "toolStripButtonMoveDown";
            this.toolStripButtonMoveDown.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonMoveDown.Click += new System.EventHandler(this.toolStripButtonMoveDown_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator2.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonExcludeColor
            // 
            resources.ApplyResources(this.toolStripButtonExcludeColor, "toolStripButtonExcludeColor");
            this.toolStripButtonExcludeColor.AutoToolTip = true;
            this.toolStripButtonExcludeColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExcludeColor.Image")));
            this.toolStripButtonExcludeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExcludeColor.Name = "toolStripButtonExcludeColor";
            this.toolStripButtonExcludeColor.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonExcludeColor.Click += new System.EventHandler(this.toolStripButtonExcludeColor_Click);
            // 
            // toolStripButtonIncludeColor
            // 
            resources.ApplyResources(this.toolStripButtonIncludeColor, "toolStripButtonIncludeColor");
            this.toolStripButtonIncludeColor.AutoToolTip = true;
            this.toolStripButtonIncludeColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonIncludeColor.Image")));
            this.toolStripButtonIncludeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonIncludeColor.Name = "toolStripButtonIncludeColor";
            this.toolStripButtonIncludeColor.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonIncludeColor.Click += new System.EventHandler(this.toolStripButtonIncludeColor_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator1.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonRenameModel
            // 
            resources.ApplyResources(this.toolStripButtonRenameModel, "toolStripButtonRenameModel");
            this.toolStripButtonRenameModel.AutoToolTip = true;
            this.toolStripButtonRenameModel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRenameModel.Image")));
            this.toolStripButtonRenameModel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRenameModel.Name = "toolStripButtonRenameModel";
            this.toolStripButtonRenameModel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripButtonRenameModel.Click += new System.EventHandler(this.toolStripButtonRenameModel_Click);
            // 
            // groupColorGroups
            // 
            this.groupColorGroups.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupColorGroups.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.groupColorGroups, "groupColorGroups");
            this.groupColorGroups.Name = "groupColorGroups";
            // 
            // 
            // 
            this.groupColorGroups.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupColorGroups.RootElement.Padding")));
            this.groupColorGroups.TabStop = false;
            // 
            // groupTraining
            // 
            this.groupTraining.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.groupTraining, "groupTraining");
            this.groupTraining.Controls.Add(this.tableTrainOptions);
            this.groupTraining.Controls.Add(this.tableTraining);
            this.groupTraining.Name = "groupTraining";
            // 
            // 
            // 
            this.groupTraining.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupTraining.RootElement.Padding")));
            this.groupTraining.TabStop = false;
            // 
            // tableTrainOptions
            // 
            resources.ApplyResources(this.tableTrainOptions, "tableTrainOptions");
            this.tableTrainOptions.Controls.Add(this.radioDominantColor, 0, 0);
            this.tableTrainOptions.Controls.Add(this.radioAllColors, 0, 1);
            this.tableTrainOptions.Controls.Add(this.labelSmoothing, 0, 2);
            this.tableTrainOptions.Controls.Add(this.numericSmoothing, 1, 2);
            this.tableTrainOptions.Controls.Add(this.labelArea, 0, 3);
            this.tableTrainOptions.Controls.Add(this.numericArea, 1, 3);
            this.tableTrainOptions.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableTrainOptions.Name = "tableTrainOptions";
            // 
            // radioDominantColor
            // 
            this.radioDominantColor.Checked = true;
            this.tableTrainOptions.SetColumnSpan(this.radioDominantColor, 2);
            resources.ApplyResources(this.radioDominantColor, "radioDominantColor");
            this.radioDominantColor.Name = "radioDominantColor";
            this.radioDominantColor.TabStop = true;
            this.radioDominantColor.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radioDominantColor.CheckedChanged += new System.EventHandler(this.radioDominantColor_CheckedChanged);
            // 
            // radioAllColors
            // 
            this.radioAllColors.Checked = false;
            this.tableTrainOptions.SetColumnSpan(this.radioAllColors, 2);
            resources.ApplyResources(this.radioAllColors, "radioAllColors");
            this.radioAllColors.Name = "radioAllColors";
            this.radioAllColors.CheckedChanged += new System.EventHandler(this.radioAllColors_CheckedChanged);
            // 
            // labelSmoothing
            // 
            resources.ApplyResources(this.labelSmoothing, "labelSmoothing");
            this.labelSmoothing.Name = "labelSmoothing";
            // 
            // numericSmoothing
            // 
            resources.ApplyResources(this.numericSmoothing, "numericSmoothing");
            this.numericSmoothing.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericSmoothing.Name = "numericSmoothing";
            // 
            // 
            // 
            this.numericSmoothing.RootElement.MinSize = new System.Drawing.Size(50, 20);
            this.numericSmoothing.TabStop = false;
            this.numericSmoothing.ValueChanged += new System.EventHandler(this.numericSmoothing_ValueChanged);
            // 
            // labelArea
            // 
            this.labelArea.AutoEllipsis = true;
            resources.ApplyResources(this.labelArea, "labelArea");
            this.labelArea.Name = "labelArea";
            // 
            // numericArea
            // 
            resources.ApplyResources(this.numericArea, "numericArea");
            this.numericArea.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericArea.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericArea.Name = "numericArea";
            // 
            // 
            // 
            this.numericArea.RootElement.MinSize = new System.Drawing.Size(50, 20);
            this.numericArea.TabStop = false;
            this.numericArea.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericArea.ValueChanged += new System.EventHandler(this.numericArea_ValueChanged);
            // 
            // tableTraining
            // 
            resources.ApplyResources(this.tableTraining, "tableTraining");
            this.tableTraining.Controls.Add(this.radioRegion, 0, 0);
            this.tableTraining.Controls.Add(this.radioCircle, 1, 0);
            this.tableTraining.Controls.Add(this.radioAnnulus, 2, 0);
            this.tableTraining.Controls.Add(this.radioPolygon, 3, 0);
            this.tableTraining.Controls.Add(this.radioFreehand, 4, 0);
            this.tableTraining.Controls.Add(this.buttonAdd, 0, 1);
            this.tableTraining.Controls.Add(this.buttonSubtract, 0, 2);
            this.tableTraining.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableTraining.Name = "tableTraining";
            // 
            // radioRegion
            // 
            resources.ApplyResources(this.radioRegion, "radioRegion");
            this.radioRegion.Checked = false;
            this.radioRegion.ImageList = this.imageList;
            this.radioRegion.Name = "radioRegion";
            // 
            // 
            // 
            this.radioRegion.RootElement.MinSize = new System.Drawing.Size(22, 22);
            this.toolTipRegions.SetToolTip(this.radioRegion, resources.GetString("radioRegion.ToolTip"));
            this.radioRegion.CheckedChanged += new System.EventHandler(this.radioRegion_CheckedChanged);
            // 
            // radioCircle
            // 
            resources.ApplyResources(this.radioCircle, "radioCircle");
            this.radioCircle.Checked = false;
            this.radioCircle.ImageList = this.imageList;
            this.radioCircle.Name = "radioCircle";
            // 
            // 
            // 
            this.radioCircle.RootElement.MinSize = new System.Drawing.Size(22, 22);
            this.toolTipRegions.SetToolTip(this.radioCircle, resources.GetString("radioCircle.ToolTip"));
            this.radioCircle.CheckedChanged += new System.EventHandler(this.radioCircle_CheckedChanged);
            // 
            // radioAnnulus
            // 
            resources.ApplyResources(this.radioAnnulus, "radioAnnulus");
            this.radioAnnulus.Checked = false;
            this.radioAnnulus.ImageList = this.imageList;
            this.radioAnnulus.Name = "radioAnnulus";
            // 
            // 
            // 
            this.radioAnnulus.RootElement.MinSize = new System.Drawing.Size(22, 22);
            this.toolTipRegions.SetToolTip(this.radioAnnulus, resources.GetString("radioAnnulus.ToolTip"));
            this.radioAnnulus.CheckedChanged += new System.EventHandler(this.radioAnnulus_CheckedChanged);
            // 
            // radioPolygon
            // 
            resources.ApplyResources(this.radioPolygon, "radioPolygon");
            this.radioPolygon.Checked = false;
            this.radioPolygon.ImageList = this.imageList;
            this.radioPolygon.Name = "radioPolygon";
            // 
            // 
            // 
            this.radioPolygon.RootElement.MinSize = new System.Drawing.Size(22, 22);
            this.toolTipRegions.SetToolTip(this.radioPolygon, resources.GetString("radioPolygon.ToolTip"));
            this.radioPolygon.CheckedChanged += new System.EventHandler(this.radioPolygon_CheckedChanged);
            // 
            // radioFreehand
            // 
            resources.ApplyResources(this.radioFreehand, "radioFreehand");
            this.radioFreehand.Checked = false;
            this.radioFreehand.ImageList = this.imageList;
            this.radioFreehand.Name = "radioFreehand";
            // 
            // 
            // 
            this.radioFreehand.RootElement.MinSize = new System.Drawing.Size(22, 22);
            this.toolTipRegions.SetToolTip(this.radioFreehand, resources.GetString("radioFreehand.ToolTip"));
            this.radioFreehand.CheckedChanged += new System.EventHandler(this.radioFreehand_CheckedChanged);
            // 
            // buttonAdd
            // 
            this.tableTraining.SetColumnSpan(this.buttonAdd, 5);
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            // 
            // 
            // 
            this.buttonAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonAdd.RootElement.Padding")));
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonSubtract
            // 
            this.tableTraining.SetColumnSpan(this.buttonSubtract, 5);
            resources.ApplyResources(this.buttonSubtract, "buttonSubtract");
            this.buttonSubtract.Name = "buttonSubtract";
            // 
            // 
            // 
            this.buttonSubtract.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonSubtract.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("buttonSubtract.RootElement.Padding")));
            this.buttonSubtract.Click += new System.EventHandler(this.buttonSubtract_Click);
            // 
            // groupModelOptions
            // 
            this.groupModelOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.groupModelOptions, "groupModelOptions");
            this.groupModelOptions.Controls.Add(this.labelDark);
            this.groupModelOptions.Controls.Add(this.numericDark);
            this.groupModelOptions.Controls.Add(this.colorTrackBarDark);
            this.groupModelOptions.Controls.Add(this.colorTrackBarLight);
            this.groupModelOptions.Controls.Add(this.labelLight);
            this.groupModelOptions.Controls.Add(this.numericLight);
            this.groupModelOptions.Controls.Add(this.labelHighlight);
            this.groupModelOptions.Controls.Add(this.numericHighlight);
            this.groupModelOptions.Controls.Add(this.colorTrackBarHighlight);
            this.groupModelOptions.Controls.Add(this.labelSigma);
            this.groupModelOptions.Controls.Add(this.numericSigma);
            this.groupModelOptions.Controls.Add(this.colorTrackBarSigma);
            this.groupModelOptions.Name = "groupModelOptions";
            // 
            // 
            // 
            this.groupModelOptions.RootElement.AccessibleDescription = resources.GetString("groupModelOptions.RootElement.AccessibleDescription");
            this.groupModelOptions.RootElement.AccessibleName = resources.GetString("groupModelOptions.RootElement.AccessibleName");
            this.groupModelOptions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupModelOptions.RootElement.Alignment")));
            this.groupModelOptions.RootElement.AngleTransform = ((float)(resources.GetObject("groupModelOptions.RootElement.AngleTransform")));
            this.groupModelOptions.RootElement.FlipText = ((bool)(resources.GetObject("groupModelOptions.RootElement.FlipText")));
            this.groupModelOptions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("groupModelOptions.RootElement.Margin")));
            this.groupModelOptions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupModelOptions.RootElement.Padding")));
            this.groupModelOptions.RootElement.Text = resources.GetString("groupModelOptions.RootElement.Text");
            this.groupModelOptions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("groupModelOptions.RootElement.TextOrientation")));
            this.groupModelOptions.TabStop = false;
            // 
            // labelDark
            // 
            resources.ApplyResources(this.labelDark, "labelDark");
            this.labelDark.Name = "labelDark";
            // 
            // numericDark
            // 
            resources.ApplyResources(this.numericDark, "numericDark");
            this.numericDark.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericDark.Name = "numericDark";
            this.numericDark.TabStop = false;
            this.numericDark.ValueChanged += new System.EventHandler(this.LowerMatte_ValueChanged);
            this.numericDark.Leave += new System.EventHandler(this.UpperMatte_Leave);
            // 
            // colorTrackBarDark
            // 
            this.colorTrackBarDark.Image = null;
            this.colorTrackBarDark.LargeChange = 1;
            resources.ApplyResources(this.colorTrackBarDark, "colorTrackBarDark");
            this.colorTrackBarDark.Maximum = 10;
            this.colorTrackBarDark.Mimimum = 0;
            this.colorTrackBarDark.Name = "colorTrackBarDark";
            this.colorTrackBarDark.ReverseDirection = true;
            this.colorTrackBarDark.ShowFixedThumb = false;
            this.colorTrackBarDark.SmallChange = 1;
            this.colorTrackBarDark.TickFrequency = 1;
            this.colorTrackBarDark.Value = 0;
            this.colorTrackBarDark.ValueChanged += new System.EventHandler(this.LowerMatte_ValueChanged);
            // 
            // colorTrackBarLight
            // 
            resources.ApplyResources(this.colorTrackBarLight, "colorTrackBarLight");
            this.colorTrackBarLight.Image = null;
            this.colorTrackBarLight.LargeChange = 10;
            this.colorTrackBarLight.Maximum = 100;
            this.colorTrackBarLight.Mimimum = 0;
            this.colorTrackBarLight.Name = "colorTrackBarLight";
            this.colorTrackBarLight.ReverseDirection = false;
            this.colorTrackBarLight.ShowFixedThumb = false;
            this.colorTrackBarLight.SmallChange = 1;
            this.colorTrackBarLight.TickFrequency = 10;
            this.colorTrackBarLight.Value = 0;
            this.colorTrackBarLight.ValueChanged += new System.EventHandler(this.UpperMatte_ValueChanged);
            // 
            // labelLight
            // 
            resources.ApplyResources(this.labelLight, "labelLight");
            this.labelLight.Name = "labelLight";
            // 
            // numericLight
            // 
            resources.ApplyResources(this.numericLight, "numericLight");
            this.numericLight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericLight.Name = "numericLight";
            this.numericLight.TabStop = false;
            this.numericLight.ValueChanged += new System.EventHandler(this.UpperMatte_ValueChanged);
            this.numericLight.Leave += new System.EventHandler(this.LowerMatte_Leave);
            // 
            // labelHighlight
            // 
            resources.ApplyResources(this.labelHighlight, "labelHighlight");
            this.labelHighlight.Name = "labelHighlight";
            // 
            // numericHighlight
            // 
            resources.ApplyResources(this.numericHighlight, "numericHighlight");
            this.numericHighlight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericHighlight.Name = "numericHighlight";
            this.numericHighlight.TabStop = false;
            this.numericHighlight.ValueChanged += new System.EventHandler(this.Highlight_ValueChanged);
            this.numericHighlight.Leave += new System.EventHandler(this.numericHighlight_Leave);
            // 
            // colorTrackBarHighlight
            // 
            resources.ApplyResources(this.colorTrackBarHighlight, "colorTrackBarHighlight");
            this.colorTrackBarHighlight.Image = null;
            this.colorTrackBarHighlight.LargeChange = 10;
            this.colorTrackBarHighlight.Maximum = 100;
            this.colorTrackBarHighlight.Mimimum = 1;
            this.colorTrackBarHighlight.Name = "colorTrackBarHighlight";
            this.colorTrackBarHighlight.ReverseDirection = false;
            this.colorTrackBarHighlight.ShowFixedThumb = true;
            this.colorTrackBarHighlight.SmallChange = 1;
            this.colorTrackBarHighlight.TickFrequency = 10;
            this.colorTrackBarHighlight.Value = 1;
            this.colorTrackBarHighlight.ValueChanged += new System.EventHandler(this.Highlight_ValueChanged);
            // 
            // labelSigma
            // 
            resources.ApplyResources(this.labelSigma, "labelSigma");
            this.labelSigma.Name = "labelSigma";
            // 
            // numericSigma
            // 
            resources.ApplyResources(this.numericSigma, "numericSigma");
            this.numericSigma.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSigma.Name = "numericSigma";
            this.numericSigma.TabStop = false;
            this.numericSigma.ValueChanged += new System.EventHandler(this.Sigma_ValueChanged);
            this.numericSigma.Leave += new System.EventHandler(this.Sigma_Leave);
            // 
            // colorTrackBarSigma
            // 
            resources.ApplyResources(this.colorTrackBarSigma, "colorTrackBarSigma");
            this.colorTrackBarSigma.Image = null;
            this.colorTrackBarSigma.LargeChange = 10;
            this.colorTrackBarSigma.Maximum = 100;
            this.colorTrackBarSigma.Mimimum = 0;
            this.colorTrackBarSigma.Name = "colorTrackBarSigma";
            this.colorTrackBarSigma.ReverseDirection = false;
            this.colorTrackBarSigma.ShowFixedThumb = true;
            this.colorTrackBarSigma.SmallChange = 1;
            this.colorTrackBarSigma.TickFrequency = 10;
            this.colorTrackBarSigma.Value = 0;
            this.colorTrackBarSigma.ValueChanged += new System.EventHandler(this.Sigma_ValueChanged);
            // 
            // timerSigma
            // 
            this.timerSigma.Interval = 300;
            this.timerSigma.Tick += new System.EventHandler(this.timerSigma_Tick);
            // 
            // timerMatte
            // 
            this.timerMatte.Interval = 300;
            this.timerMatte.Tick += new System.EventHandler(this.timerMatte_Tick);
            // 
            // timerHighlight
            // 
            this.timerHighlight.Interval = 300;
            this.timerHighlight.Tick += new System.EventHandler(this.timerHighlight_Tick);
            // 
            // TrainExtractColorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupColorGroups);
            this.Controls.Add(this.groupTraining);
            this.Controls.Add(this.groupModelOptions);
            this.Name = "TrainExtractColorControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStripGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStripModels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupColorGroups)).EndInit();
            this.groupColorGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupTraining)).EndInit();
            this.groupTraining.ResumeLayout(false);
            this.groupTraining.PerformLayout();
            this.tableTrainOptions.ResumeLayout(false);
            this.tableTrainOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioDominantColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAllColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSmoothing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea)).EndInit();
            this.tableTraining.ResumeLayout(false);
            this.tableTraining.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioAnnulus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPolygon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioFreehand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSubtract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupModelOptions)).EndInit();
            this.groupModelOptions.ResumeLayout(false);
            this.groupModelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHighlight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSigma)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Owns imageList, the three timers and the tooltip, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.GroupBox groupColorGroups;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Cognex.InSight.Controls.UI.TreeView treeView;
        private Cognex.InSight.Controls.UI.CommandBar toolStripModels;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Cognex.InSight.Controls.UI.GridView listView;
        private Cognex.InSight.Controls.UI.GroupBox groupTraining;
        private Cognex.InSight.Controls.UI.GroupBox groupModelOptions;
        private Cognex.InSight.Controls.UI.Button buttonAdd;
        private System.Windows.Forms.Label labelArea;
        private System.Windows.Forms.Label labelSmoothing;
        private Cognex.InSight.Controls.UI.NumericEdit numericArea;
        private Cognex.InSight.Controls.UI.NumericEdit numericSmoothing;
        private Cognex.InSight.Controls.UI.RadioButton radioAllColors;
        private Cognex.InSight.Controls.UI.RadioButton radioDominantColor;
        private Cognex.InSight.Controls.UI.Button buttonSubtract;
        private ColorTrackBar colorTrackBarSigma;
        private ColorTrackBar colorTrackBarLight;
        private ColorTrackBar colorTrackBarDark;
        private Cognex.InSight.Controls.UI.CommandBar toolStripGroups;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement2;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement2;
        private ColorTrackBar colorTrackBarHighlight;
        private System.Windows.Forms.Label labelSigma;
        private Cognex.InSight.Controls.UI.NumericEdit numericSigma;
        private System.Windows.Forms.Label labelLight;
        private Cognex.InSight.Controls.UI.NumericEdit numericLight;
        private Cognex.InSight.Controls.UI.NumericEdit numericDark;
        private System.Windows.Forms.Label labelDark;
        private System.Windows.Forms.Label labelHighlight;
        private Cognex.InSight.Controls.UI.NumericEdit numericHighlight;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonNewGroup;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonRenameGroup;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonDeleteGroup;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonRenameModel;
        private Telerik.WinControls.UI.CommandBarLabel toolStripLabelColors;
        private Telerik.WinControls.UI.CommandBarToggleButton toolStripButtonIncludeColor;
        private Telerik.WinControls.UI.CommandBarToggleButton toolStripButtonExcludeColor;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonMoveUp;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonMoveDown;
        private Telerik.WinControls.UI.CommandBarButton toolStripButtonDeleteColor;
        /// <summary>
        /// Timers used to debounce the slider and box limits, each restarted on every change and
        /// stopped when its value is sent.
        /// </summary>
        private System.Windows.Forms.Timer timerSigma;
        private System.Windows.Forms.Timer timerMatte;
        private System.Windows.Forms.Timer timerHighlight;
        /// <summary>
        /// Shared by the tree, the grid's SmallImageList and the region buttons; CellFormatting
        /// looks images up by key, so item ImageKey values must match these key names.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTipRegions;
        private Cognex.InSight.Controls.UI.GroupedButton radioRegion;
        private Cognex.InSight.Controls.UI.GroupedButton radioCircle;
        private Cognex.InSight.Controls.UI.GroupedButton radioFreehand;
        private Cognex.InSight.Controls.UI.GroupedButton radioPolygon;
        private Cognex.InSight.Controls.UI.GroupedButton radioAnnulus;
        private System.Windows.Forms.TableLayoutPanel tableTraining;
        private System.Windows.Forms.TableLayoutPanel tableTrainOptions;
        private Telerik.WinControls.UI.CommandBarSeparator toolStripSeparator1;
        private Telerik.WinControls.UI.CommandBarSeparator toolStripSeparator3;
        private Telerik.WinControls.UI.CommandBarSeparator toolStripSeparator2;

        #endregion
    }
}
