/*
 * Shows a connected system as a panel. The name is on top; for a single system, three equal rows
 * follow with the active job name, the system state and the latest tool result status, while a
 * system group gets a touch prompt instead. The control hooks the system's state and service
 * events, and through GetServices it hooks the job and tool result services it looks up from the
 * system. Those events reach SomethingChanged, which compares live values with the ones OnPaint
 * last drew and repaints only on a difference. OnPaint builds a framed background image once per
 * size and draws the text rows over it.
 */
using System;
using System.IO;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenSystemStatusDisplay : TelvarenControl
    {
        public TelvarenSystemStatusDisplay()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the property to null unhooks every handler from the system and its
                // services before the background image is released.
                ConnectedSystem = null;

                if (_bg_image != null)
                {
                    _bg_image.Dispose();
                    _bg_image = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Private Fields

        private ITelvarenSystem _connectedSystem;

        private ITelvarenChangeJobService _changeJobService;

        private ITelvarenToolResultService _toolResultService;

        private TelvarenStatusLevelStyle _statusStyle;

        /// <summary>
        /// Background image cached between paints. It is dropped on a resize to a new size and
        /// rebuilt by the next paint.
        /// </summary>
        private ITelvarenImage _bg_image;

        /// <summary>
        /// _systemName, _state, _jobName and _status hold what OnPaint last drew, and
        /// SomethingChanged compares live values against them.
        /// </summary>
        private string _systemName = string.Empty;

        private TelvarenSystemState _state;

        private string _jobName = string.Empty;

        private TelvarenStatusLevel _status;

        #endregion

        #region Properties

        public ITelvarenSystem ConnectedSystem
        {
            get
            {
                return _connectedSystem;
            }
            // Handlers come off the old system before the new one is stored, so assigning the same
            // system again does not subscribe twice. The services are looked up again either way.
            set
            {
                // Remove event handler from old system.
                if (_connectedSystem != null)
                {
                    _connectedSystem.SystemStateChanged -= SomethingChanged;
                    _connectedSystem.ServicesChanged -= ConnectedSystem_ServicesChanged;
                }

                // Add handler to new system.
                _connectedSystem = value;
                if (_connectedSystem != null)
                {
                    _connectedSystem.SystemStateChanged += SomethingChanged;
                    _connectedSystem.ServicesChanged += ConnectedSystem_ServicesChanged;
                }

                GetServices();
            }
        }

        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get { return _statusStyle; }
            set
            {
                // No repaint is requested, so a new style shows only at the next paint.
                _statusStyle = value;
            }
        }

        #endregion

        #region Connected system event handling

        private void ConnectedSystem_ServicesChanged(object sender, EventArgs e)
        {
            GetServices();
        }

        private void GetServices()
        {
            // Old service handlers are removed first, so repeated calls never stack subscriptions.
            // With no system, both services stay null.
            if (_changeJobService != null)
            {
                _changeJobService.ActiveJobNameChanged -= SomethingChanged;
                _changeJobService = null;
            }

            if (_toolResultService != null)
            {
                _toolResultService.ResultChanged -= SomethingChanged;
                _toolResultService = null;
            }

            if (_connectedSystem != null)
            {
                // Either service may be missing from the system, and then its row is left blank.
                _changeJobService = (ITelvarenChangeJobService)_connectedSystem.GetService(typeof(ITelvarenChangeJobService));
                if (_changeJobService != null)
                {
                    _changeJobService.ActiveJobNameChanged += SomethingChanged;
                }

                _toolResultService = (ITelvarenToolResultService)_connectedSystem.GetService(typeof(ITelvarenToolResultService));
                if (_toolResultService != null)
                {
                    _toolResultService.ResultChanged += SomethingChanged;
                }
            }

            // A repaint is always requested because the set of services may have changed what the
            // job and result rows show.
            Invalidate();
        }

        private void SomethingChanged(object sender, EventArgs e)
        {
            try
            {
                // Values are checked in this order: result status, system state, job name, system
                // name. The first that differs from what was last drawn requests the single
                // repaint. The fallbacks Off, Paused, an empty job and the not-connected name
                // match what OnPaint stores when nothing is connected, so a disconnected control
                // does not repaint on every event.
                var toolResult = _toolResultService != null ? _toolResultService.Result : null;
                var status = toolResult != null ? toolResult.StatusLevel : TelvarenStatusLevel.Off;

                if (status != _status)
                {
                    Invalidate();
                }
                else
                {
                    TelvarenSystemState systemState = _connectedSystem != null ? _connectedSystem.SystemState : TelvarenSystemState.Paused;

                    if (systemState != _state)
                    {
                        Invalidate();
                    }
                    else
                    {
                        if (GetJobName() != _jobName)
                        {
                            Invalidate();
                        }
                        else
                        {
                            string systemName = _connectedSystem != null ? _connectedSystem.DisplayName : Strings.NOTCONNECTED;

                            if (systemName != _systemName)
                            {
                                Invalidate();
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // An exception is logged as critical and is not passed back to the system or
                // service that raised the event.
                TelvarenApplication.LogCriticalException("SomethingChanged", x);
            }
        }

        private string GetJobName()
        {
            // An active job of C:\Jobs\Line1.job with extension .job gives Line1. The match is
            // ordinal, so .JOB is left in place. No service or no active job gives an empty
            // string.
            string jobName = string.Empty;

            if (_changeJobService != null && _changeJobService.ActiveJobName != null)
            {
                jobName = Path.GetFileName(_changeJobService.ActiveJobName);

                if (_changeJobService.JobFileExtension != null)
                {
                    // The extension is removed only when it appears at the end of the name.
                    if (jobName.EndsWith(_changeJobService.JobFileExtension, StringComparison.Ordinal))
                        jobName = jobName.Substring(0, jobName.Length - _changeJobService.JobFileExtension.Length);
                }
            }

            return jobName;
        }
        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Release bg image. Will be recreated at next paint.
            if (_bg_image != null)
            {
                // Only a change of size drops the image; a resize that keeps the same client
                // rectangle keeps it.
                if (_bg_image.Bounds != TelvarenClientRect)
                {
                    _bg_image.Dispose();
                    _bg_image = null;
                }
            }
        }

        protected override void OnPaint(ITelvarenSurface surface)
        {
            // This control tries to maintain dockability by using a composite background image.
            // If the background image is not preserved, use a simple paint.

            TelvarenRectangleF clientRect = TelvarenClientRect;

            // Row heights come from the text height of the current font: a text height of 14 with
            // a margin of 2 gives a cellHeight of 22. The corner radius is the border size less 3,
            // never below 0.
            float fontHeight = surface.MeasureString("Typical", TelvarenTextFont).Y;
            float cellHeight = fontHeight + 4 * Border.Margin;

            ITelvarenBrush borderBrushSelect = TelvarenBrushes.LightGray;

            int radius = Math.Max(0, Border.Size - 3);

            try
            {
                //
                // Create bg as a 2D image
                // 

                if (_bg_image == null)
                {
                    // The framed background is built only when no cached image exists, so later
                    // paints at the same size reuse it.
                    _bg_image = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(new TelvarenVector2(Size.Width, Size.Height), TelvarenPixelFormat.Format32bppARgb);

                    using (ITelvarenSurface offsetSurface = TelvarenDrawing.CreateSurface(_bg_image))
                    {
                        PaintControlBackground((TelvarenRectangleF)_bg_image.BufferBounds, new TelvarenVector2F(0, 0), offsetSurface);

                        //
                        // Perform offsetSurface blits
                        //

                        DrawIndent(offsetSurface, clientRect);

                        //// This offset is here so the shadow is not drawn right on the outer bevel seam.
                        clientRect.Shrink(Border.IndentSize);

                        // Device outline
                        using (ITelvarenBrush deviceOutlineBrush = TelvarenBrush.Get(new TelvarenColor(222, 204, 106)))
                        {
                            DrawControlBody(offsetSurface, clientRect, deviceOutlineBrush, Border.Inset, false, true, false);

                            clientRect.Shrink(1);
                            // The inner bevel is drawn with a border one smaller and the opposite
                            // inset, and the size is put back right after.
                            --Border.Size;

                            DrawControlBody(offsetSurface, clientRect, deviceOutlineBrush, !Border.Inset, false, false, false);

                            ++Border.Size;
                            clientRect.Shrink(2);
                        }
                        offsetSurface.FillRoundRectangle(TelvarenBackBrush, clientRect, new TelvarenVector2F(radius, radius));

                        clientRect.Shrink(Border.Margin);
                        // The cell starts one cellHeight below the top, leaving room for the name
                        // row above it.
                        clientRect.Y += cellHeight;
                        clientRect.SizeY -= cellHeight;

                        using (ITelvarenBrush cellOutlineBrush = TelvarenBrush.Get(new TelvarenColor(254, 238, 217)))
                        {
                            // Cell
                            DrawControlBody(offsetSurface, clientRect, cellOutlineBrush, Border.Inset, false, true, false);
                        }

                        clientRect.Shrink(3);
                        // The cell outline again uses a border 3 smaller, which is restored once
                        // it is drawn.
                        Border.Size -= 3;

                        // Cell outline
                        DrawControlBody(offsetSurface, clientRect, borderBrushSelect, !Border.Inset, true, false, false);

                        Border.Size += 3;
                    }
                }
            }
            catch
            {
                // Any failure while building drops the image, and the panel is then painted with
                // text only and no background.
                _bg_image = null;
            }

            // Go ahead and set screenRect to the entire client rectangle
            clientRect = TelvarenClientRect;

            // Draw offsetSurface to screen:
            if (_bg_image != null)
            {
                // The whole cached buffer is scaled onto the client rectangle, which had to be
                // reset because the building steps shrank it.
                surface.DrawImage(_bg_image, clientRect, (TelvarenRectangleF)_bg_image.BufferBounds);
            }

            clientRect.Shrink(Border.IndentSize + 3);

            // The name row spans the inner width and is one text height plus two margins tall.
            TelvarenRectangleF rowRect = new TelvarenRectangleF(clientRect.X, clientRect.Y, clientRect.SizeX, fontHeight + 2 * Border.Margin);

            if (_connectedSystem == null)
            {
                _systemName = Strings.NOTCONNECTED;

                DrawControlText(surface, _systemName, rowRect, TextDecoration.DropShadow, TelvarenBrushes.DarkRed, TelvarenBackBrush);
            }
            else
            {
                _systemName = _connectedSystem.DisplayName;
                DrawControlText(surface, _systemName, rowRect, TextDecoration.DropShadow, TelvarenForeBrush, TelvarenBackBrush);
            }

            // The cached values are reset before drawing, so a row that is not drawn is remembered
            // with the same default that SomethingChanged uses for it.
            _status = TelvarenStatusLevel.Off;
            _state = TelvarenSystemState.Paused;
            _jobName = string.Empty;

            clientRect.Shrink(Border.Margin + 5);
            clientRect.Y += cellHeight;
            clientRect.SizeY -= cellHeight;

            clientRect.X += 2;
            clientRect.SizeX -= 4;

            // Without a system, only the name row is drawn.
            if (_connectedSystem == null)
            {
                return;
            }

            // The type test is exact, so only that group class, and not a class derived from it,
            // gets the touch prompt instead of the three rows.
            if (_connectedSystem.GetType() == typeof(Cognex.Telvaren.ComponentModel.Implementation.SystemGroup.TelvarenSystemGroup))
            {
                DrawControlText(surface, Strings.TouchImage, clientRect, false, TelvarenBrushes.Black, borderBrushSelect);
            }
            else
            {
                // The remaining height is split into three rows, rounded down: a height of 70
                // gives rows 23 high for the job name, the state and the result.
                clientRect.SizeY = (float)Math.Floor(clientRect.SizeY / 3);

                // Job name.
                if (_changeJobService != null)
                {
                    _jobName = GetJobName();
                    DrawControlText(surface, _jobName, clientRect, false, TelvarenBackBrush, borderBrushSelect);
                }

                clientRect.Y += clientRect.SizeY;

                // System state.
                _state = _connectedSystem.SystemState;
                string systemState = TelvarenDrawing.GetStateText(_state);

                ITelvarenBrush brush = null;
                ITelvarenImage image = TelvarenDrawing.GetStateImage(_state, (int)clientRect.SizeY);

                // The flag tests come first and in this order, so a state with the Running bit is
                // blue whatever other bits are set. Error, Faulted and Ready match only as exact
                // values, and any other state is black.
                if ((_state & TelvarenSystemState.Running) != 0)
                    brush = TelvarenBrushes.Blue;
                else if ((_state & TelvarenSystemState.Offline) != 0)
                    brush = TelvarenBrushes.Yellow;
                else if ((_state & TelvarenSystemState.StandBy) != 0)
                    brush = TelvarenBrushes.Blue;
                else if (_state == TelvarenSystemState.Error)
                    brush = TelvarenBrushes.DarkRed;
                else if (_state == TelvarenSystemState.Faulted)
                    brush = TelvarenBrushes.Red;
                else if (_state == TelvarenSystemState.Ready)
                    brush = TelvarenBrushes.DarkGreen;
                else
                    brush = TelvarenBrushes.Black;

                if (systemState != null)
                {
                    TelvarenColor progressFillBrushColor = TelvarenColors.LightGray;
                    // The row fill is light gray merged with the state's text color. The text and
                    // the image are drawn 2 pixels in from each side, and then the rectangle is
                    // widened back.
                    using (ITelvarenBrush progressFillBrush = TelvarenBrush.Get(progressFillBrushColor.Merge(brush.Color, 5)))
                    {
                        TelvarenDrawing.Draw3DRoundRectangle(surface, clientRect, 2, 3, progressFillBrush.Color, false, true, false, false);

                        clientRect.X += 2;
                        clientRect.SizeX -= 4;
                        DrawControlText(surface, systemState, clientRect, true, brush, progressFillBrush);
                        TelvarenDrawing.DrawImage(surface, image, clientRect, ImageAlign, Border.Margin);
                        clientRect.X -= 2;
                        clientRect.SizeX += 4;
                    }
                }

                clientRect.Y += clientRect.SizeY;

                // System result status
                if (_toolResultService != null)
                {
                    // The result row is drawn only when both a service and a result exist;
                    // otherwise _status stays Off.
                    ITelvarenToolResult toolResult = _toolResultService.Result;

                    if (toolResult != null)
                    {
                        _status = toolResult.StatusLevel;
                        string statusText = TelvarenDrawing.GetStatusText(StatusLevelStyle, _status);
                        ITelvarenImage statusImage = TelvarenDrawing.GetStatusImage(StatusLevelStyle, _status, (int)clientRect.SizeY);
                        ITelvarenBrush statusBrush = null;

                        switch (_status)
                        {
                            case TelvarenStatusLevel.Ready:
                                statusBrush = TelvarenBrushes.DarkGreen;
                                break;
                            case TelvarenStatusLevel.Partial:
                                statusBrush = TelvarenBrushes.Yellow;
                                break;
                            case TelvarenStatusLevel.Fail:
                                statusBrush = TelvarenBrushes.Red;
                                break;
                            case TelvarenStatusLevel.Off:
                                statusBrush = TelvarenBrushes.DarkGray;
                                break;
                        }

                        // A null or empty status text leaves the result row blank.
                        if ((statusText != null) && (0 < statusText.Length))
                        {
                            TelvarenColor progressFillBrushColor = TelvarenColors.LightGray;
                            using (ITelvarenBrush progressFillBrush = TelvarenBrush.Get(progressFillBrushColor.Merge(statusBrush.Color, 5)))
                            {
                                TelvarenDrawing.Draw3DRoundRectangle(surface, clientRect, 2, 3, progressFillBrush.Color, false, true, false, false);

                                clientRect.X += 2;
                                clientRect.SizeX -= 4;
                                DrawControlText(surface, statusText, clientRect, true, statusBrush, progressFillBrush);
                                TelvarenDrawing.DrawImage(surface, statusImage, clientRect, ImageAlign, Border.Margin);
                                clientRect.X -= 2;
                                clientRect.SizeX += 4;
                            }
                        }
                    }
                }
            }
        }

        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The automation provider is created from the named provider type on first use and
                // reused afterwards.
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenSystemStatusDisplayProvider"));
            }
        }
    }
}
