using System;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.StreetFinder
{
    /// <summary>
    /// All parameters necessary to execute a StreetFinder search.
    /// </summary>
    /// <remarks>
    /// The CogStreetFinder object contains the parameters necessary to run a StreetFinder. 
    /// </remarks>
    [Serializable]
    public partial class CogStreetFinder : CogSerializableChangedEventBase, IDisposable, ICloneable
    {
        //--------------------------------------------------------------------------
        // Private data members
        //--------------------------------------------------------------------------
        private int m_StreetMode = (int)CogStreetFinderStreetModeConstants.Non;
        /// <summary>
        /// The native pointer is not serialized. After deserialization it is null until something
        /// sets it, so the native-backed properties cannot be used before then.
        /// </summary>
        [NonSerialized()]
        private unsafe ccStreetFinderParams* m_norbelorStreetFinderParams;
        [NonSerialized()]
        private bool isDisposed;

        //--------------------------------------------------------------------------
        // Changed flags
        //--------------------------------------------------------------------------
        /// <summary>
        /// First bit in m_ChangedFlag signifying that the NominalStreetWidthX has changed
        /// </summary>
        public const long SfNominalStreetWidthX = 1L << 0;

        /// <summary>
        /// Second bit in m_ChangedFlag signifying that the NominalStreetWidthY has changed
        /// </summary>
        public const long SfNominalStreetWidthY = 1L << 1;

        /// <summary>
        /// Third bit in m_ChangedFlag signifying that the value of the RunMode property
        ///     has been changed.
        /// </summary>
        public const long SfRunMode = 1L << 2;

        /// <summary>
        /// Fourth bit in m_ChangedFlag signifying that the value of the MaxResults property
        ///     has been changed.
        /// </summary>
        public const long SfMaxResults = 1L << 3;

        /// <summary>
        /// Fifth bit in m_ChangedFlag signifying that the value of the StreetPolarity property
        ///     has been changed.
        /// </summary>
        public const long SfStreetPolarity = 1L << 4;

        /// <summary>
        /// Sixth bit in m_ChangedFlag signifying that the value of the NominalStreetWidth property
        ///     has been changed.
        /// </summary>
        public const long SfNominalStreetWidth = 1L << 5;

        /// <summary>
        /// Seventh bit in m_ChangedFlag signifying that the value of the EdgeSharpness property
        ///     has been changed.
        /// </summary>
        public const long SfEdgeSharpness = 1L << 6;

        /// <summary>
        /// Eighth bit in m_ChangedFlag signifying that the value of the NominalStreetWidthX
        ///     or NominalStreetWidthY properties has been changed.
        /// </summary>
        public const long SfSetNominalStreetWidths = 1L << 7;

        /// <summary>
        /// Ninth bit in m_ChangedFlag signifying that the value of the StreetMode property
        /// has been changed.
        /// </summary>
        public const long SfStreetMode = 1L << 8;

        /// <summary>
        /// First bit in m_ChangedFlag not used by this class. Derived class should use this bit
        /// as their base value when defining more bits to be used in their ChangedFlag member. 
        /// </summary>
        protected const long SfNextSf = 1L << 9;

        /// <summary>
        /// First flag
        /// </summary>
        private const long Sf0 = 1L;

        //--------------------------------------------------------------------------
        // Public properties
        //
        /// <summary>
        /// Gets the StreetFinder's run mode (wafer type).
        /// </summary>
        public CogStreetFinderWaferType RunMode
        {
            get
            {
                unsafe
                {
                    // RunMode and MaxResults are read-only here and come straight from the native
                    // parameter block.
                    return (CogStreetFinderWaferType)Module1.bap(m_norbelorStreetFinderParams);
                }
            }
        }

        /// <summary>
        /// Sets and gets the StreetFinder's street extraction mode.
        /// </summary>
        public CogStreetFinderStreetModeConstants StreetMode
        {
            get
            {
                return (CogStreetFinderStreetModeConstants)m_StreetMode;
            }
            set
            {
                // Enum.IsDefined rejects values that are not declared members, including combined
                // bit values.
                if (Enum.IsDefined(typeof(CogStreetFinderStreetModeConstants), value) == false)
                {
                    throw new InvalidEnumArgumentException();
                }
                else
                {
                    // OnChanged fires only on a real change, so setting the same value again
                    // raises no event.
                    if ((int)value != m_StreetMode)
                    {
                        m_StreetMode = (int)value;
                        OnChanged(SfStreetMode);
                    }
                }
            }
        }

        /// <summary>
        /// Sets and gets the StreetFinder's street polarity parameter.
        /// </summary>
        public CogStreetFinderStreetPolarity Polarity
        {
            get
            {
                unsafe
                {
                    return (CogStreetFinderStreetPolarity)Module1.bar(m_norbelorStreetFinderParams);
                }
            }
            set
            {
                if (Enum.IsDefined(typeof(CogStreetFinderStreetPolarity), value) == false)
                {
                    throw new InvalidEnumArgumentException();
                }
                else
                {
                    unsafe
                    {
                        // The native value is compared first so that setting the same polarity
                        // again neither writes nor raises a change event.
                        if ((int)value != (int)Module1.bar(m_norbelorStreetFinderParams))
                        {
                            Module1.bar(m_norbelorStreetFinderParams, (ccStreetFinderDefs.streetPolarity) value);
                            OnChanged(SfStreetPolarity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets and gets the StreetFinder's EdgeSharpness parameter. 
        /// The value must be greater than zero.
        /// </summary>
        public double EdgeSharpness
        {
            get
            {
                unsafe
                {
                    return Module1.baq(m_norbelorStreetFinderParams);
                }
            }
            set
            {
                // Zero and negative values are rejected. NaN passes this test, because a
                // comparison with NaN is false.
                if (value <= 0)
                {
                    throw new ArgumentException("Sharpness must be > 0");
                }
                else
                {
                    unsafe
                    {
                        // Exact double comparison, so a value that differs only by rounding still
                        // counts as a change and raises the event.
                        if (value != Module1.baq(m_norbelorStreetFinderParams))
                        {
                            Module1.baq(m_norbelorStreetFinderParams, value);
                            OnChanged(SfEdgeSharpness);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the max number of results returned from Execute. 
        /// </summary>
        public int MaxResults
        {
            get
            {
                unsafe
                {
                    return Module1.bas(m_norbelorStreetFinderParams);
                }
            }
        }

        private void Destruct()
        {
            __dispose();
        }

        /// <summary>
        /// Safe to call more than once: the isDisposed flag and the null check stop the native
        /// block from being freed twice.
        /// </summary>
        private void __dispose()
        {
            if (!this.isDisposed)
            {
                // Free unmanaged memory
                unsafe
                {
                    if (m_norbelorStreetFinderParams != null)
                    {
                        // Release the native parameter block
                        Module1.delete((void*)m_norbelorStreetFinderParams, 72ul);
                    }
                    // The pointer is set to null after the free so that later property reads
                    // cannot reach freed memory.
                    m_norbelorStreetFinderParams = null;
                }
                this.isDisposed = true;
            }
        }

        #region Cloning

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        protected virtual object Clone()
        {
            return new CogStreetFinder(this);
        }
        #endregion Cloning

        //--------------------------------------------------------------------------
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches end up in __dispose; the split only keeps the usual dispose pattern,
            // under which the finalizer path must not touch managed objects.
            if (disposing)
            {
                // Destructor has been called explicedly!
                // Free managed resources!
                Destruct();
            }
            else
            {
                // Finalization process!
                // NEVER TOUCH MANAGED OBJECTS
                __dispose();
            }
        }

        //--------------------------------------------------------------------------
        public sealed override void Dispose()
        {
            Dispose(true);
            // The native block has already been freed, so the finalizer is not needed and is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the native block if Dispose was never called.
        /// </summary>
        ~CogStreetFinder()
        {
            Dispose(false);
        }

    }
}
