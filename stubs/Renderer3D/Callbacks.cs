// Stands in for the 3D renderer's draw callbacks: a callback object registered on a segment (by key, under a
// name) and the driver queries it may make while drawing. Nothing is drawn here, so no callback is called and
// the driver has no surface or graphics context (0).

/// <summary>What is being drawn when a callback is called.</summary>
public class HIC_Rendition
{
}

/// <summary>The segment being drawn when a callback is called.</summary>
public class HIC_Segment_Info
{
}

/// <summary>A draw-segment callback: made on a segment (its name stored on the segment), removed by Dispose.</summary>
public abstract class Draw_Segment : System.IDisposable
{
    private readonly long mKey;

    protected Draw_Segment(long key, string name)
    {
        mKey = key;
        lock (HCS.Sync)
        {
            HNode node = HCS.Find(key);
            if (node != null) node.Attributes["callback/draw segment"] = name;
        }
    }

    public abstract void draw_segment(HIC_Rendition nr, HIC_Segment_Info si);

    public void Dispose()
    {
        lock (HCS.Sync)
        {
            HNode node = HCS.Find(mKey);
            if (node != null) node.Attributes.Remove("callback/draw segment");
        }
    }
}

public static class HICS
{
    /// <summary>No driver draws here: there is no surface (0).</summary>
    public static long HIC_Driver_Get_Surface(HIC_Rendition nr) { return 0; }

    /// <summary>No driver draws here: there is no graphics context (0).</summary>
    public static long HIC_Driver_Get_Graphics_Context(HIC_Rendition nr) { return 0; }
}
