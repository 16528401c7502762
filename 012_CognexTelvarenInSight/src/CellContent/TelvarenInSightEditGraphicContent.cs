/*
 * Lets a user edit an In-Sight cell's edit graphic (region, circle, annulus, polygon, point, line,
 * composite, polyline path, masked region or a multi-graphic group) with the edit service of the
 * view that was clicked. A click moves the spreadsheet's current location to this cell, fetches
 * the cell's current graphic from the sensor and converts it to an editable graphic. It then
 * starts an asynchronous edit session whose callback sends the edited shape back on OK. On any
 * other result it asks the sensor to redraw the cell. The edit service and the graphic being
 * edited are kept in fields so that disposing the view can cancel the session, and composite
 * graphics can open nested sub-graphic edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.CoreServices;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.InSight.Graphics;
using Cognex.Telvaren.UserInterface.CellContent.Implementation;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.InSight.CellContent
{
    /// <summary>
    /// Button content whose click starts a graphic edit session instead of writing a value
    /// directly.
    /// </summary>
    internal class TelvarenInSightEditGraphicContent : TelvarenInSightButtonContent
    {
        /// <summary>
        /// Taken from the clicked view in OnClick. It is also used by graphic_EditSubgraphics, so
        /// sub-graphic editing only works after a click has stored a service here.
        /// </summary>
        private ITelvarenEditService _editService;
        /// <summary>
        /// Non-null only while an edit session started from a view is open; CancelEditSession uses
        /// it to decide whether there is anything to abort.
        /// </summary>
        private ITelvarenGraphic _graphicBeingEdited;

        internal TelvarenInSightEditGraphicContent(TelvarenInSightCell cell) 
            :base(cell)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the cell's value is not an edit-graphic cell; callers in
        /// this class run it inside try blocks.
        /// </summary>
        private SolmetorCellEditGraphic Result
        {
            get { return (SolmetorCellEditGraphic)SolmetorCellProperty.Value; }
        }

        /// <summary>
        /// The sender must be a TelvarenView for an edit to start; otherwise the current location
        /// is put back and nothing else happens. The session is asynchronous: BeginEdit returns at
        /// once, and the restore and send steps run later in the callback.
        /// </summary>
        public override void OnClick(object sender, EventArgs e)
        {
            TelvarenTableLocation originalCurrentLocation;

            TelvarenInSightSystem system = this.Cell.InSightSystem;
            // The current location is remembered so that every exit path (no graphic, no edit
            // service, or session end) can put it back.
            try
            {
                originalCurrentLocation = system.Spreadsheet.CurrentLocation;
                system.Spreadsheet.CurrentLocation = this.Cell.Location;
            }
            catch
            {
                // If reading or moving the location throws, the location later restored is (0,0),
                // not whatever it was before the click.
                originalCurrentLocation = new TelvarenTableLocation(0, 0);
            }

            try

            {
                // Returns null when the cell is not an edit graphic or the sensor fetch or
                // conversion failed; in that case no session starts.
                ITelvarenGraphic graphic = CreateTelvarenGraphic();

                if (graphic != null)
                {
                    // A sender that is not a view yields null here, which leaves _editService null
                    // below.
                    TelvarenView editView = sender as TelvarenView;
                    if (editView != null)
                    {
                        this._editService = editView.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                    }
                    else
                    {
                        this._editService = null;
                    }

                    // The edit service is found only when the click came from an TelvarenView. Any
                    // other sender ends without an edit session.
                    if (this._editService != null && this._editService.CanEdit(graphic))
                    {
                        if (editView != null)
                        {
                            _graphicBeingEdited = graphic;
                            editView.Disposed += new EventHandler(this.CancelEditSession);
                        }

                        // Disable our send of Results when an edit is in progress
                        TelvarenIspResultItem originalItems = system.ResultItems;
                        // Adding CellGraphics to the flags is what changes the result sending; the
                        // exact prior flags are captured in originalItems so the callback can
                        // restore them unchanged, even if CellGraphics was already set.
                        system.ResultItems = originalItems | TelvarenIspResultItem.CellGraphics;


                        // Do an edit session
                        this._editService.BeginEdit(
                                     graphic,
                                     TelvarenDialogResult.OK | TelvarenDialogResult.Cancel,
                                     null,
                                     delegate(TelvarenDialogResult result)
                        {
                            // Re-enable the sending of Results.
                            system.ResultItems = originalItems;
                            // Restored before anything else in the callback, so the spreadsheet
                            // position returns even if sending the graphic throws.
                            system.Spreadsheet.CurrentLocation = originalCurrentLocation;

                            try
                            {
                                // Only sessions started from a view registered the Disposed hook,
                                // so only they need to unhook it.
                                if (editView != null)
                                {
                                    //Remove the cancel on dispose hook.
                                    _graphicBeingEdited = null;

                                    if (!editView.IsDisposed)
                                    {
                                        // Removing a newly built delegate works because delegates
                                        // with the same target and method compare equal. It is
                                        // skipped once the view is disposed, since
                                        // CancelEditSession already ran then.
                                        editView.Disposed -= new EventHandler(this.CancelEditSession);
                                    }
                                }

                                // Send the graphic to the cell
                                if (result == TelvarenDialogResult.OK)
                                {
                                    //Convert the telvaren graphic back to a solmetor graphic and 
                                    //send it back to the sensor.                               

                                    this.SendGraphicToInSight(graphic, this.Result.Location);
                                }
                                else
                                {
                                    //Check to see whether we need to resend the screen.  We need to do this
                                    //when the cell's default edit graphic is not AlwaysShown.
                                    bool sendScreenNeeded = false;
                                    // The redraw check looks at the sensor's current results: a
                                    // redraw is needed only if some graphic at this cell is the
                                    // default edit graphic and is not always shown.
                                    SolmetorResultSet resultSet = this.InSight.Results;
                                    foreach (SolmetorGraphic graphic2 in resultSet.Graphics)
                                    {
                                        if (graphic2.CellLocation == Result.Location)
                                        {
                                            if (!graphic2.IsAlwaysShown)
                                            {
                                                if (graphic2.IsDefaultEdit)
                                                {
                                                    sendScreenNeeded = true;
                                                }
                                            }
                                        }
                                    }

                                    // The second argument is true here, unlike the fetch in
                                    // CreateTelvarenGraphic, which passes false.
                                    if (sendScreenNeeded)
                                    {
                                        //Resend the screen.
                                        this.InSight.GetInternalIsp().SendGetGraphics(
                                            new SolmetorCellRange(this.Result.Location), true);
                                    }
                                }
                            }
                            catch (Exception persistEx)
                            {
                                // Catch any exception here and log the error message so the application doesn't
                                // get terminated due to the user code or serialization error handler.
                                TelvarenApplication.LogCriticalException(
                                    "TelvarenInSightEditGraphicContent.OnClick (delegate)",
                                    persistEx);
                            }
                            return;
                        }
                                 );
                    }
                    else
                    {
                        // The edit service is missing or refused this graphic, so only the
                        // location is restored; ResultItems was never changed on this path.
                        system.Spreadsheet.CurrentLocation = originalCurrentLocation;
                    }
                }
                else
                {
                    system.Spreadsheet.CurrentLocation = originalCurrentLocation;
                }
            }
            catch (Exception ex)
            {
                // Any failure before BeginEdit is logged and swallowed, so a failed click leaves
                // the UI running. The current location may then stay on this cell.
                TelvarenApplication.LogCriticalException("TelvarenInSightEditGraphicContent.OnClick", ex);
            }
        }

        /// <summary>
        /// Hooked to the edit view's Disposed event. It aborts an open session first, then disposes
        /// this content through the base class.
        /// </summary>
        private void CancelEditSession(object sender, EventArgs e)
        {
            if (_graphicBeingEdited != null)
            {
                try
                {
                    // Abort is passed rather than Cancel; failures here are ignored so that the
                    // base Dispose below still runs.
                    _editService.CancelEdit(_graphicBeingEdited, TelvarenDialogResult.Abort);
                    _graphicBeingEdited = null;
                    _editService = null;
                }
                catch
                {
                }
            }

            //Call base.Dispose - this is done because we needed to do the cancel edit first before
            //doing the next dispose function.
            base.Dispose();
        }

        /// <summary>
        /// Public entry point that builds a fresh editable graphic for this cell's own edit-graphic
        /// result.
        /// </summary>
        public ITelvarenGraphic CreateTelvarenGraphic()
        {
            return CreateTelvarenGraphic(Result);
        }

        /// <summary>
        /// Each branch maps one edit-cell type to the matching sensor graphic type through an
        /// as-cast. A mismatch or a failed fetch leaves a null graphic, and the resulting exception
        /// is logged before null is returned. A cell type not listed falls through to the final
        /// null.
        /// </summary>
        private ITelvarenGraphic CreateTelvarenGraphic(SolmetorCellEditGraphic editGraphicCell)
        {
            // Create a new graphic with the same properties as the InSight Sensor's graphic
            if (editGraphicCell == null)
            {
                // Null input also comes from the multi-graphic branch when a referenced cell is
                // not an edit graphic, so such cells are skipped quietly.
                return null;
            }

            try
            {
                // Return an InSight graphic by doing a SendGetGraphics with the cell range of this cell so that the current properties of the 
                // graphic can be retrieved and used to initialize the TelvarenGraphic that is returned.
                SolmetorGraphic solmetorGraphic = null;
                // Fetches fresh graphics for just this cell, without redisplaying them. If the
                // fetch fails, solmetorGraphic stays null and the branch below throws; the outer catch
                // turns that into null.
                if (this.InSight.GetInternalIsp().SendGetGraphics(new SolmetorCellRange(editGraphicCell.Location), false))
                {
                    solmetorGraphic = InSight.GetInternalIsp().Results.Graphics.GetDefaultGraphic(editGraphicCell.Location);
                }

                // The type checks run in order and the first match wins, so a cell type that
                // derives from another listed type takes the earlier branch.
                if (editGraphicCell is SolmetorCellEditRegion)
                {
                    SolmetorGraphicRegion region = solmetorGraphic as SolmetorGraphicRegion;

                    // Width and height become the region's size vector, and angle and curve are
                    // carried over unchanged; DrawAxis.World places it in world coordinates.
                    TelvarenGraphicFlexRegion newRegion = new TelvarenGraphicFlexRegion(
                               null,
                               TelvarenPens.Red,
                               new TelvarenFlexRegion(region.Location,
                               new TelvarenVector2F(region.Width, region.Height),
                               region.Angle, region.Curve),
                               DrawAxis.World);
                    // Edit permissions come from the cell's flags, not from the sensor graphic.
                    newRegion.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
                    // OverChange widens the permissions to resizing in both axes, rotation and
                    // corner-curve change. For example, a cell that only allows OverChange ends up
                    // allowing all five.
                    if ((newRegion.EditFlags & TelvarenGraphicChangeMode.OverChange) != 0)
                    {
                        newRegion.EditFlags |= TelvarenGraphicChangeMode.ResizeX |
                                               TelvarenGraphicChangeMode.ResizeY |
                                               TelvarenGraphicChangeMode.Rotate |
                                               TelvarenGraphicChangeMode.CurvedCornerChange;
                    }
                    newRegion.LabelText = editGraphicCell.Text;
                    // The label is drawn in the sensor graphic's highlight color, while the
                    // outline always uses the red pen.
                    newRegion.LabelForeColor = region.HighlightColor;

                    return newRegion;
                }
                else if (editGraphicCell is SolmetorCellEditCircle)
                {
                    SolmetorGraphicCircle region = solmetorGraphic as SolmetorGraphicCircle;

                    // The ellipse is sized by diameter on both axes; a radius of 10 becomes a 20
                    // by 20 ellipse centred on the sensor circle's center.
                    TelvarenGraphicEllipse newRegion = new TelvarenGraphicEllipse(
                               null,
                               TelvarenPens.Red,
                               new TelvarenEllipse(region.Center, new TelvarenVector2F(region.Radius * 2, region.Radius * 2)));
                    newRegion.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
                    if ((newRegion.EditFlags & TelvarenGraphicChangeMode.OverChange) != 0)
                    {
                        newRegion.EditFlags |= TelvarenGraphicChangeMode.ResizeX |
                                               TelvarenGraphicChangeMode.ResizeY |
                                               TelvarenGraphicChangeMode.Rotate |
                                               TelvarenGraphicChangeMode.CurvedCornerChange;
                    }
                    newRegion.LabelText = editGraphicCell.Text;
                    newRegion.LabelForeColor = region.HighlightColor;

                    return newRegion;
                }
                else if (editGraphicCell is SolmetorCellEditAnnulus)
                {
                    // Unlike the region, circle, polyline-path and masked-region branches, the
                    // annulus keeps its converted flags without the OverChange expansion; the same
                    // holds for polygon, point and line.
                    SolmetorGraphicAnnulus region = solmetorGraphic as SolmetorGraphicAnnulus;

                    TelvarenGraphicAnnulus newRegion = new TelvarenGraphicAnnulus(
                               null,
                               TelvarenPens.Red,
                               new TelvarenAnnulus(region.Center, region.InnerRadius, region.OuterRadius));
                    newRegion.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
                    newRegion.LabelText = editGraphicCell.Text;
                    newRegion.LabelForeColor = region.HighlightColor;

                    return newRegion;
                }
                else if (editGraphicCell is SolmetorCellEditPolygon)
                {
                    // Vertices are copied one by one, so the editable polygon has exactly as many
                    // points as the sensor polygon.
                    SolmetorGraphicPolygon polygon = solmetorGraphic as SolmetorGraphicPolygon;
                    SolmetorImageLocation[] points = polygon.Points;
                    TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];
                    for (int i = 0; i < telvarenPoints.Length; i++)
                    {
                        // Column maps to X and Row maps to Y, the same order Solmetor2Telvaren uses.
                        telvarenPoints[i] = new TelvarenVector2F(points[i].Column, points[i].Row);
                    }

                    return new TelvarenGraphicPolygon(
                        null,
                        TelvarenPens.Red,
                        telvarenPoints)
                    {
                        EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags),
                        LabelText = editGraphicCell.Text,
                        LabelForeColor = polygon.HighlightColor
                    };
                }

                else if (editGraphicCell is SolmetorCellEditPoint)
                {
                    // The point's image location is converted with Solmetor2Telvaren, so column
                    // becomes X and row becomes Y.
                    SolmetorGraphicPoint point = solmetorGraphic as SolmetorGraphicPoint;

                    return new TelvarenGraphicPoint(
                        null,
                        TelvarenPens.Red,
                        Solmetor2Telvaren(point.Location))
                    {
                        EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags),
                        LabelText = editGraphicCell.Text,
                        LabelForeColor = point.HighlightColor
                    };
                }
                else if (editGraphicCell is SolmetorCellEditLine)
                {
                    // Both end points go through the same column-to-X, row-to-Y conversion.
                    SolmetorGraphicLine line = solmetorGraphic as SolmetorGraphicLine;

                    return new TelvarenGraphicLine(
                        null,
                        TelvarenPens.Red,
                        new TelvarenLineSegment(Solmetor2Telvaren(line.StartPoint), Solmetor2Telvaren(line.EndPoint)))
                    {
                        EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags),
                        LabelText = editGraphicCell.Text,
                        LabelForeColor = line.HighlightColor
                    };
                }
                else if (editGraphicCell is SolmetorCellEditComposite)
                {
                    // The sensor graphic is wrapped in a new composite before display. HatchColor
                    // takes the highlight color here, whereas the masked-region branch uses the
                    // graphic's main color.
                    SolmetorGraphicComposite solmetorComposite = new SolmetorGraphicComposite(solmetorGraphic as SolmetorGraphicCompositeBase);
                    TelvarenInSightDisplayableComposite displayableComposite = new TelvarenInSightDisplayableComposite(
                        solmetorComposite,
                        DrawAxis.World)
                    {
                        HatchColor = solmetorGraphic.HighlightColor,
                        Pen = TelvarenPens.Red,

                        EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags)
                    };
                    // Subscribing here routes requests to edit the composite's parts to
                    // graphic_EditSubgraphics, which opens a nested session on the same edit
                    // service.
                    displayableComposite.EditSubgraphics += new TelvarenGraphicMask.EditSubgraphicsEventHandler(graphic_EditSubgraphics);
                    displayableComposite.LabelText = editGraphicCell.Text;
                    displayableComposite.LabelForeColor = solmetorGraphic.HighlightColor;

                    return displayableComposite;
                }
                else if (editGraphicCell is SolmetorCellEditPolylinePath)
                {
                    // The outline uses the red pen, and the bounding box uses a pen in the
                    // sensor's highlight color.
                    TelvarenInSightDisplayablePolylinePath newRegion = new TelvarenInSightDisplayablePolylinePath(
                               solmetorGraphic as SolmetorGraphicPolylinePath);

                    newRegion.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
                    if ((newRegion.EditFlags & TelvarenGraphicChangeMode.OverChange) != 0)
                    {
                        newRegion.EditFlags |= TelvarenGraphicChangeMode.ResizeX |
                                               TelvarenGraphicChangeMode.ResizeY |
                                               TelvarenGraphicChangeMode.Rotate |
                                               TelvarenGraphicChangeMode.CurvedCornerChange;
                    }

                    newRegion.Pen = TelvarenPens.Red;

                    newRegion.BoxPen = TelvarenPen.Get(solmetorGraphic.HighlightColor);
                    newRegion.LabelText = editGraphicCell.Text;
                    newRegion.LabelForeColor = solmetorGraphic.HighlightColor;

                    return newRegion;
                }
                else if (editGraphicCell is SolmetorCellEditMaskedRegion)
                {
                    // The hatch uses the sensor graphic's color and the outline its highlight
                    // color, not the red pen used elsewhere.
                    TelvarenInSightDisplayableMaskedRegion newRegion = new TelvarenInSightDisplayableMaskedRegion(
                               solmetorGraphic as SolmetorGraphicMaskedRegion,
                               DrawAxis.World);

                    newRegion.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
                    if ((newRegion.EditFlags & TelvarenGraphicChangeMode.OverChange) != 0)
                    {
                        newRegion.EditFlags |= TelvarenGraphicChangeMode.ResizeX |
                                               TelvarenGraphicChangeMode.ResizeY |
                                               TelvarenGraphicChangeMode.Rotate |
                                               TelvarenGraphicChangeMode.CurvedCornerChange;
                    }
                    newRegion.HatchColor = solmetorGraphic.Color;
                    newRegion.Pen = TelvarenPen.Get(solmetorGraphic.HighlightColor);
                    newRegion.LabelText = editGraphicCell.Text;
                    newRegion.LabelForeColor = solmetorGraphic.HighlightColor;

                    return newRegion;
                }
                else if (editGraphicCell is SolmetorCellEditMultiGraphics)
                {
                    // The group is rebuilt from the cells it points to, each converted by a
                    // recursive call, and each result is paired with its source location so edits
                    // can go back cell by cell.
                    SolmetorCellEditMultiGraphics multigraphicsCell = editGraphicCell as SolmetorCellEditMultiGraphics;
                    TelvarenInSightGraphicsCollection graphics = new TelvarenInSightGraphicsCollection();
                    foreach (SolmetorCellLocation loc in multigraphicsCell.Locations)
                    {
                        try
                        {
                            // A referenced cell that exists but is not an edit-graphic cell gives
                            // null here and is skipped by the null check below.
                            SolmetorCellEditGraphic myResult =
                                 InSight.Results.Cells[loc] as SolmetorCellEditGraphic;
                            ITelvarenGraphic newGraphic = CreateTelvarenGraphic(myResult);
                            // Labels are blanked per graphic when the group hides labels; graphics
                            // not derived from TelvarenGraphicBase keep theirs.
                            if (newGraphic is TelvarenGraphicBase &&
                                multigraphicsCell.ShowLabels == false)
                            {
                                ((TelvarenGraphicBase)newGraphic).LabelText = "";
                            }

                            // Now Add it to our graphics object.
                            if (newGraphic != null)
                            {
                                graphics.AddGraphic(newGraphic, loc);
                            }
                        }
                        catch
                        {
                            // A failure for one referenced cell is traced and the loop continues,
                            // so the group still holds the graphics that converted.
                            TelvarenTrace.TraceError(
                                String.Format("MultiGraphic at {0} is pointing to a cell {1} that is not an Edit Graphic cell.",
                                editGraphicCell.Location, loc));
                        }
                    }

                    // The collection is returned even if it is empty.
                    return graphics;
                }


            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenInSightEditGraphicContent.CreateTelvarenGraphic\n", ex);
            }
            // Reached for unknown cell types and after any logged exception.
            return null;
        }


        /// <summary>
        /// Starts a nested edit of a composite's sub-graphics, recolored to the requested edit
        /// color. On any result other than OK it puts back a clone taken before the edit.
        /// </summary>
        void graphic_EditSubgraphics(object sender, TelvarenGraphicMask.EditSubgraphicsEventArgs e)
        {
            try
            {
                // Does nothing unless a session service is stored from OnClick and that service
                // accepts the sub-graphics.
                if (e != null && e.Subgraphics != null && this._editService != null && _editService.CanEdit(e.Subgraphics))
                {
                    // Save an exact copy of the original in case we need to restore it.
                    ITelvarenGraphicCollection original = null;

                    try
                    {
                        if (e.Subgraphics is TelvarenGraphicCollection)
                        {
                            // The concrete collection type is tried first, then any ICloneable; if
                            // neither applies, original stays null and a cancel cannot restore.
                            original = (e.Subgraphics as TelvarenGraphicCollection).Clone() as ITelvarenGraphicCollection;
                        }
                        else if (e.Subgraphics is ICloneable)
                        {
                            original = (e.Subgraphics as ICloneable).Clone() as ITelvarenGraphicCollection;
                        }
                    }
                    catch
                    {
                        // A failed clone is not fatal; the edit still proceeds, but a cancel will
                        // only trace an error.
                        original = null;
                    }


                    // Now update the graphics to a neutral color so that I get a cross-hair
                    foreach (ITelvarenGraphic graphic in e.Subgraphics.Graphics)
                    {
                        // Clearing the brush removes any fill, and the pen takes the edit color
                        // from the event. Graphics of other types keep their look.
                        if (graphic is TelvarenGraphicBase)
                        {
                            (graphic as TelvarenGraphicBase).Brush = null;
                            (graphic as TelvarenGraphicBase).Pen = TelvarenPen.Get(e.EditColor);
                        }
                    }

                    // Do an edit session
                    this._editService.BeginEdit(
                        e.Subgraphics,
                        TelvarenDialogResult.OK | TelvarenDialogResult.Cancel,
                        null,
                        delegate(TelvarenDialogResult result)
                        {
                            // OK keeps the edited sub-graphics in place; every other result tries
                            // to roll back.
                            if (result != TelvarenDialogResult.OK)
                            {
                                if (original != null)
                                {
                                    // The collection is emptied and refilled from the clone rather
                                    // than swapped, so holders of e.Subgraphics see the restored
                                    // contents.
                                    e.Subgraphics.Clear();

                                    // Re-copy all of the original graphics back into the space since we couldn't restore
                                    // them due to the render memory being cleaned up.
                                    foreach (ITelvarenGraphic graphic in original.Graphics)
                                    {
                                        e.Subgraphics.Add(graphic);
                                    }
                                }
                                else
                                {
                                    // If we weren't able to save the original graphics. Display message
                                    TelvarenTrace.TraceError(
                                        String.Format("Unable to save original copy of {0} before editing",
                                        sender.ToString()));
                                }
                            }
                            return;
                        }
                        );

                }
            }
            catch (Exception ex)
            {
                // Errors are traced only, never rethrown, so event raisers are not affected.
                TelvarenTrace.TraceError(String.Format(
                    "Error executing TelvarenInSightEditGraphicContent.graphic_EditSubgraphics: {0}",
                    ex));
            }
        }

        /// <summary>
        /// Image locations are given as row and column; column becomes X and row becomes Y, e.g.
        /// row 5, column 12 becomes (12, 5).
        /// </summary>
        private TelvarenVector2F Solmetor2Telvaren(SolmetorImageLocation loc)
        {
            return new TelvarenVector2F(loc.Column, loc.Row);
        }

        /// <summary>
        /// Collections are split and each member is sent to its own location recursively; a single
        /// graphic is converted and written to the given cell.
        /// </summary>
        public void SendGraphicToInSight(ITelvarenGraphic graphic, SolmetorCellLocation location)
        {
            try
            {
                TelvarenInSightGraphicsCollection graphicCollection = graphic as TelvarenInSightGraphicsCollection;
                if (graphicCollection != null)
                {
                    ITelvarenGraphic[] graphics = graphicCollection.Graphics;
                    SolmetorCellLocation[] locations = graphicCollection.Locations;
                    // Pairs are matched by index up to the shorter array, so with 3 graphics and 2
                    // locations only the first 2 are sent.
                    for (int i = 0; i < Math.Min(graphics.Length, locations.Length); i++)
                    {
                        // Each recursive call has its own try, so one failing member is traced and
                        // the rest are still sent.
                        SendGraphicToInSight(graphics[i], locations[i]);
                    }

                }
                else
                {
                    // A graphic that cannot be converted gives null and is silently not sent.
                    SolmetorGraphic solmetorGraphic = TelvarenInSightConvert.CreateSolmetorGraphic(graphic, location);
                    if (solmetorGraphic != null)
                    {
                        InSight.SetEditGraphic(solmetorGraphic);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is traced with the target cell location and not rethrown, so the
                // edit callback continues normally.
                TelvarenTrace.TraceError(String.Format("Unable to send graphic at {0} to In-Sight Sensor: {1}",
                    location,
                    ex));
            }
        }
    }
}
