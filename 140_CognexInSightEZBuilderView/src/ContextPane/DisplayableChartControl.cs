using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// User control used to draw a simple histogram or edge profile chart, with markers for the values
    /// of the result cells in CellLocations. Implements ISolmetorDisplayContext so that the chart can paint itself.
    /// </summary>
    public class DisplayableChartControl : UserControl, ISolmetorDisplayContext
    {
        /// <summary>Var for holding the Easy Builder system object</summary>
        private EasyBuilderSystem mEasyBuilderSystem;

        private List<SolmetorCellLocation> mCellLocations = new List<SolmetorCellLocation>();

        /// <summary>Var for holding the created SolmetorDisplayableChart</summary>
        private SolmetorDisplayableChart mDisplayableChart = null;

        /// <summary>Cell location of the graphic to create</summary>
        private SolmetorCellLocation mGraphicCellLocation = SolmetorCellLocation.Invalid;

        /// <summary> Display back buffer image.</summary>
        private Bitmap mBackBuffer;

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>constructor - Do not use - Caller of this control uses "new" to create control</summary>
        internal DisplayableChartControl()
        {
            
            //Required for windows forms designers
            this.InitializeComponent();
        }

        /// <summary>Property for holding the easy builder system object</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal EasyBuilderSystem EasyBuilderSystem
        {
            get
            {
                return this.mEasyBuilderSystem;
            }
            set
            {
                // Unhooks from the old system before replacing it, so a stale system cannot keep
                // this control alive or drive repaints after the switch.
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged -= this.mEasyBuilderSystem_ResultsChanged;
                }

                this.mEasyBuilderSystem = value;

                // Setting null leaves the control unsubscribed; Dispose relies on this to release
                // the handler.
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged += this.mEasyBuilderSystem_ResultsChanged;
                }
            }
        }

        /// <summary>
        /// Rebuilds the chart from the newest results, but only when results and their graphics
        /// exist and live acquisition is off, so the chart does not redraw on every live frame.
        /// </summary>
        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (this.mEasyBuilderSystem == null ||
                this.mEasyBuilderSystem.InSight.Results == null ||
                this.mEasyBuilderSystem.InSight.Results.Graphics == null || 
                this.mEasyBuilderSystem.InSightLiveAcquisition)
            {
                return;
            }

            // Takes the first histogram or edge profile graphic whose cell matches
            // GraphicCellLocation; later matches are ignored. If none matches, the previous chart
            // stays on screen.
            foreach (SolmetorGraphic graph in this.mEasyBuilderSystem.InSight.Results.Graphics)
            {
                // Equals is called on the graphic's location, so a null GraphicCellLocation simply
                // matches nothing.
                if ((graph is SolmetorGraphicHistogram || graph is SolmetorGraphicEdgeProfile) && graph.CellLocation.Equals(GraphicCellLocation))
                {
                    // Assigning through the property rather than the field is what triggers
                    // Invalidate and the repaint.
                    this.DisplayableChart = new SolmetorDisplayableChart(new SolmetorGraphic[] { graph }) { HighlightCell = new SolmetorCellLocation(0, 0), Opacity = 0};
                    break;
                }
            }
        }

        /// <summary>Property for holding the SolmetorDisplayableChart we create</summary>
        internal SolmetorDisplayableChart DisplayableChart
        {
            get
            {
                return this.mDisplayableChart;
            }
            set
            {
                this.mDisplayableChart = value;

                // Force redraw
                this.Invalidate();
            }
        }

        /// <summary>Property for holding our graphic's cell location</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorCellLocation GraphicCellLocation
        {
            get
            {
                return this.mGraphicCellLocation;
            }
            set
            {
                this.mGraphicCellLocation = value;
            }
        }

        /// <summary>
        /// Cells whose float values are drawn as diamond markers on the chart. The setter swaps the
        /// list without repainting; call Invalidate to show the change.
        /// </summary>
        public List<SolmetorCellLocation> CellLocations
        {
            get { return mCellLocations; }
            set { mCellLocations = value; }
        }

        /// <summary>Overridden OnPaint method that repaints the control when requested</summary>
        /// <param name="e">Paint event args to use when repainting the control</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Only paint something if we have a valid SolmetorDisplayableChart
            if (this.mDisplayableChart != null)
            {
                // Initialize the displayable chart - This is required to initialize variables.   
                this.mDisplayableChart.Initialize();

                // This displayable chart will only have one series.  And we need to remove
                // the markers that we added in the last paint since otherwise they will still
                // be there on the next paint.

                List<SolmetorDisplayableChart.Series> series = this.mDisplayableChart.ChartSeries;
                // Markers are refreshed only for a single-series chart; with no cells to mark the
                // diamonds from an earlier paint are simply removed.
                if (series != null && series.Count == 1)
                {
                    SolmetorDisplayableChart.Marker[] markers = series[0].GetMarkers();

                    // Walks backwards over a snapshot from GetMarkers and removes only diamonds,
                    // the type this control adds, so markers of any other type are kept.
                    for (int i = markers.Length - 1; i >= 0; i--)
                    {
                        SolmetorDisplayableChart.Marker m = markers[i];
                        if (m.Type == SolmetorDisplayableChart.MarkerType.Diamond)
                        {
                            series[0].RemoveMarker(m);
                        }
                    }

                    // Markers are added only when the InSight object has results.
                    if (this.mEasyBuilderSystem != null && this.mEasyBuilderSystem.InSight != null && this.mEasyBuilderSystem.InSight.Results != null)
                    {
                        // Add markers for each of the results
                        SolmetorCellCollection resultCells = this.mEasyBuilderSystem.InSight.Results.Cells;
                        foreach (var loc in mCellLocations)
                        {
                            // Locations that are missing or hold a non-float cell are skipped
                            // without error.
                            SolmetorCellFloat cell = resultCells[loc] as SolmetorCellFloat;
                            if (cell != null)
                            {
                                // The cast truncates toward zero, so 12.9 marks position 12 and
                                // -0.7 marks 0; the same integer is used as the label.
                                int index = (int)cell.Value;
                                series[0].AddMarker(index, index.ToString(), Color.Blue, Color.Blue, SolmetorDisplayableChart.MarkerType.Diamond);
                            }
                        }
                    }
                }

                // Create back buffer if necessary
                if (this.mBackBuffer == null)
                {
                    // The buffer is sized once from the client area and thrown away on resize, so
                    // it always matches the current size.
                    this.mBackBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                }

                // Set the location of our displayable chart - The mDisplayableChart has .Height 
                // and .Width members which you can use to get the realtime size.
                Rectangle rect = new Rectangle(0, 0, this.Bounds.Width, this.Bounds.Height);
                this.mDisplayableChart.Bounds = rect;              

                // Fill the background and paint the chart into the back buffer
                using (Graphics graph = Graphics.FromImage(this.mBackBuffer))
                {
                    // Clears the buffer to white first because the background paint is suppressed
                    // and the chart is drawn over whatever the previous frame left.
                    graph.FillRectangle(Brushes.White, rect);

                    ISolmetorImageBuffer clientGraphicsBuffer = SolmetorImageBuffer.FromGraphics(graph);

                    // Passing this as the display context means the chart may call only the
                    // members implemented below; any other ISolmetorDisplayContext member throws.
                    this.mDisplayableChart.Paint(clientGraphicsBuffer, this);
                }

                // Copies the finished frame in one step so the chart never appears half drawn.
                e.Graphics.DrawImageUnscaled(this.mBackBuffer, 0, 0);
            }
        }

        /// <summary>Overridden OnPaintBackground method to prevent repainting the background - kills flicker</summary>
        /// <param name="e">Paint event args</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Do not repaint background - We are doing double buffered drawing on a bitmap
        }

        /// <summary>Overridden OnSizeChanged method to dispose back buffer on size change of control</summary>
        /// <param name="e">Event arguments</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Drops the buffer on every size change; OnPaint creates a new one at the new size.
            if (this.mBackBuffer != null)
            {
                this.mBackBuffer.Dispose();
                this.mBackBuffer = null;
            }

            base.OnSizeChanged(e);
        }

        #region ISolmetorDisplayContext Members

        /// <summary>Gets the bounds of the display area as a rectangle.</summary>         
        /// <value>Rectangle of the display area.</value>  
        Rectangle ISolmetorDisplayContext.DisplayBounds
        {
            // Reports the full control bounds, including the border, matching the rectangle given
            // to the chart in OnPaint.
            get { return this.Bounds; }
        }

        /// <summary>Converts a point in the display coordinate system into
        /// the screen coordinate system.</summary>
        /// <param name="pt">Point in display coordinatges to convert.</param>
        /// <returns>Point in screen coordinates.</returns>
        Point ISolmetorDisplayContext.PointToScreen(Point pt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Converts a point in the display client space to image space.</summary>
        /// <param name="pt">Point in display client space.</param>
        /// <returns>Point in image space.</returns>
        SolmetorImageLocation ISolmetorDisplayContext.ClientToSensor(PointF pt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Converts a point in the image space to the display 
        /// client space.</summary>
        /// <param name="pt">Sensor location to convert.</param>
        /// <returns>Point in the display client space.</returns>
        PointF ISolmetorDisplayContext.SensorToClient(SolmetorImageLocation pt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Converts a rectangle in the image space to the display 
        /// client space.</summary>
        /// <param name="rect">Rectangle in the image space in image coordinates.</param> 
        /// <returns>Rectangle in the display client space.</returns>
        RectangleF ISolmetorDisplayContext.SensorToClient(RectangleF rect)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Gets a value indicating the orientation of the currently 
        /// displayed image to the client space.</summary>
        SolmetorImageOrientation ISolmetorDisplayContext.ImageOrientation
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Converts the client space vector into image space.</summary>
        /// <param name="pt">Client space vector.</param>
        /// <returns>Vector in image space.</returns>
        /// <remarks>Converts a vector between client and image coord sys.
        /// In general, this method should be used when converting a measurement
        /// which does not have an absolute location.</remarks>
        PointF ISolmetorDisplayContext.TransformClientVector(PointF pt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Converts the client space world angle in image space.</summary>
        /// <param name="angle">Client world angle measurement.</param>
        /// <returns>Sensor world angle measurement.</returns>
        double ISolmetorDisplayContext.TransformClientDirection(double angle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Converts the client arc angle in image space.</summary>
        /// <param name="angle">Client arc angle measurement.</param>
        /// <returns>Sensor arc angle measurement.</returns>
        double ISolmetorDisplayContext.TransformClientSweep(double angle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Gets the current row locations of the current spreadsheet.</summary>
        int[] ISolmetorDisplayContext.RowLocations
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current column locations of the current 
        /// spreadsheet.</summary>
        int[] ISolmetorDisplayContext.ColumnLocations
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current row heights of the cells, unscaled.</summary>
        int[] ISolmetorDisplayContext.UnscaledRowHeights
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current column widths of the cells, unscaled.</summary>
        int[] ISolmetorDisplayContext.UnscaledColumnWidths
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current image layer buffer.</summary>
        ISolmetorImageBuffer ISolmetorDisplayContext.ImageBuffer
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current graphic layer buffer.</summary>
        ISolmetorImageBuffer ISolmetorDisplayContext.GridBuffer
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current color image, if the current image is a color image.</summary>
        SolmetorImage ISolmetorDisplayContext.Image
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Gets the current cursor.
        /// </summary>
        /// <remarks>Sets the current window cursor.</remarks>
        Cursor ISolmetorDisplayContext.Cursor
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>Gets the current image scale factor.</summary>
        double ISolmetorDisplayContext.ImageScale
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current grid scale factor.</summary>
        double ISolmetorDisplayContext.GridScale
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the cell rectangle as determined by display properties.</summary>
        Rectangle ISolmetorDisplayContext.CellsRectangle
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the transformation between sensor and display space.</summary>
        Matrix ISolmetorDisplayContext.Transform
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Converts a point in the sensor's grid space to client coordinates</summary>
        /// <param name="pt">Point in sensor's grid space.</param>
        /// <returns>Converted point in client coordinates.</returns> 
        Point ISolmetorDisplayContext.GridToClient(Point pt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Converts a rectangle in the sensor's grid space to client coordinates</summary>
        /// <param name="rect">Rectangle in sensor's grid space.</param>
        /// <returns>Converted rectangle in client coordinates.</returns> 
        Rectangle ISolmetorDisplayContext.GridToClient(Rectangle rect)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Gets a value indicating whether the display currently has input focus.</summary>
        bool ISolmetorDisplayContext.Focused
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the current display usage state.</summary>        
        SolmetorDisplayState ISolmetorDisplayContext.State
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the SolmetorInSight object this display is associated with.</summary>    
        SolmetorInSight ISolmetorDisplayContext.InSight
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Indicates whether the current image is monochrome.</summary>
        bool ISolmetorDisplayContext.Monochrome
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the value indicating how the image is being cropped and scaled for display</summary>
        Cognex.InSight.Controls.Display.Internal.SolmetorInSightDisplayCropScaleMode ISolmetorDisplayContext.ActualCropScaleMode
        {
            // One of only two context members that return a value, along with DisplayBounds; the
            // chart painting relies on these not throwing.
            get { return Cognex.InSight.Controls.Display.Internal.SolmetorInSightDisplayCropScaleMode.CropOnly; }
        }

        /// <summary>Retrieves a color value depending on the current display state.</summary>
        /// <param name="color">Symbolic color.</param>
        /// <param name="location">Location of caller.</param>        
        /// <param name="tag">Instance specific bits or zero.</param>
        /// <returns>Color value for client space Color.</returns>
        /// <remarks>If location and tag are not given then the client can't
        /// affect the color value based on instance.</remarks>
        Color ISolmetorDisplayContext.GetColor(SolmetorDisplayColor color, SolmetorCellLocation location, SolmetorCellTag tag)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Retrieves the drawing color for a cell.</summary>
        /// <param name="location">Location of cell.</param>
        /// <param name="color">Original drawing color.</param>
        /// <returns>Color to draw with.</returns>
        Color ISolmetorDisplayContext.GetDrawColor(SolmetorCellLocation location, Color color)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Gets the selected tool color.</summary>      
        Color ISolmetorDisplayContext.SelectedColor
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the unselected tool color.</summary>    
        Color ISolmetorDisplayContext.UnselectedColor
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>Gets the graphic system font to use for graphic drawing in a cell.</summary>
        /// <param name="location">Cell location to get font for.</param>
        /// <returns>Drawing font for the cell.</returns>
        SolmetorFont ISolmetorDisplayContext.GetGraphicCellFont(SolmetorCellLocation location)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Gets the currently selected graphic line width for the given cell.</summary>
        /// <param name="location">Cell of graphic.</param>
        /// <returns>Line width to draw with.</returns>
        int ISolmetorDisplayContext.GetLineWidth(SolmetorCellLocation location)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Retrieves the current selection graphical indicator depending on
        /// selection or highlight status.</summary>
        /// <param name="selected">True if graphic is selected.</param>
        /// <param name="enabled">True is graphic is currently enabled.</param>
        /// <returns>Graphic that is either on or off.</returns>
        Bitmap ISolmetorDisplayContext.GetToolBitmap(bool selected, bool enabled)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Invalidates the display.</summary>
        void ISolmetorDisplayContext.Invalidate()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Notifies the display that the grid space has been modified by
        /// tools and graphics that do not have 1-to-1 mapping of a cell location
        /// to grid region.</summary>
        void ISolmetorDisplayContext.InvalidateGridBufferContents()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Host requests edit number control be displayed in a cell.</summary>
        /// <param name="location">Cell to edit.</param>
        /// <param name="onChanged">Delegate to notify about intermediate changes</param>
        /// <param name="onCompleted">Delegate to notify when edit is complete.</param>
        void ISolmetorDisplayContext.EditCellValue(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Host requests edit graphic be interactive with user- 
        /// SolmetorDisplayController will send to appropriate SolmetorDisplayable object.</summary>
        /// <param name="location">Graphic location.</param>
        /// <param name="onChanged">Delegate to notify about intermediate changes</param>
        /// <param name="onCompleted">Delegate to notify when edit is complete.</param>
        void ISolmetorDisplayContext.EditCellGraphic(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Host wishes to end current edit</summary>
        void ISolmetorDisplayContext.EndEditCellValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Host wishes to display a popup attached to a location in the display, ex. for column selection.</summary>
        /// <param name="location">Cell location for the poup.</param>
        /// <param name="popupForm">The form to display as the popup.</param>
        void ISolmetorDisplayContext.ShowPopup(SolmetorCellLocation location, Form popupForm)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Host wishes to hide a popup attached to a location in the display, ex. for column selection.</summary>
        /// <param name="location">Cell location for the poup.</param>
        /// <param name="popupForm">The form to display as the popup.</param>
        void ISolmetorDisplayContext.HidePopup(SolmetorCellLocation location, Form popupForm)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Adds the specified control to the display at the given cell location.
        /// </summary>
        /// <param name="cellLocation">The cell location to attach the control to.</param>
        /// <param name="control">The control to add to the display.</param>
        void ISolmetorDisplayContext.AddControl(SolmetorCellLocation cellLocation, Control control)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Removes the specified control from the display at the given cell location.
        /// </summary>
        /// <param name="cellLocation">The cell location the control is attached to.</param>
        /// <param name="control">The control to remove from the display.</param>
        void ISolmetorDisplayContext.RemoveControl(SolmetorCellLocation cellLocation, Control control)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Redirect to web page in host.</summary>
        /// <param name="hostName">Host string to use in redirection.</param>
        /// <param name="destination">URL destination</param>
        /// <param name="cursorPosition">Position of mouse.</param>
        void ISolmetorDisplayContext.Link(string hostName, string destination, string cursorPosition)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Under the rare case that the display is loaded within an modal dialog host.</summary>
        void ISolmetorDisplayContext.BeginWaitingForDialog()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Gets a string that represents the opc tag for the specified 
        /// cell location in this display. If null is returned, a default string 
        /// representation will be used by the caller.</summary>
        /// <param name="cell">Cell in the display.</param>
        /// <returns>String of format 'API_TAG=TAG_STR'</returns>
        string ISolmetorDisplayContext.GetOpcTag(SolmetorCell cell)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Indicates how text should appear in this display. Readers 
        /// will display text in fixed width fonts whereas spreadsheets will 
        /// display some text in fixed width fonts, but most text in fixed width proportional fonts.</summary>
        Cognex.InSight.Internal.SolmetorCellFormat.TextScaleModeType ISolmetorDisplayContext.GetTextScalingMode(SolmetorCellLocation cellLocation)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Returns the current state of the keyboard.</summary>
        SolmetorKeyboardState ISolmetorDisplayContext.KeyboardState
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        /// <summary> Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing EasyBuilderSystem through its setter removes the ResultsChanged handler, so
            // a long-lived system does not keep a disposed control alive.
            if (disposing)
            {
                this.EasyBuilderSystem = null;

                if (this.mBackBuffer != null)
                {
                    this.mBackBuffer.Dispose();
                    this.mBackBuffer = null;
                }

                if (components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - Do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayableChartControl));
            this.SuspendLayout();
            // 
            // DisplayableChartControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "DisplayableChartControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
