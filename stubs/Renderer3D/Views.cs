// Stands in for the 3D renderer's model, view, selection, operator and panel classes over the in-memory segment
// tree of HCS: a model is a segment, a view is a driver segment with a scene segment that includes the model, the
// camera and window settings are stored, the selection keeps the selected keys. Nothing is drawn: updating a
// view does nothing, and image output writes no file.
using System;
using System.Collections.Generic;
using System.Globalization;

public class HPoint
{
    public float x;
    public float y;
    public float z;

    public HPoint() { }

    public HPoint(float x, float y, float z = 0)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

public class HCamera
{
    public HPoint position = new HPoint(0, 0, 5);
    public HPoint target = new HPoint(0, 0, 0);
    public HPoint up_vector = new HPoint(0, 1, 0);
    public float field_width = 2;
    public float field_height = 2;
    public string projection = "perspective";
}

public class HOutputHandlerOptions
{
    internal float mWindowWidth;
    internal float mWindowHeight;
    internal int mImageDpi;

    public void WindowWidth(float width) { mWindowWidth = width; }
    public void WindowHeight(float height) { mWindowHeight = height; }
    public void ImageDpi(int dpi) { mImageDpi = dpi; }
}

public enum HRenderMode
{
    SHADED,
    SHADED_WITH_EDGES
}

public enum HandednessMode
{
    HandednessRight
}

public enum AxisMode
{
    XY_XZ_YZ
}

public enum HSelectLevel
{
    HSelectionLevelEntity
}

/// <summary>The segment database of the process (the static tree of HCS).</summary>
public class HDB : IDisposable
{
    public void Init() { }

    public void Dispose() { }
}

/// <summary>A model: one segment under "/model" that views include in their scenes.</summary>
public class HBaseModel : IDisposable
{
    private static int mCount;
    private long mModelKey = -1;

    public virtual void Init()
    {
        mModelKey = HCS.Create_Segment(string.Format(CultureInfo.InvariantCulture, "/model/model{0}", mCount++));
    }

    public long GetModelKey() { return mModelKey; }

    /// <summary>Empties the model segment.</summary>
    public virtual void Flush()
    {
        HCS.Open_Segment_By_Key(mModelKey);
        HCS.Flush_Contents("...", "everything");
        HCS.Close_Segment();
    }

    /// <summary>Nothing is drawn, so no image is written.</summary>
    public virtual void WriteWithOptions(string fileName, HBaseView view, HOutputHandlerOptions options) { }

    public virtual void Dispose()
    {
        if (mModelKey != -1) HCS.Delete_By_Key(mModelKey);
        mModelKey = -1;
    }
}

/// <summary>A view: the driver segment (its path given, or "/driver/TYPE/NAME") with a scene segment that
/// includes the model; the camera, window colour, render mode and window size are kept.</summary>
public class HBaseView : IDisposable
{
    private static int mCount;
    private readonly HBaseModel mModel;
    private readonly string mDriverType;
    private string mDriverPath;
    private long mViewKey = -1;
    private long mSceneKey = -1;
    private HSelectionSet mSelection;
    private HBaseOperator mOperator;
    private readonly HCamera mCamera = new HCamera();
    private HPoint mWindowColor = new HPoint(1, 1, 1);
    private HRenderMode mRenderMode = HRenderMode.SHADED;
    private HandednessMode mHandedness = HandednessMode.HandednessRight;
    private AxisMode mAxisMode = AxisMode.XY_XZ_YZ;
    private bool mInvertMouseWheelZoom;

    public HBaseView(HBaseModel model, string alias, string driver_type, string instance_name, IntPtr window_handle)
        : this(model, alias, driver_type, instance_name, window_handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, null)
    {
    }

    public HBaseView(HBaseModel model, string alias, string driver_type, string instance_name, IntPtr window_handle,
                     IntPtr colormap, IntPtr clip_override, IntPtr window_handle_2, string driver_path)
    {
        mModel = model;
        mDriverType = driver_type;
        mDriverPath = string.IsNullOrEmpty(driver_path)
            ? string.Format(CultureInfo.InvariantCulture, "/driver/{0}/{1}", driver_type,
                            string.IsNullOrEmpty(instance_name) ? "window" + mCount++ : instance_name)
            : driver_path;
    }

    public virtual void Init()
    {
        mViewKey = HCS.Open_Segment(mDriverPath);
        mSceneKey = HCS.Create_Segment("scene");
        HCS.Close_Segment();
        lock (HCS.Sync)
        {
            HCS.Find(mViewKey).Attributes["driver type"] = mDriverType;
            if (mModel != null) HCS.Find(mSceneKey).Attributes["include"] = mModel.GetModelKey().ToString(CultureInfo.InvariantCulture);
        }
    }

