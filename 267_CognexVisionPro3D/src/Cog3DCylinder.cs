/*
 * Wraps a native cylinder pointer and keeps the start circle as a separate managed object. Each
 * time the native pointer is requested, the managed circle is first written into the native
 * cylinder, so native code always sees the latest circle edits. GetNORBELORShape hands out the
 * same pointer typed as the base shape. ToString reads height, shape state and the start circle's
 * center, radius and normal.
 */
using System;
using Cognex.VisionPro;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
namespace Cognex.VisionPro3D;
/// <summary>
/// A cylinder (a volume that is the base circle swept by the length of the <see cref="P:Cognex.VisionPro3D.Cog3DCylinder.Height" /> property).
/// </summary>
[Serializable]
public partial class Cog3DCylinder : Cog3DShapeBase, ICog3DShape, ICog3DCurve, ICog3DSurface, ICog3DVolume, IDisposable
{
    [NonSerialized]
    private bool mIsDisposed;

    [NonSerialized]
    private unsafe cc3DCylinder* mNorbelorPtr;

    /// <summary>
    /// May be null; in that case no circle is pushed and the native cylinder keeps its own start
    /// circle.
    /// </summary>
    [NonSerialized]
    private Cog3DCircle mStartCircle;

    internal unsafe cc3DCylinder* GetNORBELOR()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("GetNORBELOR");
        }
        if (mNorbelorPtr == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        // Syncing here, not when the circle is edited, means every native use goes through the
        // update first.
        UpdateNORBELORStartCircle();
        return mNorbelorPtr;
    }

    internal unsafe override cc3DShape* GetNORBELORShape()
    {
        return (cc3DShape*)GetNORBELOR();
    }

    internal unsafe void UpdateNORBELORStartCircle()
    {
        // Checked again here because this method is internal and can be called directly, not only
        // through GetNORBELOR.
        if (mNorbelorPtr == null)
        {
            throw new Cog3DInternalErrorException("Internal error");
        }
        Cog3DCircle cog3DCircle = mStartCircle;
        if ((object)cog3DCircle != null)
        {
            // Copies the managed circle's native data into the native cylinder.
            Module1.fqf(mNorbelorPtr, cog3DCircle.GetNORBELOR());
        }
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    public override string ToString()
    {
        if (mIsDisposed)
        {
            throw new ObjectDisposedException("ToString");
        }
        // Throws if disposed before any property is read, so the text is never built from released
        // data.
        string text = "  Cog3DCylinder: " + Environment.NewLine + "  Height: ";
        double height = Height;
        string text2 = text + height.ToString() + Environment.NewLine + "  ShapeState " + ShapeState.ToString() + Environment.NewLine + "  StartCircle: " + Environment.NewLine + "  Center: ";
        Cog3DVect3 center = StartCircle.Center;
        text2 = text2 + center.ToString() + Environment.NewLine + "  Radius: ";
        double radius = StartCircle.Radius;
        text2 = text2 + radius.ToString() + Environment.NewLine + "  Normal: ";
        Cog3DVect3 normal = StartCircle.Normal;
        return text2 + normal.ToString() + Environment.NewLine;
    }

    protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool toDispose)
    {
        if (toDispose)
        {
            ReleaseManaged();
            return;
        }
        ReleaseUnmanaged();
    }

    /// <summary>
    /// Sealed so that subclasses change disposal only through Dispose(bool).
    /// </summary>
    public sealed override void Dispose()
    {
        Dispose(toDispose: true);
        GC.SuppressFinalize(this);
    }
}
