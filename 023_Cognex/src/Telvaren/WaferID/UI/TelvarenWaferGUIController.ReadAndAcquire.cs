 /*
  * Turns sensor results into what the wafer GUI shows: the result image, read-string and score
  * boxes, mark graphics, status labels and the enabled state of acquire and live controls. Results
  * arrive through _connection_ResultsChanged, which either shows tuning time or refreshes the
  * image via UpdateGUIFromResults and passes the event on to sensor_ResultsChanged. Reads start at
  * control_Read or ReadConfigForThisIndex, and acquires at do_Acquire. A background thread applies
  * queued light-power changes and then acquires without clearing graphics. The flags tuning,
  * filterEditing and disableAcquire are shared across these paths and decide both what is drawn
  * and which buttons are enabled.
  */
 using System;
 using System.Collections.Generic;
 using System.Globalization;
 using System.Windows.Forms;
 using System.Drawing;
 using Cognex.Telvaren.Drawing;
 using Cognex.Telvaren.Drawing.Implementation;
 using Cognex.Telvaren.Geometry;
 using Cognex.Telvaren.View.Implementation;
 using Cognex.Telvaren.Imaging.Implementation;
 using Cognex.Telvaren.InSight;
 using Cognex.Telvaren.WaferID.Controls;
 using Cognex.InSight;
 using Cognex.InSight.WaferID.WaferIDControl.Communication;
 using Cognex.InSight.WaferID.WaferIDControl.UI;
 using Cognex.InSight.WaferID.WaferIDControl.Utility;
 using System.Threading;
 using Cognex.InSight.Graphic;
 using Cognex.Telvaren.View;
 using Region = Cognex.InSight.WaferID.WaferIDControl.Communication.Region;

namespace Cognex.Telvaren.WaferID.UI
{
    /// <summary>
    /// Controller class for the wafer GUI.  Handles all the custom management
    /// of the gui including communication of user changes to the selected
    /// configuration settings in the WaferDock hardware control.
    /// </summary>
    public partial class TelvarenWaferGUIController : IDisposable
    {
        private void _graphicsView_SelectedHandleChanged(object sender, EventArgs e)
        {
            // Unhooking the previous handle first keeps at most one HandleMoved subscription, so a
            // handle that is no longer selected stops updating the status label.
            if (_activeHandle != null)
            {
                _activeHandle.HandleMoved -= _activeHandle_HandleMoved;
            }
            // May be null when nothing is selected, and the null check below then skips the
            // subscription.
            _activeHandle = _graphicsView.SelectedHandle;
            _control.ViewControl.Focus();
            if (_activeHandle != null)
            {
                _activeHandle.HandleMoved += _activeHandle_HandleMoved;
            }
        }

        /// <summary>
        /// Rebuilds the job label as a live readout of the edited shape's geometry each time the
        /// selected handle moves.
        /// </summary>
        private void _activeHandle_HandleMoved(object sender, EventArgs e)
        {
            // With no content there is no shape to describe, so the label is left unchanged.
            if (_graphicsView.Content == null)
            {
                return;
            }
            string jobStringStatus;

            // GetType() is compared for an exact type match, so a subclass of either graphic type
            // falls through to the "Unsupported graphic" text.
            if (_graphicsView.Content.GetType() == typeof(TelvarenGraphicFlexRegion))
            {
                TelvarenGraphicFlexRegion flexRegion = (TelvarenGraphicFlexRegion)_graphicsView.Content;
                // Location and size are rounded to whole pixels for display, and location is
                // formatted with Y (row) first, then X.
                TelvarenVector2 loc = flexRegion.Shape.Location.Round();
                TelvarenVector2 size = flexRegion.Shape.Size.Round();
                // Convert.ToInt32 on a double rounds half to even, so an angle of 2.5 shows as 2
                // and 3.5 shows as 4.
                int angle = Convert.ToInt32(flexRegion.Shape.Angle);
                int curve = Convert.ToInt32(flexRegion.Shape.Curve);
                jobStringStatus =
                    ControlStrings.GraphicsLocationFormat(loc.Y, loc.X)
                        + " "
                        + ControlStrings.GraphicsSizeFormat(size.X, size.Y)
                        + " "
                        + ControlStrings.GraphicsRotationFormat(angle) + string.Format("°")
                        + " "
                        + ControlStrings.GraphicsCurveFormat(curve) + string.Format("°");
            }
            else if (_graphicsView.Content.GetType() == typeof(TelvarenGraphicRectangle))
            {
                TelvarenGraphicRectangle rect = (TelvarenGraphicRectangle)_graphicsView.Content;
                TelvarenVector2 loc = rect.Shape.Location.Round();
                TelvarenVector2 size = rect.Shape.Size.Round();
                jobStringStatus =
                    ControlStrings.GraphicsLocationFormat(loc.Y, loc.X)
                        + " "
                        + ControlStrings.GraphicsSizeFormat(size.X, size.Y);
            }
            else
            {
                jobStringStatus = string.Format("Unsupported graphic");
            }

            // Saving is allowed only while the graphic's bounding box lies wholly inside the frame
            // bounds, so dragging a region partly off the image disables the button.
            _control.EditSaveButton.Enabled = _graphicsView.FrameBounds.Contains(_graphicsView.BoundingBox);

            UpdateJobLabel(jobStringStatus, SystemColors.Control);
        }

