/*
 * Two cell-content classes turn spreadsheet edit cells into interactive editors. The float content
 * shows the cell's float result using a numeric format read from the cell tag, reports bounds and
 * decimal places for a numeric editor, and writes new values back with InSight.SetFloat. The
 * graphic content, when clicked, moves the spreadsheet's current location to its cell, builds a
 * drawing graphic from the cell's default graphic, and runs an edit session through the view's
 * ITelvarenEditService. The session's completion callback restores the result items and the
 * location, then either sends the edited shape back to the host or asks the host for the graphics
 * again. The _editService and _graphicBeingEdited fields are shared by OnClick, its callback,
 * CancelEditSession and graphic_EditSubgraphics.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using C = Cognex.Telvaren.Drawing;
using CI = Cognex.Telvaren.InSight.Graphics;
using G = Cognex.InSight.Graphic;
using I = Cognex.Telvaren.InSight;
using GM = Cognex.Telvaren.Drawing.Implementation.TelvarenGraphicMask;
using CE = Cognex.Telvaren.Diagnostics.TelvarenTrace;

namespace Cognex.Telvaren.InSight.CellContent
{
    /// <summary>
    /// Exposes a float edit cell as an editable number: the value is read and written as double but
    /// stored on the host as float, so precision beyond float is lost on every write.
    /// </summary>
    internal class TelvarenInSightEditFloatContent : TelvarenInSightEditTextContentBase, Data.ITelvarenEditableNumber
    {
        internal TelvarenInSightEditFloatContent(TelvarenInSightCell cell) : base(cell)
        {
            // Subscribing here means the format is read again whenever the tag changes; the direct
            // call with null arguments sets the format and the text once before the first display.
            CellTagProperty.ValueChanged += UpdateNumericFormat;
            UpdateNumericFormat(null, null);
        }

        public override void Dispose()
        {
            // Must mirror the subscription in the constructor, or tag changes would keep updating
            // the text of a disposed object.
            CellTagProperty.ValueChanged -= UpdateNumericFormat;
            base.Dispose();
        }

        // Called when cell tag changes.
        private void UpdateNumericFormat(object sender, EventArgs e)
        {
            // FromTag yields null when the tag carries no format, and the code then falls back to
            // "f3", the same default used by the field and by DecimalPlaces.
            SolmetorCellFormat format = SolmetorCellFormat.FromTag(CellTagProperty.Value);
            if (format != null)
                _numericFormatString = format.NumericFormatString;
            else
                _numericFormatString = "f3";
            // Pushes the newly formatted text at once, so a format change shows without waiting
            // for a new value.
            TextProperty.Value = ToString();
        }

        // Called after host has returned with the floating point value.
        internal SolmetorCellEditFloat Result
        {
            // Cast of the cell's current result; it throws if the property holds any other cell
            // type, so every member that uses it assumes a float edit cell.
            get { return (SolmetorCellEditFloat)SolmetorCellProperty.Value; }
        }

        // Called to display the current floating point value.
        public override string ToString()
        {
            // An error result shows "#ERR" instead of the last number.
            if (Result.Error)
                return "#ERR";

            // Formats with the application culture, not the thread culture; for example Value 2.5
            // with "f3" gives "2.500", with the decimal separator of that culture.
            return Result.Value.ToString(_numericFormatString, TelvarenApplication.Culture);
        }

        // Values are to the right.
        protected override C.TelvarenStringFormat DefaultStringFormat
        {
            // Shared static format, so every float cell aligns right and middle without allocating
            // a new format.
            get { return __defaultStringFormat; }
        }

        // Called to get the floating point value.
        protected override object ComputeValue()
        {
            // Returns the float boxed as object; the Value property below converts it to double.
            SolmetorCellEditFloat cell = (SolmetorCellEditFloat)SolmetorCellProperty.Value;
            return cell.Value;
        }

        // Returns the type of this property
        public override Type PropertyType
        {
            get { return typeof(float); }
        }

        // Sets the current floating point value
        protected override void InternalSetValue(object value)
        {
            SolmetorCellEditFloat cell = (SolmetorCellEditFloat)SolmetorCellProperty.Value;
            // Convert.ToSingle accepts any convertible boxed value and narrows it to float before
            // it is sent to the cell's location on the host.
            InSight.SetFloat(cell.Location, Convert.ToSingle(value));
        }

        public double Minimum
        {
            // Bounds come from the host cell itself and are used by Increment and Decrement to
            // clamp.
            get { return ((SolmetorCellEditFloat)SolmetorCellProperty.Value).MinValue; }
        }

        public double Maximum
        {
            get { return ((SolmetorCellEditFloat)SolmetorCellProperty.Value).MaxValue; }
        }

        public double StepSize
        {
            // The step is a fixed 1, whatever the number of decimal places.
            get { return 1; }
        }

        public int DecimalPlaces
        {
            get
            {
                // Skips the first character of the format and parses the rest: "f3" gives 3, "n2"
                // gives 2; a bare "f" leaves an empty string, Parse throws and the catch returns
                // 3.
                try { return Int32.Parse(_numericFormatString.Substring(1)); }
                catch { return 3; }
            }
        }

        public void Increment()
        {
            // Clamped to the upper bound; for example Value 9.5 with Maximum 10 gives Math.Min(10,
            // 10.5) = 10.
            Value = Math.Min(Maximum, Value + StepSize);
        }

        public void Decrement()
        {
            // Clamped to the lower bound in the same way; Value 0.5 with Minimum 0 gives
            // Math.Max(0, -0.5) = 0.
            Value = Math.Max(Minimum, Value - StepSize);
        }

        public new double Value
        {
            get { return Convert.ToDouble(GetValue()); }
            set { SetValue((float)value); }
        }

        string Data.ITelvarenEditableValue.GetEditableString()
        {
            return ToString();
        }

        object Data.ITelvarenEditableValue.GetDefaultValue()
        {
            // Boxed as float so the default matches PropertyType, while the generic DefaultValue
            // below gives the same zero as double.
            return (float)0;
        }

        double Data.ITelvarenEditableValue<double>.DefaultValue
        {
            get { return 0; }
        }

        string Data.ITelvarenEditableValue.Prompt
        {
            // No prompt text is supplied for this editor.
            get { return null; }
        }

        /// <summary>
        /// Replaced by UpdateNumericFormat from the constructor on; DecimalPlaces parses this
        /// string.
        /// </summary>
        private string _numericFormatString = "f3";
        /// <summary>
        /// Right-aligned and vertically centred, used through DefaultStringFormat.
        /// </summary>
        private static readonly C.TelvarenStringFormat __defaultStringFormat = new C.TelvarenStringFormat(
            C.TelvarenHorizontalAlignment.Right, C.TelvarenVerticalAlignment.Middle, C.TelvarenStringFormatFlags.None);
    }

    //========================================================================
    internal class TelvarenInSightEditGraphicContent : TelvarenInSightButtonContent
    {
        /// <summary>
        /// Lets a graphic edit cell open an interactive shape editor when its button is clicked;
        /// the constructor adds nothing beyond the base.
        /// </summary>
        internal TelvarenInSightEditGraphicContent(TelvarenInSightCell cell) : base(cell)
        {
        }

        private SolmetorCellEditGraphic Result
        {
            // Cast of the cell's current result to an edit graphic cell; the host result property
            // must hold that type.
            get { return (SolmetorCellEditGraphic)SolmetorCellProperty.Value; }
        }

        //--------------------------------------------------------------------
        public override void OnClick(object sender, EventArgs e)
        {
            // Control path: move the current location to this cell, build the graphic, check that
            // the view's edit service can edit it, widen the result items, start the session, and
            // undo each of these steps in the completion callback.
            TelvarenTableLocation originalCurrentLocation;
            TelvarenInSightSystem system = Cell.InSightSystem;
            try {
                // Save the current location and set the spreadsheet's current
                // location to the cells'
                originalCurrentLocation = system.Spreadsheet.CurrentLocation;
                system.Spreadsheet.CurrentLocation = Cell.Location;
            } catch {
                // If reading or setting the current location throws, (0, 0) is remembered, so
                // every later restore moves the spreadsheet to cell (0, 0).
                originalCurrentLocation = new TelvarenTableLocation(0, 0);
            }

            try {
                // Create a C.ITelvarenGraphic based on the edit graphic from the In-Sight cell
                C.ITelvarenGraphic graphic = CreateTelvarenGraphic();

                // If no graphic is created, then end the edit session
                if(graphic == null){
                    // Nothing to edit, so the location is put back before returning and no session
                    // starts.
                    system.Spreadsheet.CurrentLocation = originalCurrentLocation;
                    return;
                }

                // cast the sender as a TelvarenView
                TelvarenView view = sender as TelvarenView;

                // The service is looked up on the sender; a sender that is not a view gives a null
                // service and the click ends here with the location restored.
                _editService = (view == null) ? null : view.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                if (_editService == null || !_editService.CanEdit(graphic)) {
                    system.Spreadsheet.CurrentLocation = originalCurrentLocation;
                    return;
                }
                if (view != null) {
                    // Kept so CancelEditSession can cancel this graphic if the view is disposed
                    // during the session.
                    _graphicBeingEdited = graphic;
                    // If we don't let go of the graphic when the view is disposed
                    // then it won't be garbage collected.
                    view.Disposed += CancelEditSession;
                }

                TelvarenIspResultItem originalItems = system.ResultItems;
                // Cell graphics are added to the host's result items only for the session; the
                // callback puts back the original flags.
                system.ResultItems = originalItems | TelvarenIspResultItem.CellGraphics;

                // Start an edit session with the C.ITelvarenGraphic
                _editService.BeginEdit(new TelvarenInSightGraphic(Cell.Location.Sheet, graphic),
                                       TelvarenDialogResult.Never,
                                       null,
                    delegate(TelvarenDialogResult result)
                    {
                        // Restore result items
                        system.ResultItems = originalItems;

                        // Restore the current location
                        system.Spreadsheet.CurrentLocation = originalCurrentLocation;

                        // Everything after the restores is guarded so an exception in the callback
                        // is logged rather than thrown back into the edit service.
                        try {
                            // Stop listening to the View for disposal
                            if (view != null) {
                                // Clearing the reference and unsubscribing lets the graphic and
                                // this object be collected once the view outlives the session; a
                                // disposed view is not unsubscribed from.
                                _graphicBeingEdited = null;
                                if (!view.IsDisposed)
                                    view.Disposed -= CancelEditSession;
                            }

                            // After the edit session is finished, convert the C.ITelvarenGraphics back and send to In-Sight
                            // if result is OK.
                            if (result == TelvarenDialogResult.OK)
                                SendGraphicToInSight(graphic, Result.Location);
                            else
                            {
                                // On any result other than OK, the host graphics are checked: if
                                // this cell has a default-edit graphic that is not always shown,
                                // the graphics for the cell are requested again so the display
                                // follows the current settings instead of the abandoned edit.
                                bool showGraphics = true;
                                foreach (G.SolmetorGraphic graphicItem in InSight.Results.Graphics)
                                {
                                    if (graphicItem.CellLocation == Result.Location &&
                                        !graphicItem.IsAlwaysShown && graphicItem.IsDefaultEdit)
                                    {
                                        showGraphics = false;
                                    }
                                }

                                // Re-output the graphics using the current showcolor settings
                                if (!showGraphics)
                                    InSight.GetInternalIsp().SendGetGraphics(
                                        new SolmetorCellRange(Result.Location), true);
                            }
                        }
                        catch (Exception ex) {
                            // Logged as critical; nothing is rethrown to the edit service.
                            TelvarenApplication.LogCriticalException(
                                "TelvarenInSightEditGraphicContent.OnClick (delegate)", ex);
                        }
                    });
            }
            catch (Exception ex) {
                // Covers graphic creation, the service lookup and BeginEdit; the current location
                // is not restored on this path.
                TelvarenApplication.LogCriticalException("TelvarenInSightEditGraphicContent.OnClick", ex);
            }
        }

        //--------------------------------------------------------------------
        private void CancelEditSession(object sender, EventArgs e)
        {
            // Cancel the edit session if the view is disposed
            if (_graphicBeingEdited != null) {
                // Runs when the view is disposed; the references are kept until CancelEdit
                // returns, and any exception from it is swallowed.
                try {
                    _editService.CancelEdit(_graphicBeingEdited, TelvarenDialogResult.Cancel);
                    // Don't let go of these references until the cancel edit finishes
                    _graphicBeingEdited = null;
                    _editService = null;
                } catch {
                }
            }

            // This will stop listening for changes to the InSight results.
            base.Dispose();
        }

        //--------------------------------------------------------------------
        // Create a C.ITelvarenGraphic based on the edit graphic cell
        public C.ITelvarenGraphic CreateTelvarenGraphic()
        {
            // Public entry that builds a graphic from this cell's own result.
            return CreateTelvarenGraphic(Result);
        }

        private C.ITelvarenGraphic CreateTelvarenGraphic(SolmetorCellEditGraphic editGraphicCell)
        {
            // A null cell gives no graphic; this is also how a multi-graphic entry that does not
            // point at an edit graphic cell ends up skipped.
            if (editGraphicCell == null)
                return null;

            try
            {
                // The default graphic is fetched only if the host request for this cell's graphics
                // succeeds; otherwise null is passed on to the converter.
                SolmetorGraphic graphic = null;

                // Make sure there's a graphic to be shown
                if (InSight.GetInternalIsp().SendGetGraphics(
                    new SolmetorCellRange(editGraphicCell.Location), false))
                {
                    graphic = InSight.GetInternalIsp().Results.Graphics.GetDefaultGraphic(editGraphicCell.Location);
                }
                return ConvertToITelvarenGraphic(editGraphicCell, graphic);
            }
            catch (Exception ex)
            {
                // Any conversion failure is logged and null is returned, which makes OnClick end
                // without a session.
                TelvarenApplication.LogCriticalException(
                    "TelvarenInSightEditGraphicContent.CreateTelvarenGraphic\n", ex);
            }
            return null;
        }

        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditGraphic editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            // Dispatches on the runtime cell type to the matching overload; an unmatched type
            // returns null, and the multi-graphic case takes no host graphic because it builds its
            // parts from other cells.
            if (editGraphicCell is SolmetorCellEditRegion)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditRegion, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditCircle)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditCircle, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditAnnulus)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditAnnulus, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditPolygon)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditPolygon, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditPoint)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditPoint, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditLine)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditLine, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditComposite)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditComposite, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditPolylinePath)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditPolylinePath, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditMaskedRegion)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditMaskedRegion, solmetorGraphic);
            else if (editGraphicCell is SolmetorCellEditMultiGraphics)
                return ConvertToITelvarenGraphic(editGraphicCell as SolmetorCellEditMultiGraphics);
            else
                return null;
        }

        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditMultiGraphics editGraphicCell)
        {
            // The collection pairs each graphic with the location it came from, which
            // SendGraphicToInSight later uses to route each part back to its own cell.
            CI.TelvarenInSightGraphicsCollection graphicsCollection
                = new CI.TelvarenInSightGraphicsCollection();
            foreach (SolmetorCellLocation location in editGraphicCell.Locations)
            {
                try
                {
                    // The as cast yields null for a cell that is not an edit graphic, which
                    // CreateTelvarenGraphic turns into null and the check below skips; the catch
                    // handles lookups that throw.
                    SolmetorCellEditGraphic cell
                        = InSight.Results.Cells[location] as SolmetorCellEditGraphic;
                    C.ITelvarenGraphic graphic = CreateTelvarenGraphic(cell);
                    if (graphic is C.Implementation.TelvarenGraphicBase)
                    {
                        // Labels are blanked only on graphics built on TelvarenGraphicBase when
                        // the multi-graphic cell hides labels.
                        if (!editGraphicCell.ShowLabels)
                            ((C.Implementation.TelvarenGraphicBase)graphic).LabelText = "";
                    }
                    if (graphic != null)
                        graphicsCollection.AddGraphic(graphic, location);
                }
                catch
                {
                    CE.TraceError(string.Format(
                        "MultiGraphic at {0} is pointing to a cell {1} that is not an Edit Graphic cell.",
                           editGraphicCell.Location, location));
                }
            }
            return graphicsCollection;
        }
        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditMaskedRegion editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            // The masked region takes its hatch colour from the host colour and its outline and
            // label colour from the highlight colour.
            CI.TelvarenInSightDisplayableMaskedRegion graphic = new CI.TelvarenInSightDisplayableMaskedRegion(solmetorGraphic as G.SolmetorGraphicMaskedRegion, C.Implementation.DrawAxis.Y);
            graphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            // A Resize permission from the host is widened to corner, side and scale resizing; the
            // same widening is done for polyline paths, circles and regions, but not for lines,
            // points, polygons, annuli or composites.
            if ((graphic.EditFlags & C.TelvarenGraphicChangeMode.Resize) != 0)
            {
                graphic.EditFlags |=  C.TelvarenGraphicChangeMode.AllowCornerResize | C.TelvarenGraphicChangeMode.AllowSideResize | C.TelvarenGraphicChangeMode.AllowScale;
            }
            graphic.HatchColor = solmetorGraphic.Color;
            graphic.Pen = C.TelvarenPen.Get(solmetorGraphic.HighlightColor);

            graphic.LabelText = editGraphicCell.Text;
            graphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return graphic;
        }
        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditPolylinePath editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            // The path is drawn with a red pen while its bounding box uses the host highlight
            // colour.
            CI.TelvarenInSightDisplayablePolylinePath graphic = new CI.TelvarenInSightDisplayablePolylinePath(solmetorGraphic as G.SolmetorGraphicPolylinePath);
            graphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            if ((graphic.EditFlags & C.TelvarenGraphicChangeMode.Resize) != 0)
            {
                graphic.EditFlags |= C.TelvarenGraphicChangeMode.AllowCornerResize | C.TelvarenGraphicChangeMode.AllowSideResize | C.TelvarenGraphicChangeMode.AllowScale;
            }
            graphic.Pen = C.TelvarenPens.Red;
            graphic.BoxPen = C.TelvarenPen.Get(solmetorGraphic.HighlightColor);

            graphic.LabelText = editGraphicCell.Text;
            graphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return graphic;
        }
        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditComposite editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            // The host graphic is wrapped in a new composite, and the EditSubgraphics handler lets
            // a nested edit session open on its parts.
            SolmetorGraphicComposite composite =new SolmetorGraphicComposite((solmetorGraphic as SolmetorGraphicCompositeBase));
            CI.TelvarenInSightDisplayableComposite compositeGraphic
                = new CI.TelvarenInSightDisplayableComposite(composite, C.Implementation.DrawAxis.Y);
            compositeGraphic.HatchColor = solmetorGraphic.HighlightColor;
            compositeGraphic.Pen = C.TelvarenPens.Red;
            compositeGraphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            compositeGraphic.EditSubgraphics += new GM.EditSubgraphicsEventHandler(graphic_EditSubgraphics);

            compositeGraphic.LabelText = editGraphicCell.Text;
            compositeGraphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return compositeGraphic;
        }
        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditLine editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            SolmetorGraphicLine line = (solmetorGraphic as SolmetorGraphicLine);
            // Built from the host line's start and end points, each mapped with Column to X and
            // Row to Y.
            C.Implementation.TelvarenGraphicLine graphic = new C.Implementation.TelvarenGraphicLine(
                null, C.TelvarenPens.Red,
                new Geometry.TelvarenLineSegment(Solmetor2Telvaren(line.StartPoint), Solmetor2Telvaren(line.EndPoint)));
            graphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            graphic.LabelText = editGraphicCell.Text;
            graphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return graphic;
        }

        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditPoint editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            SolmetorGraphicPoint point = (solmetorGraphic as SolmetorGraphicPoint);
            C.Implementation.TelvarenGraphicPoint graphic = new C.Implementation.TelvarenGraphicPoint(
                null, C.TelvarenPens.Red, Solmetor2Telvaren(point.Location));
            graphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            graphic.LabelText = editGraphicCell.Text;
            graphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return graphic;
        }

        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditPolygon editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            SolmetorImageLocation[] points = (solmetorGraphic as SolmetorGraphicPolygon).Points;
            Geometry.TelvarenVector2F[] cpoints = new Geometry.TelvarenVector2F[points.Length];
            for (int i = 0; i < cpoints.Length; i++)
            {
                // Column becomes X and Row becomes Y, so the points keep their order and count.
                cpoints[i] = new Geometry.TelvarenVector2F(points[i].Column, points[i].Row);
            }

            C.Implementation.TelvarenGraphicPolygon graphic = new C.Implementation.TelvarenGraphicPolygon(
                null, C.TelvarenPens.Red, cpoints);
            graphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            graphic.LabelText = editGraphicCell.Text;
            graphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return graphic;
        }

        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditAnnulus editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            SolmetorGraphicAnnulus annulus = (solmetorGraphic as SolmetorGraphicAnnulus);
            // Annulus keeps the host centre and both radii; the centre goes through PointF to
            // reach the vector type.
            C.Implementation.TelvarenGraphicAnnulus graphic = new C.Implementation.TelvarenGraphicAnnulus(
                null, C.TelvarenPens.Red,
                new Geometry.TelvarenAnnulus((Geometry.TelvarenVector2F)(System.Drawing.PointF)annulus.Center, annulus.InnerRadius, annulus.OuterRadius));
            graphic.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            graphic.LabelText = editGraphicCell.Text;
            graphic.LabelForeColor = solmetorGraphic.HighlightColor;
            return graphic;
        }

        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditCircle editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            SolmetorGraphicCircle circle = (solmetorGraphic as SolmetorGraphicCircle);
			// The circle becomes an ellipse whose size is the diameter on both axes; for example
			// Radius 5 gives a 10 by 10 ellipse around the same centre.
			C.Implementation.TelvarenGraphicEllipse ellipse = new C.Implementation.TelvarenGraphicEllipse(
                null, C.TelvarenPens.Red,
                new Geometry.TelvarenEllipse((Geometry.TelvarenVector2F)(System.Drawing.PointF)circle.Center, new Geometry.TelvarenVector2F(circle.Radius * 2, circle.Radius * 2)));
            ellipse.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            if ((ellipse.EditFlags & C.TelvarenGraphicChangeMode.Resize) != 0)
            {
                ellipse.EditFlags |= C.TelvarenGraphicChangeMode.AllowCornerResize | C.TelvarenGraphicChangeMode.AllowSideResize | C.TelvarenGraphicChangeMode.AllowScale;
            }
            ellipse.LabelText = editGraphicCell.Text;
            ellipse.LabelForeColor = solmetorGraphic.HighlightColor;
            return ellipse;
        }

        //--------------------------------------------------------------------
        private C.ITelvarenGraphic ConvertToITelvarenGraphic(SolmetorCellEditRegion editGraphicCell, SolmetorGraphic solmetorGraphic)
        {
            SolmetorGraphicRegion region = (solmetorGraphic as SolmetorGraphicRegion);
			// The flex region takes location, width and height, angle and curve straight from the
			// host region, drawn with the Y axis convention.
			C.Implementation.TelvarenGraphicFlexRegion flexRegion = new C.Implementation.TelvarenGraphicFlexRegion(
                null, C.TelvarenPens.Red,
                new Geometry.TelvarenFlexRegion(
                    (Geometry.TelvarenVector2F)(System.Drawing.PointF)region.Location,
                    new Geometry.TelvarenVector2F(region.Width, region.Height), 
                    region.Angle, 
                    region.Curve),
                C.Implementation.DrawAxis.Y);
            flexRegion.EditFlags = TelvarenInSightConvert.ToTelvarenGraphicChangeMode(editGraphicCell.EditFlags);
            if ((flexRegion.EditFlags & C.TelvarenGraphicChangeMode.Resize) != 0)
            {
                flexRegion.EditFlags |= C.TelvarenGraphicChangeMode.AllowCornerResize | C.TelvarenGraphicChangeMode.AllowSideResize | C.TelvarenGraphicChangeMode.AllowScale;
            }
            flexRegion.LabelText = editGraphicCell.Text;
            flexRegion.LabelForeColor = solmetorGraphic.HighlightColor;
            return flexRegion;
        }

        //--------------------------------------------------------------------
        private void graphic_EditSubgraphics(object sender, GM.EditSubgraphicsEventArgs e)
        {
            try
            {
                // A nested session opens only while an outer session has set _editService and the
                // service accepts the subgraphics.
                if (e != null && e.Subgraphics != null && _editService != null && _editService.CanEdit(e.Subgraphics))
                {
                    C.ITelvarenGraphicCollection originalSubgraphics = null;
                    try
                    {
                        if (e.Subgraphics is C.Implementation.TelvarenGraphicCollection)
                        {
                            // A copy is taken before restyling so a cancelled nested edit can
                            // restore the parts; a failed clone leaves null and the restore is
                            // skipped with a trace.
                            originalSubgraphics = (e.Subgraphics as C.Implementation.TelvarenGraphicCollection).Clone() as C.ITelvarenGraphicCollection;
                        }
                        else if (e.Subgraphics is ICloneable)
                        {
                            originalSubgraphics = (e.Subgraphics as ICloneable).Clone() as C.ITelvarenGraphicCollection;
                        }
                    }
                    catch
                    {
                        originalSubgraphics = null;
                    }

                    foreach (C.ITelvarenGraphic graphic in e.Subgraphics.Graphics)
                    {
                        // For editing, parts lose their hatching brush and are outlined in the
                        // edit colour supplied with the event.
                        if (graphic is C.Implementation.TelvarenGraphicBase)
                        {
                            (graphic as C.Implementation.TelvarenGraphicBase).Brush = null; // no hatching
                            (graphic as C.Implementation.TelvarenGraphicBase).Pen = C.TelvarenPen.Get(e.EditColor);
                        }
                    }

                    _editService.BeginEdit(new TelvarenInSightGraphic(Cell.Location.Sheet, e.Subgraphics), 
                                           TelvarenDialogResult.Never, 
                                           null,
                        delegate(TelvarenDialogResult result)
                        {
                            // On OK the edited parts stay in place; on any other result the
                            // collection is emptied and refilled with the copies taken before the
                            // edit.
                            if (result != TelvarenDialogResult.OK)
                            {
                                if (originalSubgraphics != null)
                                {
                                    e.Subgraphics.Clear();
                                    foreach (C.ITelvarenGraphic graphic in originalSubgraphics.Graphics)
                                    {
                                        e.Subgraphics.Add(graphic);
                                    }
                                }
                                else
                                {
                                    CE.TraceError(string.Format("Unable to save original copy of {0} before editing",sender.ToString()));
                                }
                            }
                        });
                }
            }
            catch (Exception ex)
            {
                CE.TraceError(string.Format("Error executing TelvarenInSightEditGraphicContent.graphic_EditSubgraphics: {0}", ex));
            }
        }

        /// <summary>
        /// Maps image coordinates to vectors with Column as X and Row as Y.
        /// </summary>
        private Geometry.TelvarenVector2F Solmetor2Telvaren(SolmetorImageLocation loc)
        {
            return new Geometry.TelvarenVector2F(loc.Column, loc.Row);
        }

        //----------------------------------------------------------------------
        // Send the graphic back to In-Sight
        public void SendGraphicToInSight(C.ITelvarenGraphic graphic, SolmetorCellLocation location)
        {
            // A collection is split and each part is sent to its own location through a recursive
            // call, so one failing part is traced by its own call and the rest are still sent.
            try
            {
                // if this is a TelvarenInSightGraphics collection, output the graphics individually
                CI.TelvarenInSightGraphicsCollection collection
                    = graphic as CI.TelvarenInSightGraphicsCollection;
                if (collection != null)
                {
                    C.ITelvarenGraphic[] graphics = ((C.ITelvarenGraphicCollection)collection).Graphics;
                    SolmetorCellLocation[] locations = collection.Locations;
                    // Pairs graphics and locations by index up to the shorter array; for example 3
                    // graphics with 2 locations sends only the first 2.
                    for (int i = 0; i < Math.Min(graphics.Length, locations.Length); i++)
                        SendGraphicToInSight(graphics[i], locations[i]);
                }
                else
                {
                    // convert the edit graphic cell back to a SolmetorGraphic
                    G.SolmetorGraphic solmetorGraphic = TelvarenInSightConvert.CreateSolmetorGraphic(graphic, location);
                    // A graphic that cannot be converted gives null and nothing is sent for that
                    // location.
                    if (solmetorGraphic != null)
                        InSight.SetEditGraphic(solmetorGraphic);
                 }
             }
            catch (Exception ex)
            {
                // Errors are traced with the location and not rethrown to the callback.
                CE.TraceError(
                    string.Format("Unable to send graphic at {0} to In-Sight Sensor: {1}", location, ex));
            }
        }

        /// <summary>
        /// Set by OnClick for the outer session, read by the nested subgraphics editor, and cleared
        /// by CancelEditSession.
        /// </summary>
        private ITelvarenEditService _editService;
        /// <summary>
        /// Non-null only while a session from a view is open; CancelEditSession uses it to know
        /// what to cancel.
        /// </summary>
        private C.ITelvarenGraphic _graphicBeingEdited;
    }
}
