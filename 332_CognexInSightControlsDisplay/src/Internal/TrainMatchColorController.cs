/*
 * Drives a color-match training dialog by sitting between an ITrainMatchColorView and a
 * SolmetorTrainColorMatchEditor that holds the color models. The view reports user actions
 * (selection, rename, delete, matte limits, region type), and the controller updates the editor,
 * rebuilds the list rows and their 16x16 swatch images, and enables or disables the view's
 * controls to match the selection. Training runs in two steps: Train or Retrain starts an
 * interactive edit of one training-region graphic on the display, and the edit's completion
 * callback stores the accepted shape and trains a new model or the selected one from it. InSight
 * should be assigned before Initialize, because Initialize passes it to the editor and the
 * expression captured from its ISP client is what Reinspect re-runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

using Cognex.InSight.Controls.Display.Resources;

using DrawingColor = System.Drawing.Color;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class TrainMatchColorController
    {
        /// <summary>
        /// The shapes a training region can take; each value maps to one displayable graphic class
        /// in CreateDefaultTrainingGraphic, TrainingRegionType and TrainModel.
        /// </summary>
        public enum TrainRegionType
        {
            Point,
            Region,
            Circle,
            Annulus,
            Polygon,
            Freehand
        }

        public TrainMatchColorController( ITrainMatchColorView view )
        {
            this.view = view;

            // Field initializers run before the constructor body, so mColorBitmap already exists
            // here; this one Graphics object draws every list swatch for the controller's
            // lifetime.
            mColorBitmapGraphics = Graphics.FromImage( mColorBitmap );
        }

        /// <summary>
        /// Raised by Reinspect only after a single run has been sent without a communication error.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        public SolmetorInSight InSight
        {

            get
            {
                return this.tool.InSight;
            }

            // Moves the Expression subscription from the old sensor's ISP client to the new one,
            // so the cached expression always comes from the sensor currently assigned.
            set
            {
                if ( this.tool.InSight != null )
                {
                    SolmetorIspClient ispClient = this.tool.InSight.GetInternalIsp();
                    ispClient.Expression -= SolmetorIspClient_Expression;
                }

                this.tool.InSight = value;

                if ( this.tool.InSight != null )
                {
                    SolmetorIspClient ispClient = this.tool.InSight.GetInternalIsp();
                    ispClient.Expression += SolmetorIspClient_Expression;
                }
            }
        }

        public SolmetorInSightDisplay Display
        {
            get
            {
                return display;
            }

            // Removes the training graphic from the outgoing display before switching, so it is
            // not left behind there.
            set
            {
                if ( display != null )
                {
                    ClearTrainingGraphic();
                }

                display = value;
            }
        }

        public SolmetorCellLocation CellLocation
        {
            get
            {
                return this.tool.CellLocation;
            }
        }

        public string Expression
        {
            get
            {
                return this.expression;
            }
        }

        //
        // Win Control Exports
        //
        public void Initialize( SolmetorCellLocation cell )
        {
            // Reads this.InSight, so the sensor must be assigned first; the editor then supplies
            // the models and library name used below.
            tool.Init( this.InSight, cell, true );

            // Selection starts from scratch with only the first model selected, or nothing if the
            // library is empty.
            mSelectedModelIds.Clear();

            if ( tool.ColorModels.Length != 0 )
            {
                mSelectedModelIds.Add( tool.ColorModels[0].Id );
            }

            view.LibraryName = this.tool.LibraryName;

            // With no training region yet the getter reports Circle, so a fresh dialog starts in
            // circle mode.
            view.TrainingRegionType = TrainingRegionType;

            PopulateModels();
            RefreshColorModelControls();
            RefreshItemMgmtControls();
            // Init Train Regions
            RefreshTrainingGraphic();
        }

        /// <summary>
        /// The dialog result is ignored; the temporary graphic is removed either way and closing is
        /// never refused.
        /// </summary>
        public bool CloseDialog( DialogResult result )
        {
            ClearTrainingGraphic();
            return true;
        }

        /// <summary>
        /// Train and Retrain share the same region edit and differ only in the callback run when
        /// editing ends.
        /// </summary>
        public void Train()
        {
            BeginEditTrainRegion( EndEditTrainRegion );
        }

        public void Retrain()
        {
            BeginEditTrainRegion( EndEditRetrainRegion );
        }

        /// <summary>
        /// Picks the model to select once the current selection is deleted, returning -1 when none
        /// remain. For ids 1,2,3,4 with 2 selected, the first unselected id after the selection (3)
        /// wins; with 1,2 and 2 selected, no id follows, so the last unselected id seen (1) is
        /// returned; with every model selected, -1 is returned.
        /// </summary>
        int ChooseModelIdToSelectAfterDelete()
        {
            int modelFound = -1;

            int before = -1;
            int after = -1;
            bool found = false;

            // there are at least 3 cases to handle.
            // 1) if there is an after, choose that first
            // 2) else, if there is a before, choose that second
            // 3) else choose nothing
            for ( int i = 0; i < tool.ColorModels.Length; ++i )
            {
                int id = tool.ColorModels[i].Id;

                // A later selected id resets after, so only an unselected id after the last
                // selected group counts. For 1,2,3,4 with 2 and 4 selected, after ends at -1 and
                // before holds 3.
                if ( this.mSelectedModelIds.Contains( id ) )
                {
                    found = true;

                    // stop updating 'after' in order to track the item AFTER the group we're about to remove
                    after = -1;
                }
                else if ( found )
                {
                    after = id;
                    before = id;

                    found = false;
                }
                else
                {
                    before = id;
                }
            }

            if ( after != -1 )
            {
                modelFound = after;
            }
            else
            {
                modelFound = before;
            }

            return modelFound;
        }

        public void DeleteSelectedModels()
        {
            // This must run before any deletion, because it reads tool.ColorModels and the
            // selection as they are now.
            int foundId = ChooseModelIdToSelectAfterDelete();

            // delete in a separate loop, so that the model being iterated over isn't deleted in the midst of iteration
            foreach ( int id in mSelectedModelIds )
            {
                tool.DeleteModel( id );
            }

            mSelectedModelIds.Clear();

            // if we found an item to select, then add it back into the selection list
            if ( foundId != -1 )
            {
                mSelectedModelIds.Add( foundId );
            }

            // The list and its images are rebuilt from what remains in the editor, and the new
            // selection is pushed back to the view.
            PopulateModels();
            RefreshColorModelControls();
            RefreshItemMgmtControls();
        }

        public void BeginRenameSelectedItem()
        {
            // The view starts its in-place edit with -1 unless exactly one model is selected.
            view.RenameListViewItem( SelectedModelId );
        }

        /// <summary>
        /// Called by the view when an in-place rename finishes; false only when setting the name
        /// throws ArgumentException, which lets the view reject the edit.
        /// </summary>
        public bool RenameListViewItem( int id, string newName )
        {
            try
            {
                RenameModel( id, newName );
            }
            catch ( ArgumentException )
            {
                return false;
            }

            return true;
        }

        public void UpdateSelectedListViewItems( int[] selectedIds )
        {
            // A null array clears the selection. The list rows stay as they are, since the view
            // already shows what the user selected; only the dependent controls are refreshed.
            mSelectedModelIds.Clear();

            if ( selectedIds != null )
            {
                mSelectedModelIds.AddRange( selectedIds );
            }


            RefreshColorModelControls();
            RefreshItemMgmtControls();
        }

        public void UpdateTrainingRegionType( TrainRegionType type )
        {
            TrainingRegionType = type;
        }

        public void UpdateMatteLineLimits( bool enable, float lowerLimit, float upperLimit )
        {
            // Matte limits apply to one model, so nothing happens unless exactly one model is
            // selected and found.
            var model = SelectedModel;

            if ( model == null )
            {
                return;
            }

            model.SetMatteOptions( enable, lowerLimit, upperLimit );

            // The sensor runs again so its results reflect the new limits.
            Reinspect();
        }

        /// <summary>
        /// Any exception from the editor's LibraryName setter becomes false, so the view can show
        /// the name as rejected.
        /// </summary>
        public bool UpdateLibraryName( string name )
        {
            try
            {
                tool.LibraryName = name;
            }
            catch
            {
                return false;
            }

            return true;
        }

        void Reinspect()
        {
            try
            {
                if ( InSight != null )
                {
                    // Re-runs the inspection using the last expression received from the ISP
                    // client, which is empty until an Expression event arrives.
                    InSight.GetInternalIsp().SendRunSingleRun( Expression, false, true );

                    if ( ProcessArgumentUpdatesEvent != null )
                    {
                        ProcessArgumentUpdatesEvent( this, EventArgs.Empty );
                    }
                }
            }
            catch ( SolmetorCommunicationException )
            {
                // swallow
            }
        }

        /// <summary>
        /// Linear search of the editor's models by id; null when no model has that id.
        /// </summary>
        SolmetorTrainColorMatchEditor.SolmetorColorModel FindModel( int Id )
        {
            foreach ( SolmetorTrainColorMatchEditor.SolmetorColorModel model in tool.ColorModels )
            {
                if ( Id == model.Id )
                {
                    return model;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches names with string ==, which is ordinal and case-sensitive; CreateUniqueModelName
        /// uses this to test whether a name is taken.
        /// </summary>
        SolmetorTrainColorMatchEditor.SolmetorColorModel FindModel( string name )
        {
            foreach ( SolmetorTrainColorMatchEditor.SolmetorColorModel model in tool.ColorModels )
            {
                if ( name == model.Name )
                {
                    return model;
                }
            }

            return null;
        }

        /// <summary>
        /// -1 both when nothing and when more than one model is selected, so callers treat a
        /// multi-selection like no selection.
        /// </summary>
        int SelectedModelId
        {
            get
            {
                if ( mSelectedModelIds.Count != 1 )
                {
                    return -1;
                }

                return mSelectedModelIds[0];
            }
        }

        /// <summary>
        /// Null unless exactly one id is selected and that id still exists in the editor.
        /// </summary>
        SolmetorTrainColorMatchEditor.SolmetorColorModel SelectedModel
        {
            get
            {
                if ( mSelectedModelIds.Count != 1 )
                {
                    return null;
                }

                return FindModel( mSelectedModelIds[0] );
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the editor. Images go in first, so every row's image key
        /// already resolves when the row is added, and the selection is restored at the end.
        /// </summary>
        void PopulateModels()
        {
            ImageList imageList = view.ListViewImageList;

            // Only images this controller added earlier are removed, so other images in the view's
            // list stay.
            RemoveColorModelsFromImageList( imageList );

            foreach ( SolmetorTrainColorMatchEditor.SolmetorColorModel model in tool.ColorModels )
            {
                AddColorModelToImageList( imageList, model );
            }

            view.ClearListView();

            foreach ( SolmetorTrainColorMatchEditor.SolmetorColorModel model in tool.ColorModels )
            {
                // The first string is formatted from red, green and blue, the second from hue,
                // saturation and intensity, each rounded to one decimal place.
                string color = string.Format( InSightDisplay.ColorMatchColorFormat, Math.Round( model.Red, 1 ), Math.Round( model.Green, 1 ), Math.Round( model.Blue, 1 ) );
                string rgb = string.Format( InSightDisplay.ColorMatchColorFormat, Math.Round( model.Hue, 1 ), Math.Round( model.Saturation, 1 ), Math.Round( model.Intensity, 1 ) );
                string key = GetImageListKey( model );
                view.AddModelToListView( model.Id, model.Name, color, rgb, key );
            }

            view.SelectModelsInListView( mSelectedModelIds.ToArray() );
        }

        void RefreshItemMgmtControls()
        {
            // Rename needs exactly one selected model; delete works on any non-empty selection.
            view.EnableRenameControl = SelectedModel != null;
            view.EnableDeleteControl = mSelectedModelIds.Count > 0;
        }

        void RefreshColorModelControls()
        {
            SolmetorTrainColorMatchEditor.SolmetorColorModel model = SelectedModel;

            // With no single model, the retrain button and both sliders are disabled and reset to
            // fixed values with no color ramp.
            if ( model == null )
            {
                view.EnableRetrainControl = false;
                view.EnableUpperMatteLimitSlider = false;
                view.EnableLowerMatteLimitSlider = false;

                view.InitLowerMatteLimitControls( 1, 0, 1, new DrawingColor[0] );
                view.InitUpperMatteLimitControls( 1, 1, 10, new DrawingColor[0] );
            }
            else
            {
                // The sample set gives the upper slider its maximum and both sliders their color
                // ramps.
                SolmetorColorToolEditorBase.SolmetorColorModelSamples samples = model.CreateColorSamples( 101 );

                view.EnableUpperMatteLimitSlider = true;
                view.EnableLowerMatteLimitSlider = true;
                view.EnableRetrainControl = true;

                view.MatteLineChecked = model.EnableMatteLine;

                // When the matte line is off, each slider shows 1 instead of the model's stored
                // limit.
                view.InitUpperMatteLimitControls( model.EnableMatteLine ? model.UpperMatteLineLimit : 1,
                                                  1,
                                                  samples.UpperMatteLineLimit,
                                                  samples.UpperMatteLineColors );
                view.InitLowerMatteLimitControls( model.EnableMatteLine ? model.LowerMatteLineLimit : 1,
                                                  0,
                                                  1,
                                                  samples.LowerMatteLineColors );
            }
        }

        /// <summary>
        /// Sends the region's geometry to model.Train by checking the displayable's type. A null
        /// model or a graphic type not listed here trains nothing.
        /// </summary>
        void TrainModel( SolmetorTrainColorMatchEditor.SolmetorColorModel model )
        {
            if ( model == null )
            {
                return;
            }

            SolmetorEditableDisplayGraphic graphic = TrainingRegionGraphic;

            if ( graphic is SolmetorDisplayablePoint )
            {
                model.Train( ( SolmetorGraphicPoint )graphic.InSightGraphic );
            }
            else if ( graphic is SolmetorDisplayableRegion )
            {
                model.Train( ( SolmetorGraphicRegion )graphic.InSightGraphic );
            }
            else if ( graphic is SolmetorDisplayableCircle )
            {
                model.Train( ( SolmetorGraphicCircle )graphic.InSightGraphic );
            }
            else if ( graphic is SolmetorDisplayableAnnulus )
            {
                model.Train( ( SolmetorGraphicAnnulus )graphic.InSightGraphic );
            }
            else if ( graphic is SolmetorDisplayablePolygon )
            {
                model.Train( ( SolmetorGraphicPolygon )graphic.InSightGraphic );
            }
            else if ( graphic is SolmetorDisplayableFreehand )
            {
                // A freehand region's underlying graphic is a polygon, so it uses the polygon
                // overload.
                model.Train( ( SolmetorGraphicPolygon )graphic.InSightGraphic );
            }
        }

        void _Train()   // Train new model
        {
            // The name is reserved before training so the new model never repeats an existing
            // name.
            string name = CreateUniqueModelName();

            SolmetorTrainColorMatchEditor.SolmetorColorModel model = tool.CreateModel( name );

            // If the editor creates no model, the selection and the list are left unchanged.
            if ( model == null )
            {
                return;
            }

            TrainModel( model );

            // SolmetorColorModel has already been assigned a unique ID by tool.CreateModel
            mSelectedModelIds.Clear();
            // Only the new model is selected, so the color controls show what was just trained.
            mSelectedModelIds.Add( model.Id );

            PopulateModels();
            RefreshColorModelControls();
            RefreshItemMgmtControls();
        }

        void _Retrain()     // Update existing model
        {
            // Trains nothing when the selection is not exactly one model, but the list and
            // controls are still rebuilt.
            TrainModel( SelectedModel );

            PopulateModels();
            RefreshColorModelControls();
            RefreshItemMgmtControls();
        }

        private bool RenameModel( int modelId, string name )
        {
            // Returns false when no model has the id; an exception from the Name setter propagates
            // to the caller.
            SolmetorTrainColorMatchEditor.SolmetorColorModel model = FindModel( modelId );

            if ( model == null )
            {
                return false;
            }

            model.Name = name;

            return true;
        }

        /// <summary>
        /// Appends 1, 2, 3 and so on to the resource base name and returns the first one no model
        /// uses. If names ending in 1 and 2 exist, the one ending in 3 comes back. Invariant
        /// culture keeps the digits unlocalized.
        /// </summary>
        string CreateUniqueModelName()
        {
            string baseName = InSightDisplay.ColorMatchDefaultModelName;

            for ( uint index = 1; index < uint.MaxValue; ++index )
            {
                string result = string.Format( CultureInfo.InvariantCulture, "{0}{1}", baseName, index );

                if ( FindModel( result ) == null )
                {
                    return result;
                }
            }

            // Reached only after every uint suffix is taken.
            return string.Empty;
        }

        /// <summary>
        /// The acquired image's area: its offset is the inspected image's start row and column, and
        /// its size is the acquired width and height. Without a results image the fixed 640x480
        /// rectangle is used.
        /// </summary>
        RectangleF AcqImageRect
        {
            get
            {
                if ( this.tool == null ||
                     this.InSight == null ||
                     this.InSight.Results == null ||
                     this.InSight.Results.Image == null )
                {
                    return new RectangleF( 0, 0, 640, 480 );  // No values available, so return an arbitrary rectangle
                }

                SolmetorImage inspectedImage = this.InSight.Results.Image;

                // e.g. Inspected image is cropped subset of acquired image
                // or - downsampled or zoomed
                float acqOffsetX = inspectedImage.StartColumn;
                float acqOffsetY = inspectedImage.StartRow;

                return new RectangleF( acqOffsetX, acqOffsetY, inspectedImage.AcquiredWidth, inspectedImage.AcquiredHeight );
            }
        }

        /// <summary>
        /// Builds a default region centred in a rectangle of the acquired image's size at the
        /// origin; the offset in AcqImageRect is not used. regionSize is width/16, truncated, but
        /// never under 40: width 640 gives 40 and width 1600 gives 100.
        /// </summary>
        SolmetorEditableDisplayGraphic CreateDefaultTrainingGraphic( TrainRegionType regionType )
        {
            SizeF arbitraryClosetSize = AcqImageRect.Size;

            int regionSize = (int)Math.Max( 40, arbitraryClosetSize.Width / 16 );

            SolmetorEditableDisplayGraphic normalizedCoordGraphic = null;

            switch ( regionType )
            {
                case TrainRegionType.Region:
                    SolmetorGraphicRegion greenRegion = new SolmetorGraphicRegion();
                    greenRegion.EditFlags = SolmetorEditFlags.All;
                    // Locations take row then column. For 640x480 the square's corner is at row
                    // 220, column 300, which centres a 40-pixel square.
                    greenRegion.Location = new SolmetorImageLocation( ( arbitraryClosetSize.Height - regionSize ) / 2, ( arbitraryClosetSize.Width - regionSize ) / 2 );
                    greenRegion.Width = regionSize;
                    greenRegion.Height = regionSize;

                    normalizedCoordGraphic = new SolmetorDisplayableRegion( greenRegion );
                    normalizedCoordGraphic.EditFlags = SolmetorEditFlags.All;

                    break;

                case TrainRegionType.Circle:
                    SolmetorGraphicCircle circle = new SolmetorGraphicCircle();
                    circle.EditFlags = SolmetorEditFlags.All;
                    circle.Center = new SolmetorImageLocation( arbitraryClosetSize.Height / 2, arbitraryClosetSize.Width / 2 );
                    // regionSize is an int, so halving truncates: 40 gives a radius of 20 and 41
                    // also gives 20.
                    circle.Radius = regionSize / 2;

                    normalizedCoordGraphic = new SolmetorDisplayableCircle( circle );
                    normalizedCoordGraphic.EditFlags = SolmetorEditFlags.All;

                    break;

                case TrainRegionType.Annulus:
                    SolmetorGraphicAnnulus annulus = new SolmetorGraphicAnnulus();
                    annulus.EditFlags = SolmetorEditFlags.All;
                    annulus.Center = new SolmetorImageLocation( arbitraryClosetSize.Height / 2, arbitraryClosetSize.Width / 2 );
                    annulus.InnerRadius = regionSize / 2;
                    // The ring runs from half the region size to the full size, so a 40-pixel
                    // region gives radii 20 and 40.
                    annulus.OuterRadius = regionSize;

                    normalizedCoordGraphic = new SolmetorDisplayableAnnulus( annulus );
                    normalizedCoordGraphic.EditFlags = SolmetorEditFlags.All;

                    break;

                case TrainRegionType.Polygon:
                    SolmetorImageLocation[] triangle = new SolmetorImageLocation[3];
                    // A triangle whose apex is a third of the way down and whose base corners are
                    // at a third and two thirds of the width; for 640x480 the vertices are (160,
                    // 320), (320, 213.3) and (320, 426.7).
                    triangle[0] = new SolmetorImageLocation( arbitraryClosetSize.Height / 3, arbitraryClosetSize.Width / 2 );
                    triangle[1] = new SolmetorImageLocation( arbitraryClosetSize.Height * 2 / 3, arbitraryClosetSize.Width / 3 );
                    triangle[2] = new SolmetorImageLocation( arbitraryClosetSize.Height * 2 / 3, arbitraryClosetSize.Width * 2 / 3 );

                    normalizedCoordGraphic = new SolmetorDisplayablePolygon( triangle );

                    break;

                case TrainRegionType.Point:
                    SolmetorGraphicPoint point = new SolmetorGraphicPoint();
                    // Uses the same offset as the square region's corner, so for 640x480 the point
                    // is at row 220, column 300.
                    point.Location = new SolmetorImageLocation( ( arbitraryClosetSize.Height - regionSize ) / 2, ( arbitraryClosetSize.Width - regionSize ) / 2 );

                    normalizedCoordGraphic = new SolmetorDisplayablePoint( point );
                    normalizedCoordGraphic.EditFlags = SolmetorEditFlags.All;

                    break;

                case TrainRegionType.Freehand:
                    // A freehand graphic is created without geometry; its shape comes from the
                    // user's edit.
                    normalizedCoordGraphic = new SolmetorDisplayableFreehand();

                    break;
            }

            return normalizedCoordGraphic;
        }

        /// <summary>
        /// The getter infers the type from the current graphic's class and reports Circle when
        /// there is no graphic or no class matches.
        /// </summary>
        TrainRegionType TrainingRegionType
        {
            get
            {
                if ( mTrainingRegion != null )
                {
                    if ( mTrainingRegion is SolmetorDisplayableRegion )
                    {
                        return TrainRegionType.Region;
                    }
                    else if ( mTrainingRegion is SolmetorDisplayableCircle )
                    {
                        return TrainRegionType.Circle;
                    }
                    else if ( mTrainingRegion is SolmetorDisplayableAnnulus )
                    {
                        return TrainRegionType.Annulus;
                    }
                    else if ( mTrainingRegion is SolmetorDisplayablePolygon )
                    {
                        return TrainRegionType.Polygon;
                    }
                    else if ( mTrainingRegion is SolmetorDisplayableFreehand )
                    {
                        return TrainRegionType.Freehand;
                    }
                    else if ( mTrainingRegion is SolmetorDisplayablePoint )
                    {
                        return TrainRegionType.Point;
                    }
                }

                return TrainRegionType.Circle;
            }

            set
            {
                // Setting the same type again keeps the region the user has already edited; a
                // different type replaces it with a new default shape.
                if ( mTrainingRegion == null || TrainingRegionType != value )
                {
                    mTrainingRegion = CreateDefaultTrainingGraphic( value );
                    RefreshTrainingGraphic();
                }
            }
        }

        /// <summary>
        /// Creates the default graphic on first use, so callers get a region without setting a type
        /// first.
        /// </summary>
        SolmetorEditableDisplayGraphic TrainingRegionGraphic
        {
            get
            {
                if ( mTrainingRegion == null )
                {
                    mTrainingRegion = CreateDefaultTrainingGraphic( TrainingRegionType );
                }

                return mTrainingRegion;
            }
        }

        void RefreshTrainingGraphic()
        {
            if ( Display == null )
            {
                return;
            }

            // A null graphic clears the display's temporary graphics; otherwise the region is
            // shown as the only temporary graphic.
            if ( TrainingRegionGraphic == null )
            {
                Display.TemporaryGraphics.Value = null;
            }
            else
            {
                Display.TemporaryGraphics.Value = new SolmetorDisplayableGraphic[1] { TrainingRegionGraphic };
            }
        }

        void ClearTrainingGraphic()
        {
            if ( Display == null )
            {
                return;
            }

            Display.TemporaryGraphics.Value = null;
        }

        void BeginEditTrainRegion( SolmetorEditEventHandler onComplete )
        {
            // The static copy is removed before the same graphic is handed over for interactive
            // editing, so the two never appear at once.
            ClearTrainingGraphic();

            if ( this.Display == null )
            {
                return;
            }

            SolmetorEditableDisplayGraphic graphic = TrainingRegionGraphic;

            // No edit starts without a display or a region, and the completion callback is never
            // called in that case.
            if ( graphic == null )
            {
                return;
            }


            // The edit is limited to the bounds the display reports for the property sheet
            // location.
            graphic.EditBounds = Display.GetGraphicsEditBounds( SolmetorCellLocation.PropertySheet );

            Display.EditInternalGraphics( new SolmetorEditableDisplayGraphic[] { graphic },
                                          null,
                                          onComplete );
        }

        /// <summary>
        /// On accept, the first edited graphic becomes the training region; if it is not a
        /// SolmetorEditableDisplayGraphic, the field becomes null and a default is rebuilt on next
        /// use. On cancel the previous region is kept.
        /// </summary>
        void UpdateTrainingRegion( SolmetorEditEventArgs e )
        {
            if ( e.Accept )
            {
                ISolmetorEditableDisplayGraphic[] edited = e.Value as ISolmetorEditableDisplayGraphic[];

                if ( edited == null )
                {
                    return;
                }

                if ( edited.Length < 1 )
                {
                    return;
                }

                mTrainingRegion = edited[0] as SolmetorEditableDisplayGraphic;
            }

            if ( mTrainingRegion != null )
            {
                // Deselects the region so it shows as a plain overlay after editing.
                mTrainingRegion.Selected = false;
            }

            // Shows the region again in both the accept and cancel cases, since
            // BeginEditTrainRegion removed it.
            RefreshTrainingGraphic();
        }

        void EndEditTrainRegion( object sender, SolmetorEditEventArgs e )
        {
            // The region is stored before training so TrainModel reads the accepted shape and not
            // the old one.
            UpdateTrainingRegion( e );

            if ( e.Accept )
            {
                _Train();
            }
        }

        void EndEditRetrainRegion( object sender, SolmetorEditEventArgs e )
        {
            UpdateTrainingRegion( e );

            if ( e.Accept )
            {
                _Retrain();
            }
        }

        /// <summary>
        /// Draws a model's swatch inside rect with a one-pixel margin. On the 16x16 bitmap, the
        /// inset gives 14x14 at (1,1); both sides are already even, so no pixel is trimmed.
        /// </summary>
        static void DrawColor( Graphics graphics, Rectangle rect, SolmetorTrainColorMatchEditor.SolmetorColorModel model )
        {
            rect.Inflate( -1, -1 );

            if ( rect.Width % 2 != 0 )
            {
                rect.Width -= 1;
            }

            if ( rect.Height % 2 != 0 )
            {
                rect.Height -= 1;
            }

            DrawingColor color = ColorFromModel( model );
            using ( Brush brush = new SolidBrush( color ) )
            {
                graphics.FillRectangle( brush, rect );
            }

            // The ControlText outline is drawn on the same rectangle as the fill.
            using ( Pen pen = new Pen( SystemBrushes.ControlText ) )
            {
                graphics.DrawRectangle( pen, rect );
            }
        }

        /// <summary>
        /// The key ties a model's image in the list to its row; it depends only on the id, so
        /// renaming a model does not change its key.
        /// </summary>
        static string GetImageListKey( SolmetorTrainColorMatchEditor.SolmetorColorModel model )
        {
            return string.Format( CultureInfo.InvariantCulture, "Model_{0}", model.Id );
        }

        static DrawingColor ColorFromModel( SolmetorTrainColorMatchEditor.SolmetorColorModel model )
        {
            try
            {
                // Components are rounded to the nearest integer; FromArgb throws outside 0 to 255,
                // and any such failure yields black.
                return DrawingColor.FromArgb( (int)Math.Round( model.Red ), (int)Math.Round( model.Green ), (int)Math.Round( model.Blue ) );
            }
            catch
            {
                return DrawingColor.Black;
            }
        }

        string AddColorModelToImageList( ImageList list, SolmetorTrainColorMatchEditor.SolmetorColorModel model )
        {
            string key = GetImageListKey( model );
            DrawingColor color = ColorFromModel( model );
            // The background is red, or blue when the swatch itself is exactly red, so the
            // background color never matches the swatch.
            DrawingColor invColor = ( color.ToArgb() == DrawingColor.Red.ToArgb() ) ? DrawingColor.Blue : DrawingColor.Red;
            Brush invColorBrush = ( color.ToArgb() == DrawingColor.Red.ToArgb() ) ? Brushes.Blue : Brushes.Red;

            Rectangle rect = new Rectangle( Point.Empty, mColorBitmap.Size );
            // Fills the whole bitmap with the background color; DrawColor then covers everything
            // except the one-pixel margin.
            mColorBitmapGraphics.FillRectangle( invColorBrush, rect );
            DrawColor( mColorBitmapGraphics, rect, model );

            // The background color is given as the transparent color, so the margin around the
            // swatch shows through in the list.
            int index = list.Images.Add( mColorBitmap, invColor );
            list.Images.SetKeyName( index, key );
            // The key is recorded so RemoveColorModelsFromImageList can remove exactly this image
            // later.
            mColorModelImageKeys.Add( key );

            return key;
        }

        /// <summary>
        /// Removes only images this controller added and then forgets their keys, so the next
        /// rebuild starts empty.
        /// </summary>
        void RemoveColorModelsFromImageList( ImageList list )
        {
            foreach ( string key in mColorModelImageKeys )
            {
                list.Images.RemoveByKey( key );
            }

            mColorModelImageKeys.Clear();
        }

        /// <summary>
        /// Looks up a model's swatch by its key; null for a null model or when the lookup throws.
        /// </summary>
        Image GetModelImage( SolmetorTrainColorMatchEditor.SolmetorColorModel model )
        {
            try
            {
                if ( model == null )
                {
                    return null;
                }

                string key = GetImageListKey( model );
                return view.ListViewImageList.Images[key];
            }
            catch ( Exception )
            {
                return null;
            }
        }

        private void SolmetorIspClient_Expression( object sender, ExpressionEventArgs e )
        {
            // Keeps the latest expression text from the current sensor for Reinspect.
            this.expression = e.Expression.Expression;
        }


        /// <summary>
        /// One editor for the controller's lifetime; the sensor, cell, models and library name all
        /// live on it.
        /// </summary>
        readonly SolmetorTrainColorMatchEditor tool = new SolmetorTrainColorMatchEditor();

        private readonly ITrainMatchColorView view;
        private SolmetorInSightDisplay display;

        string expression = string.Empty;
        /// <summary>
        /// Ids of the selected models, in the order the view reported them; SelectedModel and
        /// SelectedModelId only treat the selection as one model when it has exactly one entry.
        /// </summary>
        readonly List<int> mSelectedModelIds = new List<int>();
        /// <summary>
        /// A scratch bitmap reused to draw every swatch before it is added to the image list.
        /// </summary>
        readonly Bitmap mColorBitmap = new Bitmap( 16, 16, PixelFormat.Format24bppRgb );
        readonly Graphics mColorBitmapGraphics;
        readonly List<string> mColorModelImageKeys = new List<string>();
        /// <summary>
        /// The current training region; null until first needed or after an accepted edit returns a
        /// graphic of another type.
        /// </summary>
        SolmetorEditableDisplayGraphic mTrainingRegion;
    }
}