        /// <summary>
        /// Depth-first search for the first TelvarenGraphicsView: the view itself, then each child
        /// of an aggregate in order, descending into nested aggregates. Returns null when none is
        /// found.
        /// </summary>
        private TelvarenGraphicsView FindGraphicsView(ITelvarenView view)
        {
            ITelvarenView returnView = view;
            if (returnView is TelvarenGraphicsView)
            {
                return returnView as TelvarenGraphicsView;
            }
            if (returnView is TelvarenAggregateView)
            {
                TelvarenAggregateView agg = returnView as TelvarenAggregateView;
                foreach (ITelvarenView innerView in agg.GetViews())
                {
                    if (innerView is TelvarenGraphicsView)
                    {
                        return innerView as TelvarenGraphicsView;
                    }
                    else if (innerView is TelvarenAggregateView)
                    {
                        // A nested aggregate that holds no graphics view returns null, and the
                        // loop then goes on to the remaining siblings.
                        TelvarenGraphicsView v = FindGraphicsView(innerView);
                        if (v != null)
                        {
                            return v;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Handler for new sensor results. It is also called directly with null arguments from
        /// ReadConfigForThisIndex, so it must not depend on sender or e.
        /// </summary>
        private void _connection_ResultsChanged(object sender, EventArgs e)
        {
            try
            {
                // The null checks use the Connection property, while the rest of the method uses
                // the _connection field.
                if (Connection == null || Connection.Results == null)
                {
                    return;
                }
                // Each results event adds a reference to the Results object before any GUI code
                // reads it.
                _connection.Results.AddReference();
                CheckRecoveryModeStatus();

                // While tuning, only the elapsed time is shown, truncated to whole seconds (12.9 s
                // shows as "12s"). The image and graphics are not refreshed on this path.
                if (tuning)
                {
                    TimeSpan tuningTime = DateTime.Now - TuningStartTime;
                    _control.TimeReadout.Text = ((int)(tuningTime.TotalSeconds)).ToString() + "s";
                }
                else
                {
                    UpdateGUIFromResults();
                    sensor_ResultsChanged(sender, e);
                    if (_control.FocusMetricControl.Visible)
                    {
                        _control.FocusMetricControl.UpdateFocusValue(_connection.GetFocusMetricValue());
                    }
                    SolmetorInSight IS = _connection.InSight;
                    // A change of active job file since the last recorded OldJobFileName triggers
                    // a full UpdateControls.
                    string oldJobFileName = IS.JobInfo.ActiveJobFile;
                    if (oldJobFileName != OldJobFileName)
                    {
                        //If the job file changed then we need to update gui 
                        UpdateControls();
                    }
                }
            }
            catch (Exception)
            {
                //suppress exception
            }
        }

        /// <summary>
        /// Chooses between showing the raw result image (true) and compositing onto the persistent
        /// BaseImage (false). Without a connection, or when TestFeature421 is false, it always
        /// returns true. When tuning it depends only on partialImageUpdateAllowed. Otherwise it
        /// returns false only if filtering is on and partial updates are allowed.
        /// </summary>
        bool DoFullImageUpdate()
        {
            // Patch Test
            if (_connection == null)
            {
                return true;
            }
            if (_connection.TestFeature421() == false)
            {
                return true;
            }

            if (tuning)
            {
                return partialImageUpdateAllowed == false;
            }
            else
            {
                return (ImageFilteringOn() == false || partialImageUpdateAllowed == false);
            }
        }

        /// <summary>
        /// Reports whether a filtered overlay image is in play and stores the answer in the
        /// filtering field as a side effect.
        /// </summary>
        bool ImageFilteringOn()
        {
            if (_connection == null)
            {
                return false;
            }
            // Patch Test
            if (_connection.TestFeature421() == false)
            {
                return false;
            }

            // In recovery mode the user's Enhance Contrast checkbox decides. Otherwise filtering
            // counts as on when the results hold at least one SolmetorGraphicImage.
            if (_control.AlreadyInRecovery)
            {
                filtering = _control.EnhanceContrastCheckBox.Checked;
            }
            else
            {
                int imageCnt = 0;
                foreach (SolmetorGraphic g in _connection.Results.Graphics)
                {
                    if (g is SolmetorGraphicImage)
                    {
                        imageCnt++;
                    }
                }
                filtering = imageCnt > 0;
            }
            return filtering;

        }

        /// <summary>
        /// Sets _control.Image from the latest results. It returns without change when there are no
        /// results or no image.
        /// </summary>
        private void UpdateGUIFromResults()
        {
            if (_connection != null)
            {
                if (_connection.Results == null)
                {
                    return;
                }
                if (_connection.Results.Image == null)
                {
                    return;
                }

                // The full path shows the sensor image as is and releases BaseImage, so the next
                // partial update starts from a fresh canvas.
                if (DoFullImageUpdate())
                {
                    _control.Image = TelvarenInSightConvert.ToTelvarenImage(_connection.Results.Image);
                    if (BaseImage != null)
                    {
                        BaseImage.Dispose();
                        BaseImage = null;
                    }
                }
                else
                {
                    // BaseImage lives across calls as the compositing canvas. It is rebuilt and
                    // seeded with the result image only when missing or when the result size
                    // changes (for example 640x480 to 1280x960).
                    if (BaseImage == null || BaseImage.Width != _connection.Results.Image.Width || BaseImage.Height != _connection.Results.Image.Height)
                    {
                        if (BaseImage != null)
                        {
                            BaseImage.Dispose();
                        }
                        BaseImage = new Bitmap(_connection.Results.Image.Width, _connection.Results.Image.Height);
                        using (Graphics g = Graphics.FromImage(BaseImage))
                        using (Bitmap resultBitmap = _connection.Results.Image.ToBitmap())
                        {
                            g.DrawImage(resultBitmap, new Point());
                        }
                    }

                    using (Graphics g = Graphics.FromImage(BaseImage))
                    {
                        // Draw the current image - exists only in recovery mode where
                        // there has been a filter apply as well as when tuning.
                        if (tuning == false)
                        {
                            // Outside tuning the fresh result image is redrawn over the canvas
                            // each time. While tuning the canvas keeps its earlier pixels and only
                            // the filtered overlay below is added.
                            using (Bitmap resultBitmap = _connection.Results.Image.ToBitmap())
                            {
                                g.DrawImage(resultBitmap, new Point());
                            }
                        }

                        // Draw the filtered image (if it is there)
                        try
                        {
                            SolmetorGraphicImage imageG = null;
                            // If several image graphics are present, the last one in Items wins.
                            foreach (SolmetorGraphic g1 in _connection.Results.Graphics.Items)
                            {
                                if (g1 is SolmetorGraphicImage)
                                {
                                    imageG = (SolmetorGraphicImage)g1;
                                }
                            }

                            // This return leaves the whole method, so while tuning with no
                            // filtered image the displayed image stays as it was.
                            if (imageG == null && tuning)
                            {
                                return;
                            }

                            if (imageG != null)
                            {
                                // Only the top-left Width x Height area of the overlay bitmap,
                                // sized from its clipping region, is kept.
                                SolmetorGraphicRegion r1 = imageG.Image.ClippingRegion;
                                RectangleF clipBounds = new RectangleF(0.0f, 0.0f, r1.Width, r1.Height);
                                Bitmap clip;
                                using (Bitmap source = imageG.Image.ToBitmap())
                                {
                                    clip = (Bitmap)source.Clone(clipBounds, System.Drawing.Imaging.PixelFormat.DontCare);
                                }
                                PointF[] pts = new PointF[3];
                                Bitmap curvedImage;
                                // With no curve and no rotation the clip is drawn directly, and
                                // pts[0] = (0,0) makes the offset below equal the region location.
                                if (_control.ReadRegion.Curve == 0 && _control.ReadRegion.Angle == 0)
                                {
                                    curvedImage = clip;
                                    pts[0] = new PointF(0, 0);
                                    pts[1] = new PointF(0, clip.Width - 1);
                                    pts[2] = new PointF(clip.Height - 1, 0);
                                }
                                else
                                {
                                    // Otherwise the clip is rotated and curved to match the read
                                    // region, and pts receives corner positions within the new
                                    // bitmap.
                                    curvedImage = GraphicHelper.RotateAndCurveImage(clip, r1, out pts);
                                }
                                {
                                    // Subtracting pts[0] places the transformed bitmap so that its
                                    // reference corner lands on the region location. For example,
                                    // a region at (row 100, col 50) with pts[0] = (8, 3) draws at
                                    // (42, 97).
                                    PointF adjustedLocation = new PointF((float) (r1.Location.Column - pts[0].X),
                                        (float) (r1.Location.Row - pts[0].Y));
                                    g.DrawImage(curvedImage, adjustedLocation);
                                    curvedImage.Dispose();
                                    // In the straight case curvedImage and clip are the same
                                    // bitmap, so it is disposed only once.
                                    if (!ReferenceEquals(curvedImage, clip))
                                    {
                                        clip.Dispose();
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    } // End of g

                    // The composited canvas is wrapped for display, and BaseImage stays owned by
                    // this controller for reuse on the next call.
                    _control.Image = new TelvarenImage(BaseImage);
                }
            }
        }

        #region Drawing Helper Functions
        public InSightGraphicEditMode GraphicEditMode
        {
            get { return editMode; }
        }

        public bool IsGraphicEditing
        {
            // Any mode other than None counts as editing, which CanExpandImage uses to block image
            // expansion.
            get { return editMode != InSightGraphicEditMode.None; }
        }

        /// <summary>
        /// True only for exactly five Orc entries whose Char and Value are all zero. Null, other
        /// lengths or any non-zero field give false.
        /// </summary>
        private bool Is2DResponse(NativeModeReadConfigResponse response)
        {
            bool ret = false;
            if (
                response.Orc != null &&
                response.Orc.Length == 5 &&
                response.Orc[0].Char == 0 &&
                response.Orc[0].Value == 0 &&
                response.Orc[1].Char == 0 &&
                response.Orc[1].Value == 0 &&
                response.Orc[2].Char == 0 &&
                response.Orc[2].Value == 0 &&
                response.Orc[3].Char == 0 &&
                response.Orc[3].Value == 0 &&
                response.Orc[4].Char == 0 &&
                response.Orc[4].Value == 0
                )
            {
                // This is a 2D result since the OCR's are all zeros atm.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Helper method for drawing the Find marks graphic results locations.
        /// </summary>
        /// <param name="response">The results from the sensor with results information inside.</param>
        /// <param name="region">The region the results should be offset by to place the graphics correctly in the image.</param>
        /// <returns>An array of graphics to draw in the display.</returns>
        private ITelvarenGraphic[] BuildMarkGraphics(NativeModeReadConfigResponse response,
            Region region, SensorConnection.CharSize charSize, int accept, int threshold)
        {
            if (response == null)
            {
                return null;
            }
            // Both formats use the current culture. For example, 1234.56 s shows as " 1,234.6 s"
            // and 0.0423 s shows as " 0.042 s".
            if (response.ExecutionSeconds >= 1000)
            {
                _control.TimeReadout.Text = " " + string.Format("{0:0,0.0}", response.ExecutionSeconds) + " s";
            }
            else
            {
                _control.TimeReadout.Text = " " + string.Format("{0:0.000}", response.ExecutionSeconds) + " s";
            }

            // The readout above is updated even when graphics are hidden.
            if (_control.ShowOutputGraphicsCheckBox.Checked == false)
            {
                return null;
            }

            Color backColor = Color.FromArgb(64, 64, 64);
            
            bool passing = response.Passed != 0;


            // The single-label layout is used when there are no character results or the response
            // is a 2D result.
            if ((response.Orc == null) || (response.Orc.Length == 0) || Is2DResponse(response))
            {
                // Build the ID string text to draw on the image.
                SolmetorGraphicText[] textLabels1 = {new SolmetorGraphicText()};
                // The label is placed one pixel below the region's bottom edge and centred
                // horizontally. With Col 100, Wide 200 and a 40-pixel string, xpos = 100 + 100 -
                // 20 = 180.
                double ypos = region.Row + (region.High + 1f);
                double xpos = region.Col + region.Wide / 2.0f - GraphicHelper.StringSizeInImagePixels(response.String) / 2.0;
                Color col = (passing)
                                ? ApplicationColors.OnColor
                                : ApplicationColors.ErrorColor;
                // Build ID Result Label
                textLabels1[0] = new SolmetorGraphicText();
                textLabels1[0].Location = new SolmetorImageLocation(ypos, xpos);
                textLabels1[0].Label = response.String;
                textLabels1[0].Color = col;
                textLabels1[0].BackColor = backColor;

                // Create default 1D graphic array
                SolmetorGraphic[] graphics = new SolmetorGraphic[textLabels1.Length + ((response.Orc != null && response.Orc.Length > 0) ? response.Orc.Length - 1 : 0)];
                // The array holds the label at index 0 plus Orc.Length - 1 line slots. On this
                // branch Orc is null, empty (label only) or five entries (label plus four lines).
                textLabels1.CopyTo(graphics, 0);

                bool graphicsObject2in2DMode = false;
                if (response.Orc != null && response.Orc.Length > 0)
                {
                    // Build 2D graphic array
                    SolmetorGraphicLine[] lines = new SolmetorGraphicLine[response.Orc.Length - 1];
                    // The four lines join Orc points 1-2, 1-4, 3-2 and 3-4, each offset by the
                    // region origin. Orc[0] is not used as a corner.
                    lines[0] = new SolmetorGraphicLine();
                    lines[0].StartPoint = new SolmetorImageLocation(response.Orc[1].Row + region.Row, response.Orc[1].Col + region.Col);
                    lines[0].EndPoint = new SolmetorImageLocation(response.Orc[2].Row + region.Row, response.Orc[2].Col + region.Col);
                    lines[0].Color = Color.Lime;
                    lines[1] = new SolmetorGraphicLine();
                    lines[1].StartPoint = new SolmetorImageLocation(response.Orc[1].Row + region.Row, response.Orc[1].Col + region.Col);
                    lines[1].EndPoint = new SolmetorImageLocation(response.Orc[4].Row + region.Row, response.Orc[4].Col + region.Col);
                    lines[1].Color = Color.Lime;
                    lines[2] = new SolmetorGraphicLine();
                    lines[2].StartPoint = new SolmetorImageLocation(response.Orc[3].Row + region.Row, response.Orc[3].Col + region.Col);
                    lines[2].EndPoint = new SolmetorImageLocation(response.Orc[2].Row + region.Row, response.Orc[2].Col + region.Col);
                    lines[2].Color = Color.Lime;
                    lines[3] = new SolmetorGraphicLine();
                    lines[3].StartPoint = new SolmetorImageLocation(response.Orc[3].Row + region.Row, response.Orc[3].Col + region.Col);
                    lines[3].EndPoint = new SolmetorImageLocation(response.Orc[4].Row + region.Row, response.Orc[4].Col + region.Col);
                    lines[3].Color = Color.Lime;
                    lines.CopyTo(graphics, 1);
                    graphicsObject2in2DMode = true; // Offset the graphic objects...
                }
                ITelvarenGraphic[] telvarenGraphics;
                telvarenGraphics = TelvarenInSightConvert.ToTelvarenGraphics(graphics, null, null);
                if (graphicsObject2in2DMode == true)
                {
                    // 2D result - replace two of the lines with dotted ones
                    ITelvarenPen pDotted = TelvarenPen.Get(new TelvarenColor((byte) 0, (byte) 255, (byte) 0), 1, TelvarenDashStyle.Dot);
                    ITelvarenBrush dotBrush = TelvarenBrush.Get(new TelvarenColor((byte) 0, (byte) 255, (byte) 0));
                    // TelvarenLineSegment takes column before row, the reverse of SolmetorImageLocation,
                    // so x and y are swapped relative to the lines built above.
                    TelvarenGraphicLine v = new TelvarenGraphicLine(dotBrush, pDotted,
                        new TelvarenLineSegment(response.Orc[3].Col + region.Col, response.Orc[3].Row + region.Row,
                            response.Orc[2].Col + region.Col, response.Orc[2].Row + region.Row));
                    TelvarenGraphicLine v2 = new TelvarenGraphicLine(dotBrush, pDotted,
                        new TelvarenLineSegment(response.Orc[3].Col + region.Col, response.Orc[3].Row + region.Row,
                            response.Orc[4].Col + region.Col, response.Orc[4].Row + region.Row));
                    // In the input array, indices 3 and 4 held the two lines that start at Orc[3].
                    // The dotted replacements draw those same segments.
                    telvarenGraphics[3] = v;
                    telvarenGraphics[4] = v2;
                }
                return telvarenGraphics;
            }
            else
            {
                // Build normal 1D graphic array
                SolmetorGraphicCross[] crosses = new SolmetorGraphicCross[response.Orc.Length];
                // These three arrays each hold one element per Orc entry. They are concatenated in
                // that order: crosses, then character labels, then score labels.
                SolmetorGraphicText[] textLabels = new SolmetorGraphicText[response.Orc.Length];
                SolmetorGraphicText[] recognTextLabels = new SolmetorGraphicText[response.Orc.Length];
                Color col = ApplicationColors.OnColor;
                for (int i = 0; i < response.Orc.Length; i++)
                {
                    NativeModeOrcResponse orc = response.Orc[i];

                    col = ApplicationColors.OnColor;
                    // A character is shown in OnColor when its value reaches accept or the whole
                    // read passed. On a failing read below accept it ends in red. For example,
                    // with accept 60, threshold 30, value 45 and a failed read, the result is red.
                    if(orc.Value >= accept || passing)
                    {
                        col = ApplicationColors.OnColor;
                    }
                    else if (orc.Value < threshold)
                    {
                        col = Color.Red;
                    }
                    else if (passing)
                    {
                        col = Color.Yellow;
                    }
                    else
                    {
                        col = Color.Red;
                    }

                    // Build Cross for character
                    crosses[i] = new SolmetorGraphicCross();
                    // The cross is centred on the character position in image coordinates and
                    // sized to one third of the character cell.
                    crosses[i].Center = new SolmetorImageLocation(orc.Row + region.Row, orc.Col + region.Col);
                    crosses[i].Width = charSize.Width / 3.0f;
                    crosses[i].Height = charSize.Height / 3.0f;
                    crosses[i].DrawArrows = false;
                    crosses[i].Color = col;

                    // Build Character Result label
                    textLabels[i] = new SolmetorGraphicText();
                    textLabels[i].Color = col;
                    textLabels[i].BackColor = backColor;
                    if (orc.Char != 0)
                    {
                        // Build normal 1D Result Label
                        textLabels[i].Label = ((char)orc.Char).ToString();
                        // The character is placed below the cross by half the cell height plus 10
                        // pixels. With the cross at row 200 and a cell height of 30, the label row
                        // is 225.
                        textLabels[i].Location = new SolmetorImageLocation(crosses[i].Center.Row + (charSize.Height / 2.0f + 10.0),
                                                                      crosses[i].Center.Column - GraphicHelper.StringSizeInImagePixels(textLabels[i].Label) / 2.0);
                    }
                    else
                    {
                        // Users can now set a non-zero reject value to cause the reader to totally reject the character.
                        // this essentially makes it do a 2D style read.
                        textLabels[i].Label = "";

                        // Check for no result and the case where last character has a read value of zero and the col != 0 (at the end of a negative non terminated read...)
                        if ( (i == 0) && (orc.Value == 0) && (orc.Col != 0) )
                        {
                            // When the first entry has no character, a zero value and a non-zero
                            // column, label 0 is replaced by the whole response string centred
                            // below the region, as in the 2D layout.
                            double ypos = region.Row + (region.High + 1f);
                            double xpos = region.Col + region.Wide / 2.0f - GraphicHelper.StringSizeInImagePixels(response.String) / 2.0;
                            col = (passing) ? ApplicationColors.OnColor : ApplicationColors.ErrorColor;
                            textLabels[0] = new SolmetorGraphicText();
                            textLabels[0].Location = new SolmetorImageLocation(ypos, xpos);
                            textLabels[0].Label = response.String;
                            textLabels[0].Color = col;
                        }
                    }


                    recognTextLabels[i] = new SolmetorGraphicText();
                    // A score is shown only for a recognised character with a non-zero value,
                    // formatted in the current culture.
                    if (orc.Char != 0 && orc.Value != 0)
                    {
                        recognTextLabels[i].Label = orc.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        recognTextLabels[i].Label = "";
                    }

                    // The score sits above the cross by half the cell height plus 35 pixels. With
                    // the cross at row 200 and a cell height of 30, it is at row 150.
                    recognTextLabels[i].Location =
                        new SolmetorImageLocation(crosses[i].Center.Row - (charSize.Height / 2.0f + 35.0),
                                             crosses[i].Center.Column - GraphicHelper.StringSizeInImagePixels(recognTextLabels[i].Label) / 2.0);
                    recognTextLabels[i].Color = col;
                    recognTextLabels[i].BackColor = backColor;

                }

                // combine all the graphics into the result structure
                SolmetorGraphic[] graphics = new SolmetorGraphic[crosses.Length + textLabels.Length + recognTextLabels.Length];
                crosses.CopyTo(graphics, 0);
                textLabels.CopyTo(graphics, crosses.Length);
                recognTextLabels.CopyTo(graphics, crosses.Length + textLabels.Length);
                // convert our local graphics to the 5.4 compatable graphics
                // to draw in the display
                return TelvarenInSightConvert.ToTelvarenGraphics(graphics, null, null);
            }
        }
        #endregion

        #region Region/Character Size

        /// <summary>
        /// Pushes a configured region into the editor as a flex region, with x = Col, y = Row,
        /// Theta as angle and Phi as curve. A null region, or one with zero or negative height or
        /// width, is ignored, including the zoom step.
        /// </summary>
        private void UpdateGUIReadRegion(Region rgn, int config)
        {
            if (rgn != null && (rgn.High > 0.0f && rgn.Wide > 0.0f))
            {
                TelvarenFlexRegion region = 
                    new TelvarenFlexRegion(
                        new TelvarenVector2F(rgn.Col, rgn.Row), 
                        new TelvarenVector2F(rgn.Wide, rgn.High), 
                        rgn.Theta, 
                        rgn.Phi
                        );
                // update the GUI
                _control.ReadRegion = region;
                // zoom the image to env (default) or fit the new configured region depending one the ZoomPercentTextBox setting
                if (!HandleZoomBestFit(config))
                {
                    // Zoom settings are applied only when HandleZoomBestFit reports that it did
                    // not handle the zoom.
                    ApplyZoomSettings(config);
                }
            }
        }

        private void UpdateGUICharSize(SensorConnection.CharSize sz)
        {
            UpdateGUICharSize(sz, SelectedConfigIndex);
        }

        /// <summary>
        /// Builds the character-size box centred on the config region's centre with no rotation or
        /// curve. A centre of (300, 200) with a 20x30 size gives a location of (290, 185).
        /// </summary>
        private void UpdateGUICharSize(SensorConnection.CharSize sz, int config)
        {
            TelvarenFlexRegion readRegion = _control.ReadRegion;
            SolmetorGraphicRegion charRegionG = Region.GetRegion(_connection.GetConfigRegion(config));
            PointF charCenter = GraphicHelper.ComputeCenter(charRegionG);
            TelvarenFlexRegion charRegion = new TelvarenFlexRegion(new TelvarenVector2F(charCenter.X - sz.Width / 2.0f, charCenter.Y - sz.Height / 2.0f), new TelvarenVector2F(sz.Width, sz.Height), 0f, 0f);
            _control.SizeRegion = charRegion;
        }

        private void UpdateGUIFromCurrentRegion(int configNumber)
        {
            if (_connection == null)
            {
                return;
            }

            if (_control == null)
            {
                return;
            }

            // Both the region and the character size come from the connection for the same
            // configNumber.
            UpdateGUIReadRegion(_connection.GetConfigRegion(configNumber), configNumber);
            UpdateGUICharSize(_connection.GetConfigCharSize(configNumber), configNumber);
        }
        #endregion

        #region Reading and Displaying Results
        /// <summary>
        /// Helper method for updating the display based on the result of a bad read.
        /// </summary>
        protected void UpdateGuiFromInvalidRead()
        {
            // Passing an empty string makes UpdateGuiFromRead use the neutral control colour
            // rather than the error colour.
            UpdateGuiFromRead(string.Empty, 0, 0);
        }

        /// <summary>
        /// Updates the readback textbox with values from the results.
        /// </summary>
        /// <param name="readStr">The results returned from a sensor read.</param>
        public void UpdateGuiFromRead(string readStr, int scr, int passed)
        {
            _control.ReadResult = readStr;
            _control.Score = scr;
            Color newBackColor = (passed != 0)
                                     ? ApplicationColors.OnColor
                                     : ApplicationColors.ErrorColor;

            // An empty read string overrides the pass/fail colour, so a blank result is never
            // shown green or red.
            if ( readStr == "")
            {
                newBackColor = SystemColors.Control;
            }

            _control.ReadResultTextBox.BackColor = newBackColor;
        }

        public void IndicateThatReadIsHappening()
        {
            // Old marks are cleared and the status turns to the warning colour before the read
            // starts.
            ClearMarkGraphics();
            _control.ConnectionStateLabel.Text = LocalStrings.Reading;
            _control.ConnectionStateLabel.BackColor = ApplicationColors.WarningColor;
            _control.ConnectionStateGroupBox.BackColor = ApplicationColors.WarningColor;
            // Window events are processed here so the new status text and colours can be painted
            // before the caller continues with the read.
            ProcessWindowEvents(_control);
        }
        #endregion

        #region Readback of Sensor Job
        /// <summary>
        /// Updates the TelvarenWaferGUI job readback label, displaying valid jobs with green
        /// and invalid jobs with red.
        /// </summary>
        public void UpdateJobLabel(string message, Color color)
        {
            try
            {
                _control.CurrentJobLabel.Text = message;
                _control.CurrentJobLabel.BackColor = color;
                _control.CurrentJobGroupBox.BackColor = color;
            }
            catch
            {
                // If setting the text or colours throws, the catch block falls back to a blank
                // label with neutral colours.
                _control.CurrentJobLabel.Text = "";
                _control.CurrentJobLabel.BackColor = SystemColors.Control;
                _control.CurrentJobGroupBox.BackColor = SystemColors.Control;
            }
        }
        #endregion

        #region Disable/Enable Acquire
        /// <summary>
        /// Access to the RotateAndBendEditingEnabled to expose feature on/off to host
        /// </summary>
        public bool RotateAndBendEditingEnabled
        {
            get { return rotateAndBendEditingEnabled; }
            set { rotateAndBendEditingEnabled = value; }
        }

        /// <summary>
        /// Used to enable/disable the acquire button.
        /// </summary>
        public void DisableAcquireChanged(bool disabled)
        {
            // offline requires no tuning, no filter editing, SoftOnlineOff and Full access. It
            // does not depend on disableAcquire.
            bool offline = (!tuning && !filterEditing && _connection.SoftOnlineOff &&
                           _connection.Access == SolmetorInSightSecurityAccess.Full);

            // The field is stored before CanAquire and CanGoLive run, so both see the new value.
            disableAcquire = disabled;
            _control.AcquireButton.Enabled = CanAquire();
            _control.LiveManualButton.Enabled = CanGoLive() && offline;
            UpdateTuneLightCheckBox();
            _control.ModeComboBox.Enabled = CanGoLive() && offline;
            _control.PowerValue.Enabled = CanGoLive() && offline;
            _control.PowerNumericScrollBar.Enabled = CanGoLive() && offline;
            SetFileControlsEnabled();
            EvaluateStartButtonEnabledState();
            OnLightModeChanged();
        }

        private bool CanGoLive()
        {
            // Live mode needs a valid wafer job in addition to the idle conditions below.
            if (_connection == null || !_connection.ValidWaferJob)
            {
                return false;
            }
            return (!tuning && _connection.SoftOnlineOff && !disableAcquire && !filterEditing);
        }

        private bool CanExpandImage()
        {
            if (_connection == null)
            {
                return false;
            }

            BoolReference liveReference = _connection.GetLiveAcquisition();
            // A null live reference counts as not live.
            bool live = (liveReference != null) && liveReference.Value;
            return (!live && !tuning && !IsGraphicEditing);
        }

        /// <summary>
        /// Returns whether or not the acquire button is enabled based on the
        /// existing tuning, firewire camera, sensor online, and disable acquire
        /// states of the application.
        /// </summary>
        /// <returns>Whether or not the acquire button is enabled.</returns>
        private bool CanAquire()
        {
            if (_connection == null)
            {
                return false;
            }
            BoolReference liveReference = _connection.GetLiveAcquisition();
            bool live = (liveReference != null) && liveReference.Value;
            // Acquire is allowed only when the sensor is not live, not tuning, SoftOnlineOff is
            // set, acquire is not disabled and access is Full.
            return (!live && !tuning && _connection.SoftOnlineOff && !disableAcquire && _connection.Access == SolmetorInSightSecurityAccess.Full);
        }

        /// <summary>
        /// Access to the disableAcquire to determine if it is appropriate to call
        /// Read or Acquire or if results are being updated somewhere else.
        /// </summary>
        public bool DisableAcquire { get { return disableAcquire; } }
        #endregion

        #region Handle read and acquire
        /// <summary>
        /// Passes -1 to the read. On the Setup tab this becomes the selected config. The tabs are
        /// disabled for the duration so the selection cannot change mid-read.
        /// </summary>
        private void control_Read(object sender, EventArgs e)
        {
            // We need to get the new region, charsize, etc.
            _control.Cursor = Cursors.WaitCursor;
            _control.MainTabs.Enabled = false;
            ReadConfigForThisIndex(-1);
            ProcessWindowEvents(_control);
            _control.MainTabs.Enabled = true;
            _control.Cursor = Cursors.Default;
        }

        /// <summary>
        /// This method reads an individual wafer system config and updates the GUI.
        /// </summary>
        /// <param name="idx">This would be the system configuration index number to read.</param>
        bool ReadConfigForThisIndex(int idx)
        {
            int index = idx;

            IndicateThatReadIsHappening();

            // detect special case for the currently selected tab page in the setup tab
            if (_control.MainTabs.SelectedIndex >= _control.MainTabs.TabCount || _control.MainTabs.SelectedIndex < 0)
            {
                return false;
            }
            TabPage tabPage = _control.MainTabs.TabPages[_control.MainTabs.SelectedIndex];
            if (_control.SetupTab.Equals(tabPage) && idx == -1)
            {
                index = SelectedConfigIndex;
            }

            if (_connection == null)
            {
                return false;
            }

            // The second argument is true only while acquire is not disabled.
            NativeModeReadConfigResponses responses = _connection.ReadConfig(index, !DisableAcquire);

            if (responses == null)
            {
                return false;
            }

            // Get the response of interest
            NativeModeReadConfigResponse response = GetResponse(responses, index);

            // With index -1 a missing response is not shown as an invalid read, and the method
            // still goes on to request a graphics update.
            if (response == null && index != -1)
            {
                // Invalid read indication for manual mode single read
                UpdateGuiFromInvalidRead();
                return false;
            }

            // Flags that the next results processing should redraw the read graphics.
            readGraphicsUpdateRequested = true;

            // When acquire is disabled, the results handler is run at once with null sender and
            // args to process the cached results.
            if (DisableAcquire)
            {
                // Force cached results to be processed, GUI to update,
                // and Graphics to display results.
                _connection_ResultsChanged(null, null);
            }

            return true;
        }

        private void control_Acquire(object sender, EventArgs e)
        {
            do_Acquire(SelectedConfigIndex);
        }

        /// <summary>
        /// The light-change worker runs as a background thread, so it does not keep the process
        /// alive at exit.
        /// </summary>
        public void Start_Do_Acquire_Thread()
        {
            KILL_LightChangeThread = false;
            Execute_QueuedLightChanges_Thread = new Thread(new ThreadStart(Execute_QueuedLightChange));
            Execute_QueuedLightChanges_Thread.IsBackground = true;
            Execute_QueuedLightChanges_Thread.Start();
        }

        /// <summary>
        /// Applies the current queued light power once at start, then blocks on the auto-reset
        /// event. Each signal causes exactly one more pass. KILL_LightChangeThread is checked only
        /// after a wake, so stopping the loop also requires the event to be signalled.
        /// </summary>
        private void Execute_QueuedLightChange()
        {
            while (!KILL_LightChangeThread)
            {
                // Acquisition follows only when setting the light power succeeds. The 50 ms sleep
                // comes before the worker waits again.
                if (_connection != null && _connection.SetConfigLightPower(executeQueuedLightChangeConfig, executeQueuedLightChangeValue))
                {
                    do_Acquire_NoClear(executeQueuedLightChangeConfig);
                    Thread.Sleep(50);
                }
                executeQueuedLightChangeAutoResetEvent.WaitOne();
            }
        }


        /// <summary>
        /// Only stores the values, so a later call overwrites an earlier one that has not been
        /// applied yet, and only the latest change runs. The worker picks it up on its next pass
        /// once executeQueuedLightChangeAutoResetEvent is set.
        /// </summary>
        private void QueueUpLightChange(int config, float lightValue)
        {
            executeQueuedLightChangeConfig = config;
            executeQueuedLightChangeValue = lightValue;
        }

        /// <summary>
        /// Acquires without touching the mark graphics, so repeated light-change acquires keep the
        /// existing marks. Returns false with no connection, otherwise the result of AcquireConfig.
        /// </summary>
        private bool do_Acquire_NoClear(int config)
        {
            if (_connection == null)
            {
                return false;
            }

            bool ret = false;
            
            ret = _connection.AcquireConfig(config);
            
            return ret;
        }

        private bool do_Acquire(int config)
        {
            // A user-triggered acquire clears old marks first, unlike the light-change path.
            ClearMarkGraphics();
            return do_Acquire_NoClear(config);
        }

        #endregion
    }
}