    public long GetViewKey() { return mViewKey; }
    public long GetSceneKey() { return mSceneKey; }
    public string GetDriverPath() { return mDriverPath; }
    public HBaseModel GetModel() { return mModel; }

    /// <summary>Nothing is drawn: an update does nothing.</summary>
    public virtual void Update() { UpdateInternal(false, false); }

    protected virtual void UpdateInternal(bool antialias, bool force_update) { }

    public void SetSelection(HSelectionSet selection) { mSelection = selection; }
    public HSelectionSet GetSelection() { return mSelection; }

    public void SetCurrentOperator(HBaseOperator op) { mOperator = op; }
    public HBaseOperator GetCurrentOperator() { return mOperator; }

    public void SetInvertMouseWheelZoom(bool invert) { mInvertMouseWheelZoom = invert; }

    /// <summary>A notice that the camera moved; nothing is drawn, so nothing follows from it.</summary>
    public void CameraPositionChanged(bool emit_message) { }

    public void RenderGouraud() { mRenderMode = HRenderMode.SHADED; }
    public void SetRenderMode(HRenderMode mode) { mRenderMode = mode; }
    public HRenderMode GetRenderMode() { return mRenderMode; }

    public void SetHandedness(HandednessMode mode) { mHandedness = mode; }

    public void SetAxisMode(AxisMode mode) { mAxisMode = mode; }

    /// <summary>Makes the scene's axis segments of the axis mode: one a plane, holding the axis normal to it.</summary>
    public void AdjustAxisWindow()
    {
        HCS.Open_Segment_By_Key(mSceneKey);
        HCS.Open_Segment("axis");
        HCS.Create_Segment("xyplane/z");
        HCS.Create_Segment("xzplane/y");
        HCS.Create_Segment("yzplane/x");
        HCS.Close_Segment();
        HCS.Close_Segment();
    }

    public void SetWindowColor(HPoint color) { mWindowColor = color; }

    public void SetCamera(HPoint position, HPoint target, HPoint up_vector, float field_width, float field_height, string projection)
    {
        mCamera.position = new HPoint(position.x, position.y, position.z);
        mCamera.target = new HPoint(target.x, target.y, target.z);
        mCamera.up_vector = new HPoint(up_vector.x, up_vector.y, up_vector.z);
        mCamera.field_width = field_width;
        mCamera.field_height = field_height;
        mCamera.projection = projection;
    }

    public void GetCamera(HCamera camera)
    {
        camera.position = new HPoint(mCamera.position.x, mCamera.position.y, mCamera.position.z);
        camera.target = new HPoint(mCamera.target.x, mCamera.target.y, mCamera.target.z);
        camera.up_vector = new HPoint(mCamera.up_vector.x, mCamera.up_vector.y, mCamera.up_vector.z);
        camera.field_width = mCamera.field_width;
        camera.field_height = mCamera.field_height;
        camera.projection = mCamera.projection;
    }

    /// <summary>Aims the camera at the centre of the scene's bounding box from the direction it looks now, at a
    /// distance and field that take in the whole box.</summary>
    public void FitWorldExact()
    {
        float[] center = new float[3];
        float radius;
        HCS.Compute_Circumsphere_By_Key(mSceneKey, center, out radius);
        if (radius <= 0) radius = 1;
        float dx = mCamera.position.x - mCamera.target.x, dy = mCamera.position.y - mCamera.target.y, dz = mCamera.position.z - mCamera.target.z;
        float length = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        if (length == 0) { dx = 0; dy = 0; dz = 1; length = 1; }
        float distance = 2.5f * 2 * radius;
        mCamera.target = new HPoint(center[0], center[1], center[2]);
        mCamera.position = new HPoint(center[0] + dx / length * distance, center[1] + dy / length * distance, center[2] + dz / length * distance);
        mCamera.field_width = 2 * radius;
        mCamera.field_height = 2 * radius;
    }

    /// <summary>The window size in pixels, stored on the view segment (HCS.Compute_Coordinates reads it).</summary>
    public void SetXYSizeOverride(int width, int height)
    {
        lock (HCS.Sync) HCS.Find(mViewKey).Attributes["window size"] = width + " " + height;
    }

    /// <summary>Hands the event to the current operator.</summary>
    public void InjectEvent(HEventInfo e)
    {
        if (mOperator != null) mOperator.OnEvent(e);
    }

    /// <summary>Removes the view's driver segment.</summary>
    public virtual void Dispose()
    {
        if (mViewKey != -1) HCS.Delete_By_Key(mViewKey);
        mViewKey = -1;
        mSceneKey = -1;
    }
}

/// <summary>The keys a view has selected, with the level a pick selects at.</summary>
public class HSelectionSet : IDisposable
{
    private readonly HBaseView mView;
    private readonly List<long> mSelected = new List<long>();
    private HSelectLevel mLevel = HSelectLevel.HSelectionLevelEntity;

