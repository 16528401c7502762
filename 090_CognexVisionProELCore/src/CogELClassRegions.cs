/*
 * Links one classifier class to the area it covers, described either by a shape collection or by
 * an 8-bit grey mask image, with Mode choosing between them. Mode and mask changes raise
 * notifications with bits 1 and 2, matching SfMode and SfGetMaskData. SetMaskData stores a new
 * image built from its argument, and GetMaskData returns a new image built from the stored one.
 * The main constructor keeps the given class and shapes by reference, while the copy constructor
 * builds new ones from the source.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ELCore;

/// <summary>
/// Represents a region or mask associated with a <see cref="T:Cognex.VisionPro.ELCore.CogELClass" />
/// </summary>
[Serializable]
public class CogELClassRegions : CogSerializableChangedEventBase
{
    private const long Sf0 = 1L;

    public const long SfMode = 1L;

    private CogELClass mClass;

    private CogELClassRegionsModeConstants mMode;

    private CogELShapeCollection mShapes;

    private CogImage8Grey mMask;

    public CogELClass Class
    {
        get
        {
            return mClass;
        }
    }

    public CogELShapeCollection Shapes
    {
        get
        {
            return mShapes;
        }
    }

    public CogELClassRegionsModeConstants Mode
    {
        get
        {
            return mMode;
        }
        set
        {
            // Only Shapes and Mask are accepted, any other numeric enum value throws before state
            // changes, and an unchanged value raises no event.
            switch (value)
            {
                default:
                    throw new InvalidEnumArgumentException("Mode", (int)value, typeof(CogELClassRegionsModeConstants));
                case CogELClassRegionsModeConstants.Shapes:
                case CogELClassRegionsModeConstants.Mask:
                    if (value != mMode)
                    {
                        mMode = value;
                        OnChanged(1L);
                    }
                    break;
            }
        }
    }

    public CogImage8Grey GetMaskData()
    {
        if (mMask != null)
        {
            return new CogImage8Grey(mMask);
        }
        return null;
    }

    public const long SfGetMaskData = 2L;

    public void SetMaskData(CogImage8Grey value)
    {
        // Passing the stored instance returns without notification, which includes passing null
        // when no mask is set. A different image with equal pixels still raises bit 2.
        if (object.ReferenceEquals(mMask, value))
        {
            GC.KeepAlive(this);
            return;
        }
        CogImage8Grey maskCopy;
        if (value != null)
        {
            maskCopy = new CogImage8Grey(value);
        }
        else
        {
            maskCopy = null;
        }
        mMask = maskCopy;
        OnChanged(2L);
    }

    protected const long SfNextSf = 4L;

    protected CogELClassRegions(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    public CogELClassRegions(CogELClassRegions other)
    {
        if (other == null)
        {
            throw new ArgumentNullException("other");
        }
        // New CogELClass and CogELShapeCollection instances are built from the source's, so this
        // object holds neither of other's instances, though the class copy keeps the same ID.
        mClass = new CogELClass(other.mClass);
        mMode = other.mMode;
        mShapes = new CogELShapeCollection(other.mShapes);
        CogImage8Grey maskCopy;
        if (other.mMask != null)
        {
            maskCopy = new CogImage8Grey(other.mMask);
        }
        else
        {
            maskCopy = null;
        }
        mMask = maskCopy;
    }

    public CogELClassRegions(CogELClass elClass, CogELShapeCollection shapeCollection)
    {
        mMode = CogELClassRegionsModeConstants.Shapes;
        mMask = null;
        if (elClass == null)
        {
            throw new ArgumentNullException("elClass");
        }
        mClass = elClass;
        // A null collection becomes a new empty one, so objects built here never return null from
        // Shapes.
        if (shapeCollection == null)
        {
            mShapes = new CogELShapeCollection();
        }
        else
        {
            mShapes = shapeCollection;
        }
    }

    public CogELClassRegions(CogELClass elClass)
        : this(elClass, null)
    {
    }
}
