/*
 * Wraps a native ColorMatch object whose state, including weights, metric type, region mode,
 * sorting flag and model color collection, lives entirely on the native side. The wrapper holds
 * only an interop handle. Every member first checks that handle and throws ObjectDisposedException
 * when it is null, passes ToHandle(this) to the matching InteropSupport function, calls
 * ThrowIfError on the returned status, and converts any out result back to a managed object.
 * Change notification is routed through EventManager with InteropSupport.ChangedEvent as the
 * adapter. Equality and hashing are based on the native address, so two wrappers around the same
 * native object compare equal.
 */
using Rbbt = Cognex.Rbbt;
namespace MivaNix.Color
{
    using System;

    /// <summary>
    /// The ColorMatch tool enables you to evaluate the similarity of regions of a color image 
    /// to one or more model colors in ColorSpace coordinates. Examples include defect 
    /// inspection, where the color of the region under consideration is compared to a specified 
    /// good color (or colors), and label verification, where the color of a region is evaluated 
    /// for consistency.
    /// </summary>
    public sealed partial class ColorMatch : ChangedEventShareableBase, Rbbt.IObject
    {
        /// <summary>
        /// The only managed state. It is set once by either constructor, and every member treats a
        /// null value as disposed.
        /// </summary>
        private Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Every null check in this class goes through this property, so it must keep returning the
        /// field.
        /// </summary>
        public override Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Each Sf constant is a distinct power of two, so the constants can be OR'd into a mask
        /// without overlap; for example, SfWeight0 | SfRegionMode is 2 | 16 = 18.
        /// </summary>
        public const long SfMatchScoreMetricType = 1L;
        public const long SfWeight0 = 2L;
        public const long SfWeight1 = 4L;
        public const long SfWeight2 = 8L;
        public const long SfRegionMode = 16L;
        public const long SfSortResultSetByScores = 32L;
        public const long SfColorCollection = 64L;

        /// <summary>
        /// Both add and remove pass subscriber id 0L. Removal finds the subscription by that id
        /// together with the handler value, so the two accessors must keep using the same id.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The type argument tells EventManager to use InteropSupport.ChangedEvent to
                // bridge this subscription to native code.
                Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// No range check is made here; any value the native object rejects is reported as an
        /// exception by ThrowIfError.
        /// </summary>
        public double Weight0
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The value exists only in native memory, so each read crosses the interop
                // boundary instead of returning a cached copy.
                InteropSupport.MivaNix_Color_ColorMatch_Get_Weight0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val).ThrowIfError();
                return val;
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The write goes straight to the native object, and nothing is stored on the
                // managed side.
                InteropSupport.MivaNix_Color_ColorMatch_Set_Weight0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public double Weight1
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_Weight1(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val).ThrowIfError();
                return val;
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // Same pass-through as Weight0: native validation only, with failures raised by
                // ThrowIfError.
                InteropSupport.MivaNix_Color_ColorMatch_Set_Weight1(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public double Weight2
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_Weight2(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double val).ThrowIfError();
                return val;
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // Same pass-through as Weight0: native validation only, with failures raised by
                // ThrowIfError.
                InteropSupport.MivaNix_Color_ColorMatch_Set_Weight2(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// This parameter determines how the match score is calculated from the measured distances. 
        /// Distance scores represent the distance in the ColorSpace of the candidate region from each of the models.
        /// The smaller the distance, the smaller the total score and the better the match; that is, a total score of 0 is 
        /// a perfect match.
        /// </summary>
        public ColorMatchScoreMetricTypeConstants MatchScoreMetricType
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_MatchScoreMetricType(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out ColorMatchScoreMetricTypeConstants val).ThrowIfError();
                return val;
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The enum value is marshalled as-is, so any validation of out-of-range values
                // happens natively.
                InteropSupport.MivaNix_Color_ColorMatch_Set_MatchScoreMetricType(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public RegionModeConstants RegionMode
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_RegionMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out RegionModeConstants val).ThrowIfError();
                return val;
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // As with the metric type, the enum is passed unchecked, and ThrowIfError reports
                // a rejected value.
                InteropSupport.MivaNix_Color_ColorMatch_Set_RegionMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// A value indicating whether or not the results, when sorted, are in order from the 
        /// lowest total score to the highest total score.
        /// </summary>
        public bool SortResultSetByScores
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_SortResultSetByScores(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool val).ThrowIfError();
                return val;
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The bool crosses as one byte, as declared in InteropSupport.
                InteropSupport.MivaNix_Color_ColorMatch_Set_SortResultSetByScores(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The collection of colors used to determine a ColorMatch Tool result.
        /// This must contain at least one model color to successfully execute
        /// the ColorMatch Tool.
        /// </summary>
        public SimpleColorCollection ColorCollection
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_ColorCollection(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Rbbt.Interop.InstanceData val).ThrowIfError();
                // Each read converts the native instance data through Conversion.GetObject.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.SimpleColorCollection>(val);
            }
            set
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The collection's native handle is what gets stored; the managed
                // SimpleColorCollection object itself is not kept by this wrapper.
                InteropSupport.MivaNix_Color_ColorMatch_Set_ColorCollection(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only here; the value changes only through SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_Color_ColorMatch_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int val).ThrowIfError();
                return val;
            }
        }

        /// <summary>
        /// Neither input is checked on the managed side; both are unwrapped with ToHandle. Failures
        /// such as an empty ColorCollection are reported natively and raised by ThrowIfError.
        /// </summary>
        public ColorMatchResultSet Execute(Image24PlanarColor inputImage, MivaNix.IRegion region)
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Color_ColorMatch_Execute_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), out Rbbt.Interop.InstanceData _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.ColorMatchResultSet>(_OutResult_);
        }

        /// <summary>
        /// Call this once for each earlier SuspendChangedEvent; the native side both resumes
        /// notification and raises Changed.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Color_ColorMatch_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Changed notifications stay held natively until ResumeAndRaiseChangedEvent is called.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Color_ColorMatch_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Color_ColorMatch_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Rbbt.Interop.InstanceData _OutResult_).ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        public override string ToString()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_Color_ColorMatch_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out System.IntPtr _OutResult_).ThrowIfError();
            // The native pointer is turned into a managed string, and the string text comes
            // entirely from native code.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode()
        {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Hashing the native address keeps GetHashCode consistent with Equals, which compares
            // the same address.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses, so only another ColorMatch around the same native
        /// object counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ColorMatch other)) { return false; }
            // The hash comparison is a quick reject; the address comparison makes the final
            // decision.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ColorMatch a, ColorMatch b)
        {
            // Two nulls are equal, and a null left side with a non-null right side is not. A
            // non-null left side defers to Equals, which returns false for null because of the
            // type pattern.
            if ((object)a == null) { return (object)b == null; }
            return a.Equals(b);
        }

        public static bool operator !=(ColorMatch a, ColorMatch b)
        {
            return !(a == b);
        }

        /// <summary>
        /// ColorMatch() constructor.
        /// </summary>
        public ColorMatch()
        {
            Rbbt.Interop.InstanceData _OutResult_;
            InteropSupport.MivaNix_Color_ColorMatch_Construct_(out _OutResult_).ThrowIfError();
            _interopHandle = new Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts an existing handle without creating a native object and without checking it for
        /// null, so a null handle makes every member throw ObjectDisposedException.
        /// </summary>
        internal ColorMatch(Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
    }
}
