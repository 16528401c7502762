/*
 * Runs an OCR auto-tune workflow through an IAutoTuneView: it trains characters, auto-segments the
 * train text, shows a result screen, tunes from a chosen result or from hand-edited parallelogram
 * boxes, and controls zoom and pan on the image view. Each long operation follows one pattern:
 * MethodStarted saves and overrides the result auto-save types and the exclusive connection, an
 * async method is begun, a progress box whose Abort cancels the method is shown, the Completed
 * handler closes the box and reports errors, and MethodFinished writes the saved values back.
 * Manual segmentation keeps the train text, editable regions and images in fields that
 * EditGraphics and ManualSegmentUserEditCompleted later read. UpdateGraphics records bounding
 * boxes that the zoom methods use afterwards. AutoTune, Services and InSight must be assigned
 * before most methods are called, because they are used without null checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.InSight.Controls;
using Cognex.Telvaren.InSight.Controls.OCR;
using Cognex.Telvaren.InSight.Controls.OCV;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    // Class acts as a model and controller for the AutoTuneTrainView UI.
    class AutoTuneTrainController
    {
        /// <summary>
        /// The view that receives every message box, progress box, screen, graphic set and zoom
        /// change; it is set once by the constructor.
        /// </summary>
        private readonly IAutoTuneView _mView;

        /// <summary>
        /// Location and size of the union of the bounding boxes of every polygon and image graphic
        /// found by the last UpdateGraphics call; used for zooming when the region is bent.
        /// </summary>
        private Cognex.Telvaren.Geometry.TelvarenVector2F _ocrGraphicsLocation;
        private Cognex.Telvaren.Geometry.TelvarenVector2F _ocrGraphicsSize;
        /// <summary>
        /// Bounding box of the flex region found by UpdateGraphics; if several flex regions are
        /// present, the last one read wins.
        /// </summary>
        private Cognex.Telvaren.Geometry.TelvarenVector2F _ocrRegionLocation;
        private Cognex.Telvaren.Geometry.TelvarenVector2F _ocrRegionSize;
        /// <summary>
        /// Starts false and is set true by UpdateGraphics when an image graphic is found; nothing
        /// here sets it back to false, so it stays true for the life of the controller.
        /// </summary>
        private bool _isRegionBent;
        /// <summary>
        /// Snapshot filled by SaveZoomPanSettings and applied by RestoreZoomPanSettings; restoring
        /// before any save applies the values of a freshly constructed settings object.
        /// </summary>
        private readonly TelvarenZoomPanSettings _previousZoomPanSettings = new TelvarenZoomPanSettings();

        /// <summary>
        /// Auto-save event types captured by MethodStarted so MethodFinished can put them back; it
        /// is only read and written when the auto-save service can be resolved.
        /// </summary>
        TelvarenSystemEventTypes _originalResultTypesToAutoSave = TelvarenSystemEventTypes.None;

        public AutoTuneTrainController( IAutoTuneView view )
        {
            _mView = view;
        }

        /// <summary>
        /// Engine that performs training, segmentation and tuning; every workflow method calls it
        /// directly, so it must be set first.
        /// </summary>
        internal SolmetorOcrMaxAutoTune AutoTune
        {
            get;
            set;
        }

        /// <summary>
        /// Optional callback that refreshes the inspection results after training or tuning; most
        /// call sites skip it when it is null.
        /// </summary>
        public System.Action Reinspect
        {
            get;
            set;
        }

        public ITelvarenServiceProvider Services
        {
            get;
            set;
        }

        public SolmetorInSight InSight
        {
            get;
            set;
        }

        /// <summary>
        /// Training runs synchronously, and Reinspect is only called when TrainCharacters returns
        /// without throwing. AutoTune errors are shown in a message box, while communication
        /// exceptions are swallowed with no message and no reinspect.
        /// </summary>
        public void TrainCharacters( string trainText )
        {
            try
            {
                AutoTune.TrainCharacters( trainText );
                if ( Reinspect != null )
                {
                    Reinspect();
                }
            }
            catch ( SolmetorOcrMaxAutoTune.AutoTuneException ex )
            {
                _mView.ShowMessageBox( Strings.Error, ex.Message, MessageBoxButtons.OK );
            }
            catch ( SolmetorCommunicationException )
            {
            }
        }

        /// <summary>
        /// Starts asynchronous auto-segmentation of the train text behind a progress box; on
        /// success the result screen is opened through AutoTuneSegmentCompleted.
        /// </summary>
        public void AutoSegment(string trainText)
        {
            try
            {
                // Suspend result auto save and take an exclusive connection for the segment
                MethodStarted();

                // Both handlers are attached before Start is called, so they are in place before
                // the method can complete.
                ITelvarenAsyncMethod method = AutoTune.BeginAutoSegment( trainText );
                TelvarenProgressBox progressBox = new TelvarenProgressBox( Strings.Progress, Strings.AutomaticallySegmentingTheCharacters );
                // Every completion path calls MethodFinished, and AutoTuneSegmentCompleted runs
                // only when there is no exception, so the result screen never opens for a failed
                // segmentation.
                method.Completed += ( sender, args ) =>
                    {
                        if ( args.Exception != null )
                        {
                            progressBox.Close( TelvarenDialogResult.Cancel );
                            _mView.ShowMessageBox( Strings.Error, args.ErrorMessage, MessageBoxButtons.OK );
                        }
                        else
                        {
                            progressBox.Close( TelvarenDialogResult.OK );
                            AutoTuneSegmentCompleted( sender, args );
                        }

                        // restore result auto save and the exclusive connection
                        MethodFinished();
                    };

                // Only Abort is handled here, and it cancels the method and restores the saved
                // settings itself; the OK and Cancel results come from the Close calls in the
                // completion handler, which has already restored them.
                _mView.ShowScreen( progressBox, (TelvarenDialogResult dialogResult) =>
                    {
                        if ( dialogResult == TelvarenDialogResult.Abort )
                        {
                            method.Abort();
                            // restore result auto save and the exclusive connection
                            MethodFinished();
                        }
                    } );
                method.Start();
            }
            catch ( SolmetorOcrMaxAutoTune.AutoTuneException ex )
            {
                // restore result auto save and the exclusive connection
                MethodFinished();
                // An AutoTuneException with code 18000013 still restores the settings, but no
                // message box is shown for it.
                if ( ex.Code != 18000013 )
                {
                    _mView.ShowMessageBox( Strings.Error, ex.Message, MessageBoxButtons.OK );
                }
            }
            catch ( SolmetorCommunicationException )
            {
            }
            finally
            {
                // The finally block runs as soon as AutoSegment returns or throws, so Reinspect is
                // called once here on every outcome, right after Start returns rather than after
                // the segmentation completes.
                if ( Reinspect != null )
                {
                    Reinspect();
                }
            }
        }

        /// <summary>
        /// Reports a failed completion, or else opens the result screen and hands it the completion
        /// arguments so it can show the segmentation results.
        /// </summary>
        public void AutoTuneSegmentCompleted( object sender, TelvarenCompletedEventArgs args )
        {
            if ( args.Exception != null )
            {
                _mView.ShowMessageBox( Strings.Error, args.ErrorMessage, MessageBoxButtons.OK );
                return;
            }
            
            TelvarenAutoTuneResultScreen screen = new TelvarenAutoTuneResultScreen( _mView, this );

            // The close callback tunes only when the screen closed with OK and has a selected
            // result. ResultScreenClosed is raised on every close unless AddAutoSegmentRecord
            // throws an AutoTuneException, in which case the error is shown and the event is
            // skipped.
            _mView.ShowScreen( screen, delegate( TelvarenDialogResult rslt )
                {
                    try
                    {
                        if (rslt == TelvarenDialogResult.OK && screen.SelectedResult != null)
                        {
                            AddAutoSegmentRecord( screen.SelectedResult );
                        }

                        if ( ResultScreenClosed != null )
                        {
                            ResultScreenClosed( this, EventArgs.Empty );
                        }
                    }
                    catch ( SolmetorOcrMaxAutoTune.AutoTuneException ex )
                    {
                        _mView.ShowMessageBox( Strings.Error, ex.Message, MessageBoxButtons.OK );
                    }
                } );

            // The screen is filled with the results after it has been shown and its close callback
            // registered.
            screen.AutoTuneSegmentCompleted( sender, args );
        }

        /// <summary>
        /// Tunes the OCR settings from one auto-segment result behind a progress box and reinspects
        /// once the tuning completes.
        /// </summary>
        public void AddAutoSegmentRecord(SolmetorOcrMaxAutoTune.AutoSegmentResult result)
        {
            // Disable the Results queue object...but save the original for restoration
            MethodStarted();

            // begin the autotune method
            ITelvarenAsyncMethod autoTuneMethod = AutoTune.BeginAutoTune( result );

            // The label is read from the method before it starts, so the progress box opens with
            // the method's own initial text.
            string labelText;
            autoTuneMethod.GetProgress( out labelText );

            TelvarenProgressBox progressBox = new TelvarenProgressBox( Strings.Progress, labelText );

            // add a callback function for when the autotune is completed
            autoTuneMethod.Completed += ( sender, args ) =>
                {
                    // The finally block makes Reinspect and MethodFinished run after completion
                    // even if closing the box or showing the error throws.
                    try
                    {
                        if (args.Exception != null)
                        {
                            progressBox.Close(TelvarenDialogResult.Cancel);
                            _mView.ShowMessageBox( Strings.Error, args.ErrorMessage, MessageBoxButtons.OK );
                        }
                        else
                        {
                            progressBox.Close( TelvarenDialogResult.OK );
                        }
                    }
                    finally
                    {
                        if ( Reinspect != null )
                        {
                            Reinspect();
                        }
                        //try to unhook our callback and re-enable the protocol
                        MethodFinished();
                    }
                };

            // Abort cancels the tuning and restores the saved settings; the OK and Cancel results
            // are closes made by the completion handler, which restores them itself.
            this._mView.ShowScreen( progressBox, dialogResult =>
                {
                    // if the dialog was aborted, try to unhook our callback and re-enable the protocol
                    if ( dialogResult == TelvarenDialogResult.Abort )
                    {
                        autoTuneMethod.Abort();
                        MethodFinished();
                    }
                } );
            //start the method
            autoTuneMethod.Start();
        }

        /// <summary>
        /// The fields must be set before EditGraphics runs, because it reads the regions and images
        /// from them rather than from parameters.
        /// </summary>
        private void ManualSegment(string trainText, ITelvarenGraphic[] graphics, Action<bool> onCompleted)
        {
            _mManualTrainText = trainText;
            mManualRegions = graphics;
            ITelvarenGraphic[] editImages = CreateDisplayableOutputImages();
            mManualEditImages = editImages;
            EditGraphics(onCompleted);
        }

        /// <summary>
        /// Builds one editable parallelogram per character of trainText from the polygons in the
        /// current cell result, then opens the editor.
        /// </summary>
        internal void ManualSegment(string trainText, Action<bool> onCompleted)
        {
            ITelvarenGraphic[] editImages = CreateEditableSegmentGraphics(trainText);
            ManualSegment(trainText, editImages, onCompleted);
        }

        /// <summary>
        /// Opens the manual editor with no completion callback.
        /// </summary>
        public void ManualSegment( string trainText )
        {
            ManualSegment( trainText, null );
        }

        /// <summary>
        /// The auto-segment result is shown in the inspection first, so the cell graphics read
        /// afterwards come from this result and not from an earlier one.
        /// </summary>
        public void ManualSegment(SolmetorOcrMaxAutoTune.AutoSegmentResult result, Action<bool> onCompleted)
        {
            //update the results in the inspection to reflect this autoSegment result
            AutoTune.ShowAutoSegmentResult(result);

            //call the other manualSegment function
            ManualSegment(result.TrainString, onCompleted);
        }

        /// <summary>
        /// Collects the polygon graphics of AutoTune's cell whose Id is -4, -5, -6 or -7, in
        /// collection order; CreateEditableSegmentGraphics pairs polygon i with character i.
        /// </summary>
        private TelvarenGraphicPolygon[] GetSegmentRegions()
        {
            List<TelvarenGraphicPolygon> mRegions = new List<TelvarenGraphicPolygon>();
            SolmetorGraphicCollection resultGraphics = AutoTune.InSight.Results.Graphics.GetCellGraphics( AutoTune.CellLocation );
            foreach ( SolmetorGraphic graphic in resultGraphics )
            {
                if ( graphic is SolmetorGraphicPolygon )
                {
                    switch ( graphic.Id)
                    {
                        case -4:
                        case -5:
                        case -6:
                        case -7:
                            TelvarenGraphicPolygon p = (TelvarenInSightConvert.ToTelvarenGraphic( graphic, null, null, true ) as TelvarenGraphicPolygon);
                            mRegions.Add( p );
                            break;
                    }
                }
            }
            return mRegions.ToArray();
        }

        /// <summary>
        /// Returns the image graphics of AutoTune's cell, converted for display; any other graphic
        /// type is ignored.
        /// </summary>
        private ITelvarenGraphic[] GetOcrMaxImageGraphics()
        {
            List<ITelvarenGraphic> mRegions = new List<ITelvarenGraphic>();

            // send a new result to the SIS, so we can discard prior graphics in the system
            InSight.GetInternalIsp().MakeNewResult(true);

            // The read comes after MakeNewResult so that only graphics from the new result are
            // collected.
            SolmetorGraphicCollection resultGraphics = AutoTune.InSight.Results.Graphics.GetCellGraphics(AutoTune.CellLocation);
            foreach (SolmetorGraphic graphic in resultGraphics)
            {
                if (graphic is SolmetorGraphicImage)
                {
                    mRegions.Add( TelvarenInSightConvert.ToTelvarenGraphic( graphic, null, null, false ) as TelvarenGraphicImage );
                }
            }
            return mRegions.ToArray();
        }

        /// <summary>
        /// Maps a segment polygon's Id to the side its label is drawn on: -4 Top, -5 Bottom, -6
        /// Left, -7 Right. A null polygon gives Top, and any other Id gives the enum's default
        /// value.
        /// </summary>
        private TelvarenGraphicParallelogram.LabelPlacement GetLabelPlacement( TelvarenGraphicPolygon polygon )
        {
            TelvarenGraphicParallelogram.LabelPlacement retValue = TelvarenGraphicParallelogram.LabelPlacement.Top;

            // if we don't have a polygon, we have to take a guess.
            if ( polygon == null )
            {
                return retValue;
            }

            switch ( polygon.Id )
            {
                case -4:
                    retValue = TelvarenGraphicParallelogram.LabelPlacement.Top;
                    break;
                case -5:
                    retValue = TelvarenGraphicParallelogram.LabelPlacement.Bottom;
                    break;
                case -6:
                    retValue = TelvarenGraphicParallelogram.LabelPlacement.Left;
                    break;
                case -7:
                    retValue = TelvarenGraphicParallelogram.LabelPlacement.Right;
                    break;
                default:
                    retValue = default( TelvarenGraphicParallelogram.LabelPlacement );
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Builds one parallelogram per character. A character that has a matching polygon takes
        /// its corners from polygon points 0, 3 and 2. A character beyond the last polygon gets the
        /// previous box shifted by delta, the step between the first points of the last two
        /// polygons. For example, with "ABC" and two polygons whose first points are (10,5) and
        /// (30,5), delta becomes (20,0) and the third box starts at (50,5). With no polygons the
        /// result is empty, and empty text also gives an empty array.
        /// </summary>
        private ITelvarenGraphic[] CreateEditableSegmentGraphics( string trainText )
        {
            TelvarenGraphicPolygon[] polys = GetSegmentRegions();
            TelvarenGraphicParallelogram.LabelPlacement placement = TelvarenGraphicParallelogram.LabelPlacement.Top;

            List<ITelvarenGraphic> resultGraphics = new List<ITelvarenGraphic>();
            TelvarenVector2F first, second, third;
            first = new TelvarenVector2F();
            second = new TelvarenVector2F();
            third = new TelvarenVector2F();
            // Default step of 20 along X, used for the extra boxes when there is at most one
            // polygon.
            TelvarenVector2F delta = new TelvarenVector2F( 20, 0 );

            for ( int i = 0; i < trainText.Length; ++i )
            {
                if ( i < polys.Length )
                {
                    // Points 0, 2 and 3 are read, so each polygon's shape needs at least four
                    // points.
                    TelvarenVector2F[] points = polys[i].Shape;
                    if ( i > 0 )
                    {
                        delta = points[0] - first;
                    }
                    first = points[0];
                    second = points[3];
                    third = points[2];
                    placement = GetLabelPlacement( polys[i] );
                }
                else
                {
                    first += delta;
                    second += delta;
                    third += delta;
                }
                string label = trainText[i].ToString( System.Globalization.CultureInfo.CurrentCulture );

                // create a new parrallelogram with the last available color data.
                TelvarenGraphicParallelogram parrallelogram;
                // Brush, pen and font come from the last polygon for every box, not from polygon
                // i; only the label placement follows the polygon that matches the character.
                if ( polys.Any() )
                {
                    parrallelogram = new TelvarenGraphicParallelogram( polys.Last().Brush, polys.Last().Pen, first, second, third, label );
                    parrallelogram.LabelFont = polys.Last().LabelFont;
                    parrallelogram.LabelPosition = placement;
                    parrallelogram.LabelBackColor = Color.FromArgb( 0, 255, 0 );
                    parrallelogram.LabelForeColor = Color.Black;
                    resultGraphics.Add( parrallelogram );
                }
            }
            return resultGraphics.ToArray();
        }

        /// <summary>
        /// Gets the OCR image graphics that EditGraphics shows under the editable boxes.
        /// </summary>
        private ITelvarenGraphic[] CreateDisplayableOutputImages()
        {
            // grab the image
            ITelvarenGraphic[] outputImages = GetOcrMaxImageGraphics();
            return outputImages;
        }

        /// <summary>
        /// Resolves the SolmetorInSight object from Services rather than from the InSight property,
        /// starts a new result, and reads the graphics at cell (-1,-1). Each graphic is made
        /// non-editable. Flex regions get a red two-axis pen and set the region box, polygons are
        /// recolored and added to the union box, and images set the bent flag and are also added to
        /// the union. The graphics are pushed to the view only in ReadOnly mode, but the bounding
        /// boxes are updated in every mode.
        /// </summary>
        public void UpdateGraphics(TelvarenOcvUpdateSegmentMode updateMode)
        {
            ITelvarenServiceProvider telvarenServices = Services;
            SolmetorInSight solmetorInsight = telvarenServices.GetService( typeof( SolmetorInSight ) ) as SolmetorInSight;

            // send a new result to the SIS, so we can discard prior graphics in the system
            List<ITelvarenGraphic> regionGraphics = new List<ITelvarenGraphic>();
            solmetorInsight.GetInternalIsp().MakeNewResult( true );
            // The graphics are read after MakeNewResult so that graphics from earlier results are
            // discarded.
            SolmetorGraphicCollection regions = solmetorInsight.Results.Graphics.GetCellGraphics( (new SolmetorCellLocation( -1, -1 )) );

            TelvarenRectangleF boundingBox = new TelvarenRectangleF();
            bool first = true;
            
            foreach ( SolmetorGraphic graphic in regions )
            {
                ITelvarenGraphic regionsGraphic = TelvarenInSightConvert.ToTelvarenGraphic( graphic, null, null, true );
                ((TelvarenGraphicBase)regionsGraphic).EditFlags = TelvarenGraphicChangeMode.None;
                if ( regionsGraphic is TelvarenGraphicFlexRegion )
                {
                    (regionsGraphic as TelvarenGraphicFlexRegion).DrawAxis = DrawAxis.TwoAxis;
                    (regionsGraphic as TelvarenGraphicFlexRegion).Pen = TelvarenPens.Red;

                    regionGraphics.Add( regionsGraphic );
                    _ocrRegionLocation = (regionsGraphic as TelvarenGraphicFlexRegion).GetDimensions().BoundingBox.Location;
                    _ocrRegionSize = (regionsGraphic as TelvarenGraphicFlexRegion).GetDimensions().BoundingBox.Size;
                }
                else if(regionsGraphic is TelvarenGraphicPolygon)
                {
                    TelvarenGraphicPolygon polyGraphic = regionsGraphic as TelvarenGraphicPolygon;
                    polyGraphic.LabelForeColor = Color.Black;
                    // Polygon pens that match either of two exact colors are replaced with another
                    // color and given a Red or Lime label background; pens of any other color keep
                    // their color and only get a black label text.
                    if ( polyGraphic.Pen.Color == new TelvarenColor( 255, 128, 0, 0 ) )
                    {
                        polyGraphic.LabelBackColor = Color.Red;
                        polyGraphic.Pen = TelvarenPen.Get( new TelvarenColor( 255, 255, 0, 0 ) );
                    }
                    else if ( polyGraphic.Pen.Color == new TelvarenColor( 255, 0, 128, 0 ) )
                    {
                        polyGraphic.LabelBackColor = Color.Lime;
                        polyGraphic.Pen = TelvarenPen.Get( new TelvarenColor( 255, 0, 255, 0 ) );
                    }

                    regionGraphics.Add( regionsGraphic );
                    first = UnionGraphics( regionsGraphic, first, ref boundingBox );
                }
                else if(regionsGraphic is TelvarenGraphicImage)
                {
                    regionGraphics.Add( regionsGraphic );
                    _isRegionBent = true;
                    first = UnionGraphics( regionsGraphic, first, ref boundingBox );
                }
            }
            // If no polygon or image was found, the stored box is the default rectangle.
            _ocrGraphicsSize = boundingBox.Size;
            _ocrGraphicsLocation = boundingBox.Location;

            if ( updateMode == TelvarenOcvUpdateSegmentMode.ReadOnly )
            {
                _mView.Graphics = regionGraphics.ToArray();
            }
        }

        /// <summary>
        /// Grows graphicBound to include the graphic's bounding box and returns the updated
        /// first-graphic flag, since the flag parameter is passed by value. The first call, with
        /// true, replaces the rectangle and returns false, and later calls take the union.
        /// </summary>
        private static bool UnionGraphics(ITelvarenGraphic telvarenGraphic, bool firstGraphic, ref TelvarenRectangleF graphicBound)
        {
            TelvarenRectangleF newGraphicBound = telvarenGraphic.GetBoundingBox( null );
            if ( firstGraphic)
            {
                graphicBound = newGraphicBound;
                firstGraphic = false;
            }
            else
            {
                graphicBound = TelvarenRectangleF.Union( graphicBound, newGraphicBound );
            }
            return firstGraphic;
        }

        /// <summary>
        /// Prepares the same stored state as ManualSegment for the given result, without opening
        /// the editor, and returns the images followed by the editable boxes, in the same order
        /// EditGraphics uses.
        /// </summary>
        public ITelvarenGraphic[] GetGraphics( SolmetorOcrMaxAutoTune.AutoSegmentResult result )
        {
            // Cell graphics are requested before and after the result is shown and the editable
            // graphics are built from it.
            AutoTune.InSight.GetInternalIsp().SendGetGraphics( new SolmetorCellRange( AutoTune.CellLocation ), true );

            //update the results in the inspection to reflect this autoSegment result
            AutoTune.ShowAutoSegmentResult( result );

            // convert the bent images into parrallelograms
            ITelvarenGraphic[] regions = CreateEditableSegmentGraphics( result.TrainString );

            _mManualTrainText = result.TrainString;
            mManualRegions = regions;
            ITelvarenGraphic[] editImages = CreateDisplayableOutputImages();
            mManualEditImages = editImages;

            // request the cell graphics again
            AutoTune.InSight.GetInternalIsp().SendGetGraphics( new SolmetorCellRange( AutoTune.CellLocation ), true );

            // return the image and the editable parrallelograms
            List<ITelvarenGraphic> allGraphics = new List<ITelvarenGraphic>();
            allGraphics.AddRange( mManualEditImages );
            allGraphics.AddRange( mManualRegions );
            return allGraphics.ToArray();
        }

        /// <summary>
        /// Train text, editable boxes and images shared between ManualSegment or GetGraphics,
        /// EditGraphics and ManualSegmentUserEditCompleted; they must be set before EditGraphics is
        /// called.
        /// </summary>
        private string _mManualTrainText;
        private ITelvarenGraphic[] mManualRegions;
        private ITelvarenGraphic[] mManualEditImages;

        /// <summary>
        /// Raised when the auto-tune result screen closes, unless tuning from the selected result
        /// throws an AutoTuneException.
        /// </summary>
        public event EventHandler ResultScreenClosed;

        /// <summary>
        /// Opens a modal editor over the stored images and boxes, holding a reference on each image
        /// for the duration of the edit. When the editor closes, the edited graphics go to
        /// ManualSegmentUserEditCompleted, and onCompleted receives true only for OK.
        /// </summary>
        public void EditGraphics(Action<bool> onCompleted)
        {
            TelvarenZoomPanControlView editView = new TelvarenZoomPanControlView(null);
            editView.UpdateControl = Services.GetService( typeof( ITelvarenUpdateControl ) ) as ITelvarenUpdateControl;
            editView.UpdateControl.UpdateInterval = 0;

            // These edit modes are added only to regions that already carry the Interactive flag;
            // other regions keep their flags.
            TelvarenGraphicChangeMode editFlags = TelvarenGraphicChangeMode.Position |
                                             TelvarenGraphicChangeMode.Width |
                                             TelvarenGraphicChangeMode.Height |
                                             TelvarenGraphicChangeMode.Skew;
            // Index of the first region with any edit flag, used as the initial selection; it
            // falls back to 0 when no region is editable.
            int firstSelectable = -1;
            for (int i = 0; i < mManualRegions.Length; i++)
            {
                TelvarenGraphicBase graphicRegion = mManualRegions[i] as TelvarenGraphicBase;
                if(graphicRegion != null)
                {
                    if ( graphicRegion.EditFlags != TelvarenGraphicChangeMode.None && firstSelectable == -1 )
                    {
                        firstSelectable = i;
                    }
                    if ( ( graphicRegion.EditFlags & TelvarenGraphicChangeMode.Interactive ) != 0 )
                    {
                        graphicRegion.EditFlags |= editFlags;
                    }
                }
            }

            for (int i = 0; i < mManualEditImages.Length; i++)
            {
                // the image is removed and added between views many times, so keep it
                // reference counted so it doesn't get disposed.
                ITelvarenReferenceCount refCount = mManualEditImages[i] as ITelvarenReferenceCount;
                // Each reference added here is released in the finally block of the edit callback.
                if(refCount != null)
                    refCount.AddReference();

                TelvarenGraphicBase graphicImage = mManualEditImages[i] as TelvarenGraphicBase;
                if(graphicImage != null)
                    graphicImage.EditFlags = TelvarenGraphicChangeMode.None;
            }

            TelvarenView imageOnly = TelvarenOcvUtilities.CreateView( Services, "ImageOnly" ) as TelvarenView;
            TelvarenImageView imageView = TelvarenOcvUtilities.FindImageView( imageOnly );
            TelvarenGraphicsView graphicsView = new TelvarenGraphicsView(null);
            graphicsView.AllowEditing = true;
            graphicsView.BaseView = imageView;
            List<ITelvarenGraphic> allGraphics = new List<ITelvarenGraphic>();
            allGraphics.AddRange( mManualEditImages );
            allGraphics.AddRange( mManualRegions );
            graphicsView.Content = allGraphics.ToArray();
            if(firstSelectable == -1)
            {
                firstSelectable = 0;
            }
            // The content lists the images first, so the selected index is offset by the image
            // count; for example, with one image and the first editable box at 2, index 3 is
            // selected.
            graphicsView.SelectedIndices = new[] { firstSelectable + mManualEditImages.Length};
            editView.AddView(imageView);
            editView.AddView(graphicsView);
            graphicsView.EnsureLocalDrawingFormats();

            // The count includes only the boxes, not the images.
            string editText = (mManualRegions.Length > 1) ? Strings.OcvEditRegionsText : Strings.OcvEditRegionText;

            ITelvarenServiceProvider serviceProvider = ((ITelvarenServiceProvider)_mView.ScreenContainer);
            ITelvarenEditService editService = ((ITelvarenEditService)serviceProvider.GetService(typeof(ITelvarenEditService)));
            // Standby stays true until the editor closes, and while it is true
            // ZoomToTheRegionOfInterest does nothing.
            _mView.ImageView.Standby = true;
            editService.BeginEdit(editView, TelvarenDialogResult.OK | TelvarenDialogResult.Abort, editText, (TelvarenDialogResult result) =>
                {
                    try
                    {
                        if (onCompleted != null)
                        {
                            onCompleted(result == TelvarenDialogResult.OK);
                        }

                        // The graphics are taken from the graphics view before the views are
                        // disposed.
                        ManualSegmentUserEditCompleted(result, graphicsView.GetGraphics());
                        editView.Dispose();
                        if(imageOnly != null)
                        {
                            imageOnly.Dispose();
                            imageOnly = null;
                        }
                    }
                    finally
                    {
                        foreach ( ITelvarenGraphic disposable in mManualEditImages)
                        {
                            ITelvarenReferenceCount refCount = disposable as ITelvarenReferenceCount;
                            if(refCount != null)
                                refCount.Dispose();
                        }
                        _mView.ImageView.Standby = false;
                    }
                } );
        }

        /// <summary>
        /// Only an OK result starts tuning. Each edited parallelogram's four corners become a
        /// polygon whose locations are built with Y before X, and non-parallelogram graphics such
        /// as the images are skipped. The stored train text is tuned against these regions behind a
        /// progress box.
        /// </summary>
        private void ManualSegmentUserEditCompleted(TelvarenDialogResult result, ITelvarenGraphic[] graphics)
        {
            try
            {
                // On any result other than OK nothing is tuned.
                if ( result == TelvarenDialogResult.OK )
                {
                    // MethodStarted runs only on the OK path, and MethodFinished is called from
                    // the completion handler or from Abort.
                    MethodStarted();

                    List<SolmetorGraphicPolygon> regions = new List<SolmetorGraphicPolygon>();
                    for ( int i = 0; i < graphics.Length; ++i )
                    {
                        if ( graphics[i] is TelvarenGraphicParallelogram )
                        {
                            TelvarenVector2F[] points = ( graphics[i] as TelvarenGraphicParallelogram ).GetCornerPoints();
                            regions.Add( new SolmetorGraphicPolygon( new[] {
                                new SolmetorImageLocation( points[0].Y, points[0].X ),
                                new SolmetorImageLocation( points[1].Y, points[1].X ),
                                new SolmetorImageLocation( points[2].Y, points[2].X ),
                                new SolmetorImageLocation( points[3].Y, points[3].X )
                            } ) );
                        }
                    }
                    ITelvarenAsyncMethod autoTuneMethod = AutoTune.BeginAutoTune( _mManualTrainText, regions.ToArray() );
                    TelvarenProgressBox progressBox = new TelvarenProgressBox( Strings.Progress, Strings.SearchingForSettingsWhichProduceMatchingRegions );
                    autoTuneMethod.Completed += ( sender, args ) =>
                        {
                            if ( args.Exception != null )
                            {
                                progressBox.Close( TelvarenDialogResult.Cancel );
                                _mView.ShowMessageBox( Strings.Error, args.ErrorMessage, MessageBoxButtons.OK );
                            }
                            else
                            {
                                progressBox.Close( TelvarenDialogResult.OK );
                                // This call is made without a null check on Reinspect.
                                Reinspect();
                            }

                            MethodFinished();
                        };

                    // Abort cancels the tuning and restores the saved settings; the closes made by
                    // the completion handler need nothing more here.
                    _mView.ShowScreen( progressBox, dialogResult =>
                    {
                        if ( dialogResult == TelvarenDialogResult.Abort )
                        {
                            autoTuneMethod.Abort();
                            MethodFinished();
                        }
                    } );
                    autoTuneMethod.Start();
                }
            }
            catch ( SolmetorOcrMaxAutoTune.AutoTuneException ex )
            {
                _mView.ShowMessageBox( Strings.Error, ex.Message, MessageBoxButtons.OK );
            }
            catch ( SolmetorCommunicationException )
            {
            }
        }

        /// <summary>
        /// Zoom into the ocrRegion which have been flagged as user graphic interactive
        /// </summary>
        /// <param name="save">Indicate whether to save the existing zoomPan settings so that
        /// it can be restored in the future</param>
        internal void ZoomToTheRegionOfInterest( bool save )
        {
            // Zooming is skipped while the manual editor has the image view in standby.
            if ( _mView.ImageView.Standby )
            {
                return;
            }
            //Save the current ZoomPanSetting so we can restore at the end
            if ( save )
            {
                ITelvarenZoomPanSettingsService serv = (ITelvarenZoomPanSettingsService)Services.GetService( typeof( ITelvarenZoomPanSettingsService ) );
                SaveZoomPanSettings( serv );
            }
            // When an image graphic was seen, the union of the polygon and image boxes is used;
            // otherwise the flex region's box is used.
            if ( _isRegionBent )
            {
                //the monomath region has bent out of its original shape
                ZoomToRegion( _ocrGraphicsSize, _ocrGraphicsLocation );
            }
            else
            {
                ZoomToRegion( _ocrRegionSize, _ocrRegionLocation );
            }
        }

        /// <summary>
        /// Zooms into the originally defined ocrRegion
        /// </summary>
        /// <param name="save">Indicates whether this operation should save the current ZoomPanSetting</param>
        public void ZoomToFit( bool save )
        {
            //Save the current ZoomPanSetting so we can restore at the end
            if ( save )
            {
                ITelvarenZoomPanSettingsService serv = (ITelvarenZoomPanSettingsService)Services.GetService( typeof( ITelvarenZoomPanSettingsService ) );
                SaveZoomPanSettings( serv );
            }
            // Unlike the other zoom methods, this one checks the view and image view for null.
            if ( (_mView != null) && (_mView.ImageView != null) )
            {
                _mView.ImageView.ZoomMode = TelvarenZoomMode.FitToView;
            }
        }

        /// <summary>
        /// Zooms into the current monomath region
        /// </summary>
        internal void ZoomToTheOcrRegion()
        {
            // Always uses the flex region box, whatever the bent flag says.
            ZoomToRegion( _ocrRegionSize, _ocrRegionLocation );
        }

        /// <summary>
        /// Zooms into the current monomath region
        /// </summary>
        /// <param name="size">New width and the heigh of the ocrRegion</param>
        /// <param name="location">New x,y of the ocrRegion</param>
        internal void ZoomToRegion( TelvarenVector2F size, TelvarenVector2F location )
        {
            try
            {
                // The region is enlarged by 30 percent and kept centered. For example, size
                // (100,40) at (200,100) becomes size (130,52) at (185,94).
                TelvarenVector2F newRoiSize = new TelvarenVector2F( size.X * 1.3f, size.Y * 1.3f );
                TelvarenVector2F newRoiLocation = new TelvarenVector2F( location.X - ( ( newRoiSize.X - size.X ) * 0.5f ), location.Y - ( ( newRoiSize.Y - size.Y ) * 0.5f ) );

                //since the SIS's ZoomPan region will be always centered, recalculate the Offset vector accordingly
                double xOffset = newRoiLocation.X + newRoiSize.X * 0.5 - InSight.Sensor.ProcessorConstants.ImageWidth * 0.5;
                double yOffset = newRoiLocation.Y + newRoiSize.Y * 0.5 - InSight.Sensor.ProcessorConstants.ImageHeight * 0.5;
                TelvarenVector2F newOffset = new TelvarenVector2F( (float)xOffset, (float)yOffset );

                // The smaller of the two view-to-region ratios is used so the whole enlarged
                // region fits in the view. For example, a 520 by 260 view over (130,52) gives
                // ratios 4 and 5, so the magnification is 4.
                float xRoiSize = _mView.ViewControlSize.X / newRoiSize.X;
                float yRoiSize = _mView.ViewControlSize.Y / newRoiSize.Y;
                _mView.ImageView.ZoomPanSettings.SetZoomPanSettings( new TelvarenVector2F( Math.Min( xRoiSize, yRoiSize ), 1 ), newOffset, TelvarenZoomMode.FixedMagnification );
                _mView.ImageView.ZoomPanSettings.RaiseApplyZoomPanSettings();
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Copies the offset, ROI size and zoom mode, which are the three values
        /// RestoreZoomPanSettings applies.
        /// </summary>
        internal void SaveZoomPanSettings( ITelvarenZoomPanSettingsService zoomPanSettingsService )
        {
            _previousZoomPanSettings.Offset = zoomPanSettingsService.Offset;
            _previousZoomPanSettings.ROISize = zoomPanSettingsService.ROISize;
            _previousZoomPanSettings.ZoomMode = zoomPanSettingsService.ZoomMode;
        }

        internal void RestoreZoomPanSettings()
        {
            // Nothing is restored when the zoom-pan service cannot be resolved.
            ITelvarenZoomPanSettingsService serv = (ITelvarenZoomPanSettingsService)Services.GetService( typeof( ITelvarenZoomPanSettingsService ) );
            if ( serv != null )
            {
                serv.SetZoomPanSettings( _previousZoomPanSettings.ROISize, _previousZoomPanSettings.Offset, _previousZoomPanSettings.ZoomMode );
                serv.RaiseApplyZoomPanSettings();
            }
        }

        /// <summary>
        /// Single slot for the exclusive connection value saved by MethodStarted; calls must pair
        /// without nesting, because a second MethodStarted would save the already-overridden true
        /// and MethodFinished would then restore that.
        /// </summary>
        private bool _lastExclusiveConnectionValue = false;
    
        /// <summary>
        /// Switches off result auto-saving and forces an exclusive connection for the length of an
        /// operation, saving both previous values for MethodFinished.
        /// </summary>
        private void MethodStarted()
        {
            // Attempt to pull the Result Queue service so we can modify SystemEventTypes.
            ITelvarenResultsQueueAutoSaveService queueSaveService = Services.GetService( typeof( ITelvarenResultsQueueAutoSaveService ) ) as ITelvarenResultsQueueAutoSaveService;
            if ( queueSaveService != null )
            {
                _originalResultTypesToAutoSave = queueSaveService.ResultTypesToAutoSave;
                queueSaveService.ResultTypesToAutoSave = TelvarenSystemEventTypes.None;
            }

            // Save the current state of exclusiveConnection and set it to true.
            _lastExclusiveConnectionValue = InSight.ExclusiveConnection;
            InSight.ExclusiveConnection = true;

        }

        /// <summary>
        /// Puts back the auto-save types and exclusive connection saved by the latest
        /// MethodStarted; calling it again without a new MethodStarted writes the same saved values
        /// again.
        /// </summary>
        private void MethodFinished()
        {
            // Attempt to pull the Result Queue service so we can reset SystemEventTypes.
            ITelvarenResultsQueueAutoSaveService queueSaveService = Services.GetService( typeof( ITelvarenResultsQueueAutoSaveService ) ) as ITelvarenResultsQueueAutoSaveService;
            if ( queueSaveService != null )
            {
                queueSaveService.ResultTypesToAutoSave = _originalResultTypesToAutoSave;
            }

            // restore exclusive connection
            InSight.ExclusiveConnection = _lastExclusiveConnectionValue;
        }
    }
}
