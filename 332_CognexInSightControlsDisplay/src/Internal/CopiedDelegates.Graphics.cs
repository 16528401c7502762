#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
    // The display graphics' interfaces and the enums they name, moved here from CopiedDelegates.cs
    // so that the graphics build without the display engine's types that file also names.

    /// <summary>
    /// Numbering starts at 1, so default(SolmetorHitTestClassification), value 0, is no named member. An
    /// unset field reads as 0, not Point.
    /// </summary>
    public enum SolmetorHitTestClassification
    {
        Point = 1,
        Edge = 2,
        Interior = 3,
        OpenSpace = 4,
    }

    /// <summary>
    /// Values follow position; Foreground is 0 and the default.
    /// </summary>
    public enum SolmetorDisplayColor
    {
        Foreground,
        ForegroundDisabled,
        Background,
        Hot,
        ControlLtHighlight,
        ControlHighlight,
        ControlShadow,
        ControlDkShadow,
        CommentFlag,
        SelectionBlend
    }

    /// <summary>
    /// Three coordinate spaces meet here: screen, client (display) and sensor. PointToScreen
    /// crosses the first two, and the Sensor/Client methods cross the last two.
    /// </summary>
    public interface ISolmetorDisplayContext
    {
        /// <summary>
        /// Gets the location and size of the display control in screen coordinates.
        /// </summary>
        Rectangle DisplayBounds { get; }

        /// <summary>
        /// Translates a specified point from client coordinates to screen coordinates.
        /// </summary>
        /// <param name="pt">The client point.</param>
        Point PointToScreen(Point pt);

        /// <summary>
        /// Translates the specified display coordinates to the sensor coordinates.
        /// </summary>
        /// <param name="pt">The display (client) coordinates</param>
        /// <returns>The sensor coordinates.</returns>
        SolmetorImageLocation ClientToSensor(PointF pt);

        /// <summary>
        /// Translates the specified sensor coordinates to the display coordinates.
        /// </summary>
        /// <param name="pt">The sensor coordinates.</param>
        /// <returns>The display (client) coordinates.</returns>
        PointF SensorToClient(SolmetorImageLocation pt);

        /// <summary>
        /// Translates the specified sensor coordinates to display coordinates.
        /// </summary>
        /// <param name="rect">The sensor rectangle.</param>
        /// <returns>The display (client) rectangle.</returns>
        RectangleF SensorToClient(RectangleF rect);

        SolmetorImageOrientation ImageOrientation { get; }

        /// <summary>
        /// Transforms a vector from the sensor space to the client space.
        /// </summary>
        /// <param name="pt">The vector to transform.</param>
        /// <returns>A new vector in the client space.</returns>
        PointF TransformClientVector(PointF pt);

        /// <summary>
        /// Transforms an angle from the sensor space to the client space.
        /// </summary>
        /// <param name="angle">The angle to transform.</param>
        /// <returns>A new angle in the client space.</returns>
        double TransformClientDirection(double angle);

        double TransformClientSweep(double angle);

        int[] RowLocations { get; }
        int[] ColumnLocations { get; }
        int[] UnscaledRowHeights { get; }
        int[] UnscaledColumnWidths { get; }
        ISolmetorImageBuffer ImageBuffer { get; }
        ISolmetorImageBuffer GridBuffer { get; }
        SolmetorImage Image { get; }
        Cursor Cursor { get; set; }
        /// <summary>
        /// ImageScale and GridScale are separate values, so image and grid coordinates can scale
        /// differently.
        /// </summary>
        double ImageScale { get; }
        double GridScale { get; }
        Rectangle CellsRectangle { get; }
        Matrix Transform { get; }
        Point GridToClient(Point pt);
        Rectangle GridToClient(Rectangle rect);
        bool Focused { get; }
        SolmetorDisplayState State { get; }
        SolmetorInSight InSight { get; }
        bool Monochrome { get; }
        Color GetColor(SolmetorDisplayColor color, SolmetorCellLocation location, SolmetorCellTag tag);
        Color GetDrawColor(SolmetorCellLocation location, Color color);
        Color SelectedColor { get; }
        Color UnselectedColor { get; }
        SolmetorInSightDisplayCropScaleMode ActualCropScaleMode { get; }
        SolmetorFont GetGraphicCellFont(SolmetorCellLocation location);
        Int32 GetLineWidth(SolmetorCellLocation location);
        Bitmap GetToolBitmap(bool selected, bool enabled);
        void Invalidate();
        void InvalidateGridBufferContents();
        /// <summary>
        /// Each edit takes two callbacks, one for every change and one for completion.
        /// EndEditCellValue ends a value edit started by EditCellValue.
        /// </summary>
        void EditCellValue(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted);
        void EditCellGraphic(SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted);
        void EndEditCellValue();
        /// <summary>
        /// ShowPopup and HidePopup take the same location and form, as do AddControl and
        /// RemoveControl, so a removal passes the arguments that the matching add used.
        /// </summary>
        void ShowPopup(SolmetorCellLocation location, Form popupForm);
        void HidePopup(SolmetorCellLocation location, Form popupForm);
        void AddControl(SolmetorCellLocation cellLocation, Control control);
        void RemoveControl(SolmetorCellLocation cellLocation, Control control);
        void Link(string hostName, string destination, string cursorPosition);
        void BeginWaitingForDialog();
        string GetOpcTag(Cognex.InSight.Cell.SolmetorCell cell);
        SolmetorCellFormat.TextScaleModeType GetTextScalingMode(SolmetorCellLocation cellLocation);
        SolmetorKeyboardState KeyboardState { get;}
    }

    /// <summary>
    /// Lists ISolmetorDisplayableGraphic both directly and through ISolmetorEditableDisplayGraphic; the
    /// second listing adds nothing.
    /// </summary>
    internal interface ISolmetorDisplayableCompositeSubregionGraphic : ISolmetorEditableDisplayGraphic, ISolmetorDisplayableGraphic
    {
        /// <summary>
        /// SetEditFlags is declared here because ISolmetorEditableDisplayGraphic exposes EditFlags only
        /// with a getter.
        /// </summary>
        void SetEditFlags(SolmetorEditFlags flags);
        Region CreateRegion(ISolmetorDisplayContext context);

        /// <summary>
        /// Translate takes float offsets, while ISolmetorEditableDisplayGraphic.Adjust takes ints.
        /// </summary>
        void Translate(float dx, float dy);

        void Rotate(PointF rotationPt, double theta);

        void DrawLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font, Color color);
    }

    /// <summary>
    /// Base for every display graphic. Paint gets the target buffer and the display context that
    /// supplies transforms and colors.
    /// </summary>
    public interface ISolmetorDisplayableGraphic
    {
        void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context);
        Boolean Visible { get; set; }
        Color Color { get; set; }
        SolmetorCellFormat.TextScaleModeType TextScalingMode { get; set; }
    }


    /// <summary>
    /// Adjust receives both the mouse position where the drag began and the current one, so a
    /// handle can measure its offset from the start instead of summing steps.
    /// </summary>
    public interface ISolmetorEditHandle
    {
        void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context);
        void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context);
        ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context);
        Cursor GetMouseCursor(ISolmetorDisplayContext context);
        SolmetorImageLocation GetLocation(ISolmetorDisplayContext context);

        void MouseAdjustStart();
        void MouseAdjustStop();
        void MouseDown(SolmetorImageLocation mouse, ISolmetorDisplayContext context);

        string CurrentAdjustmentString { get; }
        SolmetorEditFlags KeyboardEditMode { get; }
        ISolmetorHitTestResult HighlightInfo { get; set; }
        bool PaintInDrag { get; }
    }

    /// <summary>
    /// Graphics form a tree through Children and Parent. Parent is settable, and nothing in the
    /// type links it to the parent's Children array.
    /// </summary>
    public interface ISolmetorEditableDisplayGraphic : ISolmetorDisplayableGraphic
    {
        SolmetorCellLocation CellLocation { get; }
        string CurrentAdjustmentString { get; }
        SolmetorEditFlags EditFlags { get; }
        /// <summary>
        /// GetEditModes lists every mode, while CanEdit and IsKeyboardEditModeValid each test a
        /// single mode.
        /// </summary>
        SolmetorEditFlags[] GetEditModes();
        Boolean IsKeyboardEditModeValid(SolmetorEditFlags mode);
        Boolean CanEdit(SolmetorEditFlags mode);
        RectangleF EditBounds { get; set; }
        Boolean IsInBounds();

        /// <summary>
        /// Gets the area of the current graphic.  Useful for situations where smaller graphics need to take precedence in mouse clicks.
        /// </summary>
        Double Area { get; }

        RectangleF BoundingBox { get; }
        SolmetorEditHandle[] GetEditHandles();
        /// <summary>
        /// This Adjust takes integer deltas, whereas ISolmetorEditHandle.Adjust takes image locations
        /// and Translate on the composite subregion takes floats.
        /// </summary>
        void Adjust(SolmetorEditFlags editMode, int dx, int dy);
        bool CustomKeyDownHandler(KeyEventArgs e);
        void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode);
        Boolean Contains(SolmetorImageLocation p, ISolmetorDisplayContext context);
        Cognex.InSight.Graphic.SolmetorGraphic InSightGraphic { get; }
        string AdjustmentString { get; }
        void UpdateAdjustmentString(string newAdjustmentString);
        Boolean Selected { get; set; }
        Boolean Selectable { get; set; }
        Boolean Highlighted { get; set; }
        Boolean AutoHighlight { get; set; }
        ISolmetorEditableDisplayGraphic[] Children { get; }
        ISolmetorEditableDisplayGraphic Parent { get; set; }

        /// <summary>
        /// Determines whether the current graphic is contained within the given region.
        /// </summary>
        /// <param name="region">The region to consider as a bounding area.</param>
        /// <returns><b>true</b> if the current graphic is inside the given region.</returns>
        Boolean IsContainedInRegion(SolmetorDisplayableRegion region);
        String GetAdjustUndoText(SolmetorEditFlags keyboardEditMode);
    }

    /// <summary>
    /// GraphicsChanged carries plain EventArgs with no list of what changed, so consumers re-read
    /// Graphics after it fires.
    /// </summary>
    public interface ISolmetorEditableDisplayGraphicProvider
    {
        IEnumerable<ISolmetorEditableDisplayGraphic> Graphics { get; }
        event EventHandler GraphicsChanged;
    }

    /// <summary>
    /// A command item pairs an ICommand with the graphic it acts on and the text for its undo
    /// entry.
    /// </summary>
    public interface ISolmetorEditableGraphicMenuCommand : ISolmetorEditableGraphicMenuItem
    {
        System.Windows.Input.ICommand Command { get;}
        string UndoText { get; }

        ISolmetorEditableDisplayGraphic Graphic { get; }
    }

    public interface ISolmetorEditableGraphicMenuItem
    {
        string DisplayText { get; }
        /// <summary>
        /// UniqueIdentifier is typed object, so comparisons use whatever equality the stored object
        /// has.
        /// </summary>
        object UniqueIdentifier { get; }
    }

    /// <summary>
    /// A collection is itself a menu item, so collections can nest to any depth.
    /// </summary>
    public interface ISolmetorEditableGraphicMenuItemCollection : ISolmetorEditableGraphicMenuItem
    {
        IEnumerable<ISolmetorEditableGraphicMenuItem> Items { get; }
    }
}
#pragma warning restore 1591
