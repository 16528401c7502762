/*
 * Holds a named tolerance for a range image cross-section: an enabled flag plus a Min/Max range
 * that is always kept ordered so Min never exceeds Max. Each setter reports which values changed
 * through OnChanged, using the Sf bit flags. After Dispose, every property getter and setter
 * throws ObjectDisposedException, though isAngle still answers.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro3D
{
    [Serializable]
    public class Cog3DRangeImageCrossSectionTolerance : CogSerializableChangedEventBase, IDisposable
    {
        /// <summary>
        /// Each change flag is a single bit, so flags can be combined with | and tested separately.
        /// </summary>
        const long Sf0 = 1;
        public const long SfEnabled  = Sf0<<0;
        public const long SfMin = Sf0<<1;
        public const long SfMax = Sf0<<2;
        /// <summary>
        /// The first free bit, where derived classes can start their own change flags without
        /// colliding with these three.
        /// </summary>
        protected const long SfNextSf = Sf0<<3;

        /// <summary>
        /// Deserialization constructor; all restoring is left to the base class.
        /// </summary>
        protected Cog3DRangeImageCrossSectionTolerance(SerializationInfo Info, StreamingContext Ctxt)
                :base(Info, Ctxt)
        {
        }
        /// <summary>
        /// Not saved with the object, so disposal only affects the instance it was called on.
        /// </summary>
        [NonSerialized] bool mIsDisposed = false;
        bool mEnabled = false;
        double mMin = 0.0;
        double mMax = 0.0;
        string mName;

        /// <summary>
        /// Copies name, enabled state and range but not disposal state; the source's own disposal
        /// is not checked.
        /// </summary>
        public Cog3DRangeImageCrossSectionTolerance(Cog3DRangeImageCrossSectionTolerance other)
        {
            if(ReferenceEquals(other, null))
                throw new ArgumentNullException("other");

            this.mName = other.mName;

            mEnabled  = other.mEnabled;
            mMin = other.mMin;
            mMax = other.mMax;
        }

        public Cog3DRangeImageCrossSectionTolerance(string name)
        {
            mName = name;
        }

        /// <summary>
        /// Only sets the flag; no other resources are released.
        /// </summary>
        void gdm()
        {
            if (!mIsDisposed)
            {
                mIsDisposed = true;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Basic)]
        public string Name
        {
            // The name is set only by a constructor, so it stays fixed for the object's lifetime.
            get
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException("Name");
                return mName;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Basic)]
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException("Enabled");
                return mEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException("Enabled");
                // Unlike Min and Max, this raises a change notification even when the value is
                // unchanged.
                mEnabled = value;
                OnChanged(SfEnabled);
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.AdvancedNumeric)]
        public double Min
        {
            get
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException("Min");
                return mMin;
            }
            set
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException("Min");
                // Assigning the current value raises no notification.
                if(mMin != value)
                {
                    mMin = value;
                    // Pulls Max up to keep the range ordered. For example, with Min 0 and Max 5,
                    // setting Min to 8 makes Max 8 and raises SfMin | SfMax.
                    if(mMax < value)
                    {
                        mMax = value;
                        OnChanged(SfMin | SfMax);
                    }
                    else
                        OnChanged(SfMin);
                }
            }
        }


        [CogFilterThreshold(CogFilterThresholdConstants.AdvancedNumeric)]
        public double Max
        {
            get
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException(" Max");
                return mMax;
            }
            set
            {
                if(mIsDisposed)
                    throw new ObjectDisposedException("Max");
                if(mMax != value)
                {
                    mMax = value;
                    // Pulls Min down to keep the range ordered. For example, with Min 3 and Max 5,
                    // setting Max to 1 makes Min 1 and raises both flags.
                    if(mMin > value)
                    {
                        mMin = value;
                        OnChanged(SfMin | SfMax);
                    }
                    else
                        OnChanged(SfMax);
                }
            }
        }

        /**
         * 判断 Cog3DRangeImageCrossSectionTolerance 对象的 Name 属性是否等于 "Angle"
         * 如果是, 则返回 true, 否则返回 false
         * 
         * @return 如果 Name 属性等于 "Angle" 返回 true, 否则返回 false
         */
        [CogFilterThreshold(CogFilterThresholdConstants.AdvancedNumeric)]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isAngle()
        {
            bool lb;
            // This is an exact, case-sensitive match, and it does not check whether the object is
            // disposed.
            if (mName == "Angle")
                lb = true;
            else
                lb = false;

            return lb;
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Disposal work runs only on the explicit Dispose path, not when called with false.
            if (A_0)
            {
                gdm();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime no finalizer needs to run for an object already disposed.
            GC.SuppressFinalize(this);
        }
    }
}