    public HSelectionSet(HBaseView view) { mView = view; }

    public virtual void Init() { mSelected.Clear(); }

    public void SetSelectionLevel(HSelectLevel level) { mLevel = level; }
    public HSelectLevel GetSelectionLevel() { return mLevel; }
    public int GetSize() { return mSelected.Count; }
    public long GetAt(int index) { return mSelected[index]; }

    public virtual void Select(long key, int num_include_keys, long[] include_keys, bool emit_message)
    {
        if (!mSelected.Contains(key)) mSelected.Add(key);
    }

    public virtual void SelectSubentity(long key, int num_include_keys, long[] include_keys, int count)
    {
        Select(key, num_include_keys, include_keys, true);
    }

    public virtual void SelectSubentity(long key, int num_include_keys, long[] include_keys, int count, int[] faces)
    {
        Select(key, num_include_keys, include_keys, true);
    }

    public virtual void SelectSubentity(long key, int num_include_keys, long[] include_keys, int count, int[] faces, int[] vertex1)
    {
        Select(key, num_include_keys, include_keys, true);
    }

    public virtual void SelectSubentity(long key, int num_include_keys, long[] include_keys, int count, int[] faces, int[] vertex1, int[] vertex2)
    {
        Select(key, num_include_keys, include_keys, true);
    }

    public virtual void SelectSubentity(long key, int num_include_keys, long[] include_keys, int count, int[] faces, int[] vertex1, int[] vertex2, bool emit_message)
    {
        Select(key, num_include_keys, include_keys, emit_message);
    }

    public virtual void DeSelect(long key, int num_include_keys, long[] include_keys, bool emit_message)
    {
        mSelected.Remove(key);
    }

    public virtual void DeSelectAll() { mSelected.Clear(); }

    public virtual void Dispose() { mSelected.Clear(); }
}

/// <summary>Handles the events a view is given.</summary>
public class HBaseOperator : IDisposable
{
    protected readonly HBaseView m_pView;

    public HBaseOperator(HBaseView view) { m_pView = view; }

    /// <summary>Nothing is drawn, so the base operator does nothing with an event.</summary>
    public virtual void OnEvent(HEventInfo e) { }

    public virtual void Dispose() { }
}

/// <summary>The camera operator: the mouse wheel zooms (the field shrinks or grows by a tenth a notch of 120).</summary>
public class HOpCameraManipulate : HBaseOperator
{
    public HOpCameraManipulate(HBaseView view) : base(view) { }

    public override void OnEvent(HEventInfo e)
    {
        if (e.Type != HEventType.HE_MouseWheel || e.MouseWheelDelta == 0) return;
        HCamera camera = new HCamera();
        m_pView.GetCamera(camera);
        float factor = (float)Math.Pow(0.9, e.MouseWheelDelta / 120.0);
        m_pView.SetCamera(camera.position, camera.target, camera.up_vector, camera.field_width * factor, camera.field_height * factor, camera.projection);
    }
}

public enum HEventType
{
    HE_NoEvent,
    HE_LButtonDown,
    HE_LButtonUp,
    HE_MButtonDown,
    HE_MButtonUp,
    HE_RButtonDown,
    HE_RButtonUp,
    HE_MouseMove,
    HE_MouseWheel
}

/// <summary>The mouse button flags of an event (the modifier keys take the bits 2, 4 and 8).</summary>
public static class HCSMVO
{
    public const int MVO_LBUTTON = 1;
    public const int MVO_RBUTTON = 16;
    public const int MVO_MBUTTON = 32;
}

/// <summary>A mouse event for a view: its type, position in pixels, button and key flags and wheel delta.</summary>
public class HEventInfo
{
    public HEventInfo(HBaseView view) { View = view; }

    public HBaseView View { get; private set; }
    public HEventType Type { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public uint Flags { get; private set; }
    public int MouseWheelDelta { get; private set; }

    public void SetPoint(HEventType type, int x, int y, uint flags)
    {
        Type = type;
        X = x;
        Y = y;
        Flags = flags;
    }

    public void SetMouseWheelDelta(int delta) { MouseWheelDelta = delta; }
}

/// <summary>A WinForms panel that hosts a view: the view (made by the derived panel) learns the panel's size, and
/// a repaint updates it.</summary>
public class HNPanel : System.Windows.Forms.Panel
{
    protected HBaseView m_pHView;

    protected IntPtr winid { get { return Handle; } }

    public void Init()
    {
        if (m_pHView == null) return;
        m_pHView.SetXYSizeOverride(ClientSize.Width, ClientSize.Height);
        Resize += (s, e) => m_pHView.SetXYSizeOverride(ClientSize.Width, ClientSize.Height);
        Paint += (s, e) => m_pHView.Update();
    }
}
