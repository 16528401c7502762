/*
 * Declares the shared vocabulary of the namespace: enumerations for drawing, encoders, results
 * queues, tag data, text layout and connection options, plus the interfaces and event delegates
 * that other classes implement or raise. No member here has a body, so callers depend only on the
 * numeric values and member signatures fixed here. Several enums are bit sets combined with |,
 * some marked [Flags] and some not, and several give one value more than one name. Types marked
 * ComVisible(false) are hidden from COM; the rest follow the assembly's default COM visibility,
 * including the two IDispatch event interfaces whose DispIds COM clients bind to.
 */
namespace Cognex.InSight.Internal
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;

    using Cognex.InSight.Net;


    /// <summary>
    /// Solid through DashDotDot use 0 to 4, the same numbers as System.Drawing.Drawing2D.DashStyle,
    /// so those five cast across directly; SmallDash and SmallerDash are 100 and 101, and casting
    /// them gives a DashStyle value with no named member.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorDashStyles
    {
        Solid = ((int)(0)),
        Dash = ((int)(1)),
        Dot = ((int)(2)),
        DashDot = ((int)(3)),
        DashDotDot = ((int)(4)),
        SmallDash = 100,
        SmallerDash = 101,
    }

    [ComVisible(false)]
    public enum SolmetorDrawMode
    {
        /// <summary>
        /// Normal is 13 and Invert is 6, so neither zero nor a default(SolmetorDrawMode) is a valid
        /// mode; give the DrawMode property an explicit value.
        /// </summary>
        Normal = ((int)(13)),
        Invert = ((int)(6)),
    }

    /// <summary>
    /// Disabled is 0, so an unset field or default(SolmetorEasyBuilderConnectionMode) reads as
    /// Disabled.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorEasyBuilderConnectionMode
    {
        Disabled = ((int)(0)),
        EasyBuilderOnly = ((int)(1)),
        EasyBuilderLiteOnly = ((int)(2)),
        // values not in the sources: the next free ones
        Auto = ((int)(3)),
        Lite = ((int)(4)),
        UseVPP = ((int)(5)),
    }

    /// <summary>
    /// Although marked [Flags], the members act as single values: Standard is 0, so
    /// HasFlag(Standard) is true for any value, and NotSpecified is 255, which includes bit 1, so
    /// HasFlag(Alternate) is also true for NotSpecified; compare with == to tell the three apart.
    /// </summary>
    [ComVisible(false)]
    [Flags()]
    public enum SolmetorEncoderDirection
    {
        Standard = ((int)(0)),
        Alternate = ((int)(1)),
        NotSpecified = ((int)(255)),
    }

    /// <summary>
    /// NotSpecified is 0 and is the default; with [Flags], SingleLine | Quadrature would read as 3,
    /// which no member names.
    /// </summary>
    [ComVisible(false)]
    [Flags()]
    public enum SolmetorEncoderType
    {
        NotSpecified = ((int)(0)),
        SingleLine = ((int)(1)),
        Quadrature = ((int)(2)),
    }

    /// <summary>
    /// Bit flags in one int: bits 0 to 3 and 8 to 15 are used, each member except None and Enter
    /// taking one bit.
    /// </summary>
    [Flags()]
    internal enum SolmetorFileAttributes
    {
        None = ((int)(0)),
        File = ((int)(1)),
        Remote = ((int)(2)),
        Read = ((int)(4)),
        Directory = ((int)(8)),
        UserPwd = ((int)(256)),
        Write = ((int)(512)),
        IsHW = ((int)(1024)),
        NetNew = ((int)(2048)),
        New = ((int)(4096)),
        NetRoot = ((int)(8192)),
        NetNode = ((int)(16384)),
        Up = ((int)(32768)),
        /// <summary>
        /// Enter is a combination, not its own bit: 57352 = 32768 (Up) + 16384 (NetNode) + 8192
        /// (NetRoot) + 8 (Directory), so (attributes &amp; Enter) != 0 holds when any of those four
        /// is set, while HasFlag(Enter) needs all four.
        /// </summary>
        Enter = ((int)(57352)),
    }

    /// <summary>
    /// Declaration order differs from numeric order, since UINT and MAXPOINTS come first, but every
    /// value is explicit, so the order has no effect; Enum.GetValues returns members sorted by
    /// value, with Float (0) first.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorFunctionArgTypes
    {
        // UINT and MAXPOINTS: values not in the sources: the next free ones (after SolmetorFunctionArgButton = 15)
        UINT = ((int)(16)),
        MAXPOINTS = ((int)(17)),
        Float = ((int)(0)),
        Cell = ((int)(1)),
        CellPos = ((int)(2)),
        Int = ((int)(3)),
        Bool = ((int)(4)),
        Enum = ((int)(5)),
        Image = ((int)(6)),
        Model = ((int)(7)),
        String = ((int)(8)),
        StrFloat = ((int)(9)),
        Variant = ((int)(10)),
        Expr = ((int)(11)),
        Slider = ((int)(12)),
        Light = ((int)(13)),
        PosRef = ((int)(14)),
        // value not in the sources: the next free one
        SolmetorFunctionArgButton = ((int)(15)),
        // The EZ-Builder view's math tool (140) names the cell reference argument so.
        CellRef = Cell,
        // values not in the sources: the next free ones (the property sheets' camera argument kinds)
        Integer8 = ((int)(18)),
        Integer32 = ((int)(19)),
        LongInteger = ((int)(20)),
        AutofocusLens = ((int)(21)),
        InputImage = ((int)(22)),

    }


    /// <summary>
    /// None is 0, so a status never set reads as None rather than OK or Faulted.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorIOStatus
    {
        None = ((int)(0)),
        OK = ((int)(1)),
        Faulted = ((int)(2)),
    }

    [ComVisible(false)]
    internal enum SolmetorIPProtectAction
    {
        Set = ((int)(0)),
        Clear = ((int)(1)),
        TempEditStart = ((int)(2)),
        TempEditEnd = ((int)(3)),
    }

    [ComVisible(false)]
    public enum SolmetorImageBufferType
    {
        Dib = ((int)(0)),
        Bitmap = ((int)(1)),
    }


    /// <summary>
    /// None is -1 and Legacy is 0, so default(SolmetorInSightJobEncryption) and any
    /// zero-initialised field mean Legacy, not None; set None explicitly where no encryption is
    /// meant.
    /// </summary>
    [Guid("3B7A0AA8-12FA-4C28-82A5-4006BDC28794")]
    [Serializable()]
    public enum SolmetorInSightJobEncryption
    {
        None = (-1),
        Legacy = (0),
        Fast = (1),
    }


    /// <summary>
    /// Invalid is 0 and is the default; the two valid members carry the same numbers as in their
    /// names, 8 and 24, so an int read from data maps to a member only if it is 0, 8 or 24.
    /// </summary>
    [ComVisible(false)]
    [Guid("4515CA0B-0433-4926-BADA-7B1B63FCE005")]
    public enum SolmetorJsonImageFormat
    {
        Invalid = ((int)(0)),
        Grayscale_8bpp = (8),
        ColorRGB_24bpp = (24),
    }

    [ComVisible(false)]
    public enum SolmetorLineScanEncoderDirection
    {
        /// <summary>
        /// Standard and Alternate keep the same numbers as in SolmetorEncoderDirection, but this enum
        /// has no NotSpecified member.
        /// </summary>
        Standard = ((int)(0)),
        Alternate = ((int)(1)),
    }

    [ComVisible(false)]
    public enum SolmetorLineScanEncoderType
    {
        /// <summary>
        /// Numbering is shifted one below SolmetorEncoderType (SingleLine is 0 here and 1 there), so map
        /// between the two enums by name, not by integer value.
        /// </summary>
        SingleLine = ((int)(0)),
        Quadrature = ((int)(1)),
        /// <summary>
        /// DiffQuadrature (2) has no same-named member in SolmetorEncoderType, so mapping this enum
        /// to that one by name fails for it.
        /// </summary>
        DiffQuadrature = ((int)(2)),
    }

    [ComVisible(false)]
    public enum SolmetorModelConfigAttribute
    {
        Is2000ImageMagnification = ((int)(0)),
        LLM = ((int)(1)),
    }

    /// <summary>
    /// Members are distinct bits (1, 2, 4, 8) without [Flags], so conditions can still be combined
    /// with |, e.g. Zero | Negative is 5; no member is 0, so
    /// default(SolmetorResultsQueueCellCondition) names nothing.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueCellCondition
    {
        Zero = ((int)(1)),
        ERR = ((int)(2)),
        Negative = ((int)(4)),
        Positive = ((int)(8)),
    }

    /// <summary>
    /// Pass is 0, so an unset condition reads as Pass.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorResultsQueueCondition
    {
        Pass = ((int)(0)),
        Fail = ((int)(1)),
    }

    [ComVisible(false)]
    public enum SolmetorResultsQueueEvent
    {
        OnlineCamera = ((int)(0)),
        Online = ((int)(1)),
        OnOffCamera = ((int)(2)),
        Always = ((int)(3)),
    }

    [Guid("7352DAFE-FEBE-4C75-9C5E-F5F255265619")]
    public enum SolmetorResultsQueueEventType
    {
        StatusChanged = ((int)(0)),
        QueuedResultsChanged = ((int)(1)),
        SlotRequestComplete = ((int)(2)),
        SlotRequestFailed = ((int)(3)),
        SettingsChanged = ((int)(4)),
        DeleteResultComplete = ((int)(5)),
        ClearQueueComplete = ((int)(6)),
        /// <summary>
        /// Enqueued is another name for QueuedResultsChanged (1); a switch may have a case for only
        /// one of the two, and ToString on 1 may return either name.
        /// </summary>
        Enqueued = QueuedResultsChanged,
    }

    [ComVisible(false)]
    public enum SolmetorResultsQueueMode
    {
        None = ((int)(0)),
        OnlyFail = ((int)(1)),
        All = ((int)(2)),
        OnlyPass = ((int)(3)),
        Separate = ((int)(4)),
        /// <summary>
        /// Off, Disabled, Fail, Pass and PassAndFail alias None, OnlyFail, OnlyPass and All, so
        /// only five distinct values exist, 0 to 4; a switch holds one case per value, and ToString
        /// or Enum.GetName may return any of the names sharing a value.
        /// </summary>
        Off = None,
        Disabled = None,
        Fail = OnlyFail,
        Pass = OnlyPass,
        PassAndFail = All,
    }

    [ComVisible(false)]
    public enum SolmetorResultsQueueRejectAction
    {
        None = ((int)(0)),
        FreezeQueue = ((int)(1)),
        FreezeQueueAndIsp = ((int)(2)),
        FreezeQueueOnce = ((int)(3)),
        FreezeQueueAndIspOnce = ((int)(4)),
    }

    [ComVisible(false)]
    public enum SolmetorResultsQueueSlotStatus
    {
        /// <summary>
        /// Empty is 0, so a default slot status is Empty.
        /// </summary>
        Empty = ((int)(0)),
        Pass = ((int)(1)),
        Fail = ((int)(2)),
        Warning = ((int)(3)),
        NotAvailable = ((int)(4)),
    }


    [ComVisible(false)]
    public enum SolmetorResultsQueueType
    {
        /// <summary>
        /// Last is 0, so an unset queue type reads as Last.
        /// </summary>
        Last = ((int)(0)),
        First = ((int)(1)),
    }

    /// <summary>
    /// As a struct, default(SolmetorSeparateResultsQueueInfo) has Supported false and both sizes 0;
    /// its fields are public and mutable, and assignment copies the struct, so changing a copy
    /// leaves the original unchanged.
    /// </summary>
    [ComVisible(false)]
    public struct SolmetorSeparateResultsQueueInfo
    {
        public bool Supported;
        public int PassSize;
        public int FailSize;
    }

    [ComVisible(false)]
    public delegate void SolmetorServerDisconnectedEventHandler(object sender, SolmetorServerDisconnectedEventArgs e);


    /// <summary>
    /// Values 0 to 4 are explicit and consecutive; a new kind would take 5.
    /// </summary>
    [ComVisible(false)]
    public enum SolmetorStatisticsType
    {
        EncoderCount = 0,
        MissedTriggerCount = 1,
        OutputOverlappedCnt = 2,
        OutputOverrunCnt = 3,
        OutputBufferFullCnt = 4,
    }

    /// <summary>
    /// The byte underlying type keeps each kind within 0 to 255; the current kinds run 0 to 25
    /// without gaps, and casting a byte outside that range yields an unnamed value rather than an
    /// exception.
    /// </summary>
    internal enum SolmetorTagDataTypes : byte
    {
        Null = ((byte)(0)),
        Boolean = ((byte)(1)),
        Byte = ((byte)(2)),
        Int16 = ((byte)(3)),
        Int32 = ((byte)(4)),
        Int64 = ((byte)(5)),
        Single = ((byte)(6)),
        Double = ((byte)(7)),
        String = ((byte)(8)),
        ByteArray = ((byte)(9)),
        DateTime = ((byte)(10)),
        Color = ((byte)(11)),
        Point = ((byte)(12)),
        Rectangle = ((byte)(13)),
        SolmetorCellLocation = ((byte)(14)),
        SolmetorCellRange = ((byte)(15)),
        TaggedValues = ((byte)(16)),
        BinaryFormatter = ((byte)(17)),
        Int32Array = ((byte)(18)),
        Int16Array = ((byte)(19)),
        SingleArray = ((byte)(20)),
        DoubleArray = ((byte)(21)),
        StringArray = ((byte)(22)),
        SolmetorCellLocationOffset = ((byte)(23)),
        SolmetorColorMap = ((byte)(24)),
        SolmetorColorMapArray = ((byte)(25)),
    }

    /// <summary>
    /// Browsable(false) hides the type from property grids and EditorBrowsable(Never) from editor
    /// completion lists.
    /// </summary>
    [ComVisible(false)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum SolmetorTestRunState : short
    {
        Idle = ((short)(0)),
        RunningFirmwareDriven = ((short)(1)),
        RunningClientDriven = ((short)(2)),
        NoConfigLoaded = ((short)(3)),
        /// <summary>the names 388's validation page uses: NotRunning is Idle; Queued and Ended are not in the
        /// sources (the sensor reports neither here): the next free values</summary>
        NotRunning = Idle, Queued = ((short)(4)), Ended = ((short)(5)),
    }

    /// <summary>
    /// Horizontal and vertical alignment are zero-based choices, not single bits: Top and Left are
    /// both 0, so HasFlag(Top) or HasFlag(Left) is true for every value; test left alignment with
    /// (format &amp; (Center | Right)) == 0 and top alignment with (format &amp; (VCenter |
    /// Bottom)) == 0.
    /// </summary>
    [ComVisible(false)]
    [Flags()]
    public enum SolmetorTextFormat
    {
        Top = ((int)(0)),
        Left = ((int)(0)),
        /// <summary>
        /// For example, Center | VCenter | SingleLine is 1 + 4 + 32 = 37.
        /// </summary>
        Center = ((int)(1)),
        Right = ((int)(2)),
        VCenter = ((int)(4)),
        Bottom = ((int)(8)),
        WordBreak = ((int)(16)),
        SingleLine = ((int)(32)),
        ExpandTabs = ((int)(64)),
        TabStop = ((int)(128)),
        NoClip = ((int)(256)),
        ExternalLeading = ((int)(512)),
        NoPrefix = ((int)(2048)),
        Internal = ((int)(4096)),
        EditControl = ((int)(8192)),
        PathEllipses = ((int)(16384)),
        EndEllipses = ((int)(32768)),
        RtlReading = ((int)(131072)),
        WordEllipses = ((int)(262144)),
        DrawInSightSymbols = ((int)(1048576)),
        /// <summary>
        /// 524287 is 2^19 - 1, covering bits 0 to 18, so format &amp; DrawTextMask keeps Center
        /// through WordEllipses and drops DrawInSightSymbols (2^20) and the two Unspecified bits
        /// (2^28 and 2^29); for example, (SingleLine | DrawInSightSymbols) &amp; DrawTextMask is
        /// 32.
        /// </summary>
        DrawTextMask = ((int)(524287)),
        HorizontalUnspecified = ((int)(268435456)),
        VerticalUnspecified = ((int)(536870912)),
    }

    /// <summary>
    /// No member is 0, so default(EdgeMode) is neither SingleEdge nor EdgePair; assign a mode
    /// explicitly before passing it to ICaliperEditor.GetScoringMethods.
    /// </summary>
    [Guid("3A47F162-C843-41F2-803A-1806E3361100")]
    public enum EdgeMode
    {
        SingleEdge = 1,
        EdgePair = 2,
    }

    [ComVisible(false)]
    public delegate void EditGraphicRequestedHandler(object sender, EditGraphicRequestedEventArg e);

    [ComVisible(false)]
    public delegate void ExpressionEventHandler(object sender, ExpressionEventArgs e);

    [ComVisible(false)]
    public enum ExpressionTypes
    {
        /// <summary>
        /// Empty is 0, so an unset expression type reads as Empty.
        /// </summary>
        Empty = ((int)(0)),
        ConstantString = ((int)(1)),
        ConstantNumber = ((int)(2)),
        CellReference = ((int)(3)),
        SpreadsheetFunction = ((int)(4)),
        Expression = ((int)(5)),
    }

    /// <summary>
    /// GetScoringMethods takes a region width, an edge width and an EdgeMode, so its result can
    /// vary with all three; writing goes through a whole collection or a single method, and
    /// ClearScoringMethods takes no argument.
    /// </summary>
    [Guid("D3E948D6-F022-42F7-9999-566ACF0CCF5B")]
    public interface ICaliperEditor
    {

        ReadOnlyCollection<SolmetorCaliperScoringMethod> GetScoringMethods(int regionWidth, int edgeWidth, EdgeMode mode);

        /// <summary>
        /// Taking a ReadOnlyCollection lets the implementation read the methods but not add or
        /// remove them through that reference.
        /// </summary>
        void SetScoringMethods(ReadOnlyCollection<SolmetorCaliperScoringMethod> methods);

        void SetScoringMethod(SolmetorCaliperScoringMethod method);

        void ClearScoringMethods();
    }

    [ComVisible(false)]
    [Guid("1A4CCB1E-6B21-4903-86A8-6E6057116368")]
    public interface ISolmetorBeadInspectExpressionEditor
    {

        void SetArgumentValue(int argumentIndex, int argumentValue);

        void ForceUpdate();
    }


    [ComVisible(false)]
    public interface ISolmetorCellClipboard
    {

        bool IsDataOnClipboard
        {
            get;
        }
    }

    /// <summary>
    /// One Format overload per numeric type; decimal and double each also have a decimalPlaces
    /// variant, while int has none.
    /// </summary>
    internal interface ISolmetorCellNumberFormatter
    {

        string Format(decimal value);

        string Format(decimal value, int decimalPlaces);

        string Format(double value);

        string Format(double value, int decimalPlaces);

        string Format(int value);
    }

    [ComVisible(false)]
    public interface ISolmetorEasyBuilderConnectionModeProvider
    {

        SolmetorEasyBuilderConnectionMode EasyBuilderConnectionMode
        {
            get;
        }
    }

    [ComVisible(false)]
    public interface ISolmetorEditGraphicRequest
    {


        Cognex.InSight.Graphic.SolmetorGraphic Graphic
        {
            get;
        }


        void ApplyChanges(Cognex.InSight.Graphic.SolmetorGraphic modifiedGraphic);
    }

    /// <summary>
    /// Extends IDisposable, so a holder of a buffer disposes it when done; one contract covers
    /// pixel access, raw memory, GDI+ drawing, text and export.
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorImageBuffer : IDisposable
    {
        SolmetorFont DefaultFont
        {
            get;
            set;
        }

        float FontScale
        {
            get;
            set;
        }

        Size Size
        {
            get;
        }

        SolmetorPixelFormat PixelFormat
        {
            get;
        }

        SolmetorClippingRegion Clip
        {
            get;
            set;
        }

        SolmetorDrawMode DrawMode
        {
            get;
            set;
        }

        System.Drawing.Drawing2D.Matrix Transform
        {
            get;
            set;
        }

        bool PrintBuffer
        {
            get;
            set;
        }

        Color GetPixel(int x, int y);

        void SetPixel(int x, int y, Color color);

        /// <summary>
        /// The Array overloads take a startIndex into the array; the IntPtr overloads have none, so
        /// a caller offsets the pointer itself instead.
        /// </summary>
        void ReadPixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);

        void WritePixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);

        [ComVisible(false)]
        void ReadPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);

        [ComVisible(false)]
        void WritePixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);

        [ComVisible(false)]
        void StreamPixels(Stream stream, bool readFromStream, SolmetorPixelFormat rawPixelFormat, Rectangle region);

        object GetNativeStorage();

        void ReleaseNativeStorage(object storage);

        /// <summary>
        /// Stride and native pixel format come back through out parameters; stride is the byte
        /// distance between rows, which can exceed width times bytes per pixel.
        /// </summary>
        IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat);

        void ReleaseMemoryPtr();

        Array GetPixels(int dimensions);

        Graphics GetGraphics();

        void ReleaseGraphics();

        void ReplacePixels(Rectangle rect, Color colorMatch, Color colorReplace);

        void ReplaceGrayValues(Rectangle rect, Color[] colors);

        Bitmap ToBitmap();

        Bitmap CreateBitmap();

        object ToPicture();

        void Save(string fileName);

        void CopyTo(IntPtr hdc, Rectangle destination, Point source);

        /// <summary>
        /// stm is passed by ref, so an implementation may assign a different Stream to the caller's
        /// variable; use the variable's value after the call, not a copy taken before it.
        /// </summary>
        [ComVisible(false)]
        void WriteBitmap(ref Stream stm, SolmetorPixelFormat format);

        ISolmetorImageBuffer Transpose(SolmetorImageOrientation orientation);

        void DrawLine(Color color, int x1, int y1, int x2, int y2);

        void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth);

        void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle);

        void DrawLines(Color color, Point[] points, int lineWidth);

        void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);

        void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle);

        void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth);

        void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle);

        void DrawRectangle(Color color, Rectangle rect);

        void DrawRectangle(Color color, int x, int y, int width, int height);

        void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth);

        void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle);

        void Draw3DRectangle(Rectangle rect);

        void Draw3DRectangle(Color fillColor, Rectangle rect);

        void Draw3DRectangle(Color fillColor, Color lightColor, Color lightLightColor, Color darkColor, Color darkDarkColor, Rectangle rect);

        void FillRectangle(Color color, Rectangle rect);

        void DrawEllipse(Color color, float x, float y, float width, float height);

        void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth);

        void FillEllipse(Color color, float x, float y, float width, float height);

        SizeF MeasureString(string s);

        SizeF MeasureString(string s, SolmetorFont font);

        SizeF MeasureString(string s, SolmetorFont font, bool symbols);

        SizeF MeasureInSightString(string s, SolmetorFont font);

        void DrawString(string s, Color foreColor, int x, int y);

        void DrawString(string s, Color foreColor, Rectangle rect);

        void DrawString(string s, Color foreColor, Color backColor, Rectangle rect);

        void DrawString(string s, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format);

        void DrawString(string s, SolmetorFont font, Color foreColor, Rectangle rect);

        void DrawString(string s, SolmetorFont font, Color foreColor, int x, int y);

        void DrawString(string s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format);

        void DrawRtf(string rtf, Rectangle rect);

        void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect);

        void DrawImage(SolmetorImage image, Rectangle destRect, Rectangle sourceRect);

        void DrawImageTransparent(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect, Color transparencyKey);

        void DrawArrow(Color color, int x, int y, double angle, bool large);

        void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);

        void DrawPolygon(Color color, Point[] points, int lineWidth);

        void DrawPolygon(Color color, Point[] points);
    }

    /// <summary>
    /// An IDispatch event interface: COM clients bind these events by DispId, so the numbers 1 to 8
    /// and the Guid must stay unchanged; a new event would take DispId 9.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("463FA70B-A051-47b1-8A03-E889EC28CE8F")]
    public interface ISolmetorInSightEvents
    {

        [DispId(1)]
        void StateChanged(object sender, SolmetorStateChangedEventArgs e);

        [DispId(2)]
        void ResultsChanged(object sender, EventArgs e);

        [DispId(3)]
        void LiveAcquisitionChanged(object sender, EventArgs e);

        [DispId(4)]
        void InSightMessage(object sender, SolmetorInSightMessageEventArgs e);

        [DispId(5)]
        void SensorChanged(object sender, EventArgs e);

        [DispId(6)]
        void ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e);

        [DispId(7)]
        void LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e);

        [DispId(8)]
        void SaveCompleted(object sender, SolmetorSaveCompletedEventArgs e);
    }

    /// <summary>
    /// Statistics and TimeBetweenAcquisitions are nullable, so each may have no value; callers
    /// check HasValue before reading.
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorLineScanStatisticsProvider : IDisposable
    {

        SolmetorIspClient IspClient
        {
            get;
            set;
        }

        SolmetorLineScanStatistics? Statistics
        {
            get;
        }

        double? TimeBetweenAcquisitions
        {
            get;
        }

        void ResetStatistics();

        event EventHandler StatisticsChanged;
    }

    /// <summary>
    /// Same IDispatch scheme with a single event at DispId 1; keep the Guid and DispId fixed.
    /// </summary>
    [Guid("AE9E35F0-292A-4030-9C5E-8AE5B5C145DB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISolmetorNetworkMonitorEvents
    {

        [DispId(1)]
        void HostsChanged(object sender, EventArgs e);
    }

    [Guid("F404247C-4F50-4D8C-9750-05D545995D21")]
    public interface ISolmetorOcrMaxExpressionEditor
    {

        SolmetorCellLocation ExternalFontLocation
        {
            get;
        }

        SolmetorCellLocation OcrMaxSettingsLocation
        {
            get;
        }

        bool IsParameterReadOnly(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter);

        SolmetorOcrMaxAutoTune.LockableParameter[] ReadOnlyParameters
        {
            get;
        }

        /// <summary>
        /// The bool result reports success, and C# requires the implementation to assign name and
        /// help on every path, so callers get assigned strings, possibly null, even when it returns
        /// false.
        /// </summary>
        bool GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParam, out string name, out string help);

        void UpdateSettings(string ocrMaxSettings, SolmetorOcrMaxAutoTune.SpaceSettings spacingArguments);
    }

    [Guid("F2D13F4E-DD3C-4451-A529-789730C020F5")]
    public interface ISolmetorResultsQueue
    {

        event ResultsQueueChangedEventHandler ResultsQueueChanged;

        bool IsAvailable
        {
            get;
        }

        bool EnableQueuing
        {
            get;
            set;
        }

        bool EnableMessages
        {
            get;
            set;
        }

        bool IsFrozen
        {
            get;
        }

        /// <summary>
        /// QueueResults is a non-generic ArrayList, so its elements come back as object and need a
        /// cast.
        /// </summary>
        ArrayList QueueResults
        {
            get;
        }

        SolmetorResultSet SlotResult
        {
            get;
        }

        SolmetorResultsQueueShortStatus GetShortStatus();

        SolmetorResultsQueueStatus GetStatus();

        void SetSettings(SolmetorResultsQueueSettings settings, bool writeToProcSet);

        void SetRejectAction(SolmetorResultsQueueRejectAction action);

        void ClearQueue();


        void DeleteResult(int index);

        void RequestShortStatus();

        void RequestStatus();

        void RequestFirstSlot();

        void RequestNextSlot();

        void RequestSlot(int slotNum);

        void RequestSlotUnscaled(int slotNum);

        void RequestSlotRescaled(int slotNum);

        SolmetorImage[] GetThumbnailImages(int startIndex, int maxImages, int sheetIndex, Size desiredSize);
    }

    [ComVisible(false)]
    public interface ISolmetorResultsQueueFilter
    {

        bool ShowPass
        {
            get;
            set;
        }

        bool ShowFail
        {
            get;
            set;
        }


        event EventHandler Changed;

        event EventHandler SettingsChanged;

        void FreezeQueue(int resultsIndex, bool force);

        void SetResultsIndex(int index, bool force);
    }

    internal interface ISolmetorSheet
    {

        SolmetorView CurrentView
        {
            get;
        }

        SolmetorView NormalView
        {
            get;
        }

        SolmetorView CustomView
        {
            get;
        }

        bool IsCustomView
        {
            get;
        }

        void SwitchCurrentView(bool customView);

        bool SupportsDisplayElements
        {
            get;
        }

        bool CustomViewDisplayImage
        {
            get;
            set;
        }

        bool CustomViewDisplayOverlay
        {
            get;
            set;
        }

        bool CustomViewDisplayGraphics
        {
            get;
            set;
        }

        void WriteCustomView(System.Drawing.Drawing2D.Matrix transform, bool displayImage, bool displayGraphics, bool displayOverlay);

        void SetCustomView(SolmetorCellRange activeRange, SolmetorCellRange visibleCells, SolmetorCellLocation location);
    }

    [ComVisible(false)]
    public interface ISolmetorTagData
    {

        bool ShouldWrite
        {
            get;
        }

        void Write(SolmetorTagWriter writer);
    }

    /// <summary>
    /// Both queries return IEnumerable, so the interface offers changes to the host cache only
    /// through AddHostToCache and RemoveHostFromCache.
    /// </summary>
    internal interface INetworkMonitor
    {

        IEnumerable<SolmetorHostSensor> GetHostCache();

        void AddHostToCache(SolmetorHostSensor host);

        void RemoveHostFromCache(SolmetorHostSensor host);

        SolmetorNetworkMonitorScope Scope
        {
            get;
        }

        IEnumerable<SolmetorNetworkMonitorSubnet> GetRemoteSubnets();
    }

    internal interface INetworkMonitorNetworkInterface
    {

        /// <summary>
        /// len is passed apart from the array, so a reused buffer longer than the bytes to send can
        /// be handed in.
        /// </summary>
        void SendPacket(Byte[] packet, Int32 len, IPEndPoint dest);

        void SendSubnetBroadcast(Byte[] packet, Int32 len);
    }

    internal interface INetworkMonitorProtocolHandler
    {

        Boolean HandlePacket(SolmetorNetworkMonitorNetworkInterface.Packet p);

        void NetworkChangedNotify();
    }

    /// <summary>
    /// Points has only a getter; changes go through SetPoints for the whole array or the
    /// index-based SetPoint, InsertPoint and RemovePoint.
    /// </summary>
    [Guid("A21A33BD-7F07-4751-9B79-978986610AEA")]
    public interface IPolygonEditor
    {

        SolmetorImageLocation[] Points
        {
            get;
        }

        void UpdatePoints();

        void SetPoints(SolmetorImageLocation[] points);

        void SetPoint(int index, SolmetorImageLocation point);

        void InsertPoint(int index, SolmetorImageLocation point);

        void RemovePoint(int index);
    }

    [ComVisible(false)]
    [Guid("9B544862-69FC-47FB-A774-223E77AA27FA")]
    public interface IProcessPropertySheetUpdates
    {

        void ProcessPendingUpdates();
    }

    [ComVisible(false)]
    public interface IUndoAction
    {

        int Cost
        {
            get;
        }

        string Text
        {
            get;
        }

        void SaveState();

        void Do();

        void Redo();

        void Undo();
    }

    /// <summary>
    /// Members step by 4 from 2 (DRED) up to 194, so every value is 2 more than a multiple of 4,
    /// and a new member takes the next step after the last.
    /// </summary>
    [ComVisible(false)]
    public enum InSightColors
    {
        DRED = ((int)(2)),
        DGREEN = ((int)(6)),
        DYELLOW = ((int)(10)),
        DBLUE = ((int)(14)),
        DMAGENTA = ((int)(18)),
        DCYAN = ((int)(22)),
        RED = ((int)(26)),
        GREEN = ((int)(30)),
        YELLOW = ((int)(34)),
        BLUE = ((int)(38)),
        MAGENTA = ((int)(42)),
        CYAN = ((int)(46)),
        DGRAY = ((int)(50)),
        GRAY = ((int)(54)),
        BLACK = ((int)(58)),
        WHITE = ((int)(62)),
        FRAMEHI = ((int)(66)),
        FRAMELO = ((int)(70)),
        FORE_ENABLED = ((int)(74)),
        FORE_ENABLED_ACTIVE = ((int)(78)),
        FORE_DISABLED = ((int)(82)),
        FORE_DISABLED_ACTIVE = ((int)(86)),
        BACK_ACTIVE = ((int)(90)),
        TEXT_NORMAL = ((int)(94)),
        FRAMEHI_DISABLED = ((int)(98)),
        FRAMELO_DISABLED = ((int)(102)),
        TEXT_ERR = ((int)(106)),
        TEXT_OK = ((int)(110)),
        CURSOR = ((int)(114)),
        GRAPH_IN = ((int)(118)),
        GRAPH_OUT = ((int)(122)),
        GRAPH_INHI = ((int)(126)),
        GRAPH_OUTHI = ((int)(130)),
        LOBLUE = ((int)(134)),
        HIBLUE = ((int)(138)),
        LOGREEN = ((int)(142)),
        HIGREEN = ((int)(146)),
        UNUSED3 = ((int)(150)),
        UNUSED4 = ((int)(154)),
        UNUSED5 = ((int)(158)),
        UNUSED6 = ((int)(162)),
        UNUSED7 = ((int)(166)),
        UNUSED8 = ((int)(170)),
        UNUSED9 = ((int)(174)),
        BACK = ((int)(178)),
        HUE = ((int)(182)),
        SEMI = ((int)(186)),
        TRANS = ((int)(190)),
        // value not in the sources: the next free one
        DistortionCalibrationCorrectedGrid = ((int)(194)),
    }

    /// <summary>
    /// None is -1, so default(InSightCrc) is EasyBuilderOnly (0), not None.
    /// </summary>
    [Guid("86B00707-038A-4D04-803D-4E54DB293C8A")]
    public enum InSightCrc
    {
        None = (-1),
        EasyBuilderOnly = (0),
        LrOnly = (1),
        OcrOnly = (2),
        Is2000_110 = (4),
        Is2000_120 = (5),
        Is2000_130 = (6),
        Is2000_130PlusBlob = (7),
    }

    /// <summary>
    /// Each member is its own bit (1 to 32), so options combine with |, e.g. DisableIsp |
    /// SendResultSetOnce is 6; without [Flags], ToString of such a combination prints the number.
    /// </summary>
    [ComVisible(false)]
    public enum IspConnect2Options
    {
        ForceLanguage = ((int)(1)),
        DisableIsp = ((int)(2)),
        SendResultSetOnce = ((int)(4)),
        LiveWithGuiReady = ((int)(8)),
        GraphicElementArray = ((int)(16)),
        ExpandedTrigger = ((int)(32)),
    }


    /// <summary>
    /// Members are single bits from 1 to 16384, combined with | into one request mask.
    /// </summary>
    [ComVisible(false)]
    public enum IspConnectItem
    {
        List = ((int)(1)),
        ProcGuiConst = ((int)(2)),
        FuncTable = ((int)(4)),
        ResText = ((int)(8)),
        ProcStatus = ((int)(16)),
        Settings = ((int)(32)),
        JobInfo = ((int)(64)),
        ProcView = ((int)(128)),
        SerialList = ((int)(256)),
        HostNames = ((int)(512)),
        IOSettings = ((int)(1024)),
        ErrorMsgBox = ((int)(2048)),
        ColorPalette = ((int)(4096)),
        ConnectAck = ((int)(8192)),
        PassFailSettings = ((int)(16384)),
        /// <summary>
        /// 28670 is every bit from 2 to 16384 except 4096: all items here but List (1) and
        /// ColorPalette (4096), since 32766 - 4096 = 28670.
        /// </summary>
        FW3XCompatible = ((int)(28670)),
    }

    [ComVisible(false)]
    [Flags()]
    public enum IspFlag
    {
        PasteBuffer = ((int)(1)),
        LinkReq = ((int)(2)),
        MultipleSel = ((int)(8)),
        CellRef = ((int)(16)),
        AbsCellRef = ((int)(32)),
        /// <summary>
        /// CellRefMode is CellRef | AbsCellRef (16 + 32), so flags &amp; CellRefMode yields 0,
        /// CellRef, AbsCellRef or both.
        /// </summary>
        CellRefMode = ((int)(48)),
        CusomOnly = ((int)(64)),
        DlgSelecting = ((int)(128)),
        DlgProcReq = ((int)(256)),
        DlgSingleton = ((int)(512)),
        WizardInternal = ((int)(1024)),
        WizardMenu = ((int)(2048)),
        WizardSeq = ((int)(4096)),
        WizardFirst = ((int)(8192)),
        WizardFinish = ((int)(16384)),
        /// <summary>
        /// DlgSetState (65536) is listed before PadEvent (32768); the values are explicit, so the
        /// order has no effect.
        /// </summary>
        DlgSetState = ((int)(65536)),
        PadEvent = ((int)(32768)),
    }

    [ComVisible(false)]
    public delegate void IspMessageEventHandler(object sender, IspMessageEventArgs e);
}
