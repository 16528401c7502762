using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.MiroDor
{
    /// <summary>
    /// A read-only collection of CogSegmentResult objects.
    /// </summary>
    [
    Serializable(),
    DefaultMember("Item"),
    ]
    public class CogSegmentResults :
        CogReadOnlyCollection<CogSegmentResult>
    
    {
        #region Constructors
        /// <summary>
        /// Builds the wrapper from a wrapped-library result set. A null source gives an empty
        /// collection.
        /// </summary>
        internal CogSegmentResults(MivaNix.ELCore.SegmentResults vsrc) :
        // NOTE:  this module-internal constructor builds a CogSegmentResults from 
        // a valid Vision SegmentResults.
        base(MakeList(vsrc)) {}
        
        internal CogSegmentResults (List<CogSegmentResult> src) : base(src) {}
        
        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogSegmentResults(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt) {}
        /// <summary>
        /// Construct a new collection with a deep copy of the other collection.
        /// </summary>
        /// <param name="other"> The collection you are copying from.  </param>
        public CogSegmentResults(CogSegmentResults other)
        {
            // Copies each item with its own copy constructor, so the new collection shares no
            // result objects with the source.
            if (other == null) throw new ArgumentNullException("other");
            List<CogSegmentResult> newList = new List<CogSegmentResult>();
            foreach (CogSegmentResult r in other.mInnerList)
                newList.Add(new CogSegmentResult(r));
            // Sets the inner list directly because this constructor does not chain to a
            // list-taking base constructor.
            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogSegmentResult>(newList);
        }
        #endregion

        #region Vision Interop
        /// <summary>
        /// Converts every item of the wrapped collection, keeping the original order.
        /// </summary>
        private static List<CogSegmentResult> MakeList(MivaNix.ELCore.SegmentResults vsrc)
        {
            // A null source counts as zero items, so the result is an empty list rather than an
            // exception.
            int nSrc = (vsrc == null) ? 0 : vsrc.Count;

            // Go up item by item, doing the usual things.
            List<CogSegmentResult> list = new List<CogSegmentResult>();
            for (int i = 0; i < nSrc; ++i)
            {
                // The "as" cast gives null for any item that is not a SegmentResult. That null is
                // still passed on to the CogSegmentResult constructor.
                MivaNix.MiroDor.SegmentResult r =
                    vsrc.GetItem(i) as MivaNix.MiroDor.SegmentResult;
                list.Add(new CogSegmentResult(r));
            }
            return list;
        }
        #endregion
    }
    
    /*==============================================================;*/

    /// <summary>
    /// The CogSegmentTool wraps tools whose classes are defined in MivaNix.MiroDor.
    /// The CogSegmentTool has an editor which uses the tool property to determine what UI to show.
    /// </summary>
    [
    Serializable(),
    Editor(
        "Cognex.VisionPro.MiroDor.CogSegmentEditV2, Cognex.VisionPro.MiroDor.Controls",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
    )
    ]
    [
    CogDefaultToolInputTerminal(0, "InputImage", "InputImage"),
    CogDefaultToolOutputTerminal(0, "Results.Item[0].Class", "Results.Item[0].Class"),
    CogDefaultToolOutputTerminal(1, "Results.Item[0].Heatmap", "Results.Item[0].Heatmap")
    ]
    public class CogSegmentTool : PellaRioInteropToolBase
    {
        #region Stock flags
        /// <summary>First flag of this class.</summary>
        private const long Sf0 = 32L;
        /// <summary>Flag used to indicate that the InputImage has been modified.</summary>
        public const long SfInputImage           = Sf0 << 0;
        /// <summary>Flag used to indicate that the VisionInteropTool has been modified.</summary>
        public const long SfVisionInteropTool    = Sf0 << 1;
        /// <summary>Flag used to indicate that the Results has been modified.</summary>
        public const long SfResults              = Sf0 << 2;
        /// <summary>Flag for next higher level class.</summary>
        protected new const long SfNextSf           = Sf0 << 3;
        #endregion

        #region Construction & disposal
        /// <summary>Constructor given serialization</summary>
        /// <param name="info"> SerializationInfo block from which to construct a CogSegmentTool</param>
        /// <param name="ctxt">StreamingContext from which construction is happening.</param>
        protected CogSegmentTool(
            SerializationInfo info,
            StreamingContext ctxt
            ) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Create a new instance of CogSegmentTool which is a deep copy of other.
        /// </summary>
        /// <param name="other">The CogSegmentTool object to copy.</param>
        public CogSegmentTool(CogSegmentTool other)
        : base(other)
        {
            // Starts with no results, so a source that has not run yields a copy that has not run
            // either.
            mResults = null;
            bool ok = false;
            try
            {
                if (other.mResults == null)
                {
                    ok = true;
                    return; //nothing more to do
                }
                // Copies the results deeply, so running either tool later leaves the other's
                // results untouched.
                mResults = new CogSegmentResults(other.mResults);
                ok = true;
            }
            finally
            {
                // If the results copy throws, this releases what base(other) already acquired
                // before the exception leaves the constructor. It calls base.Dispose directly, not
                // this class's Dispose.
                if (ok == false)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Free the managed resources
        /// </summary>
        /// <param name="disposing">if true, clean up managed resources</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Managed results are released only on an explicit dispose. From the finalizer, only
            // the base class cleans up.
            if (disposing)
            {
                try
                {
                    FreeManagedResources();
                }
                finally
                {
                    // Runs even if freeing the managed resources throws, so base cleanup is never
                    // skipped.
                    base.Dispose(true);
                }
            }
            else
            {
                //don't do the managed resources when this routine is called from the finalizer
                base.Dispose(false);
            }
        }

        private void FreeManagedResources()
        {
            mResults = null;
        }
        #endregion

        #region Running
        /// <summary>
        /// Run the tool on the InputImage.
        /// <para>May throw an exception.</para>
        /// </summary>
        public override void Run()
        {
            base.Run();
        }
        #endregion

        #region public Properties
        /// <summary>
        /// Gets and sets the input image.
        /// <para>The input can be null.</para>
        /// <para>Setting the input image causes the Ran property to be set to false.</para>
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Preferred)]
        public IPellaRioData InputImage
        {
            get { return this.GetBaseInputImage(); }
            set
            {
                // Assigning the same reference again does nothing, so no change event fires and
                // Ran is left alone.
                if (!ReferenceEquals(value, GetBaseInputImage()))
                {
                    // Hands the converted image to the wrapped tool before recording it on the
                    // base. If the conversion throws, neither side changes.
                    this.VisionInteropTool.InputImage = CogCoreConverters.MakeIImage(value);
                    this.SetBaseInputImage(value, SfInputImage);
                }
            }
        }

        /// <summary>Gets and sets the tool property.</summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Preferred)]
        public MivaNix.MiroDor.SegmentTool VisionInteropTool
        {
            // Throws InvalidCastException if the base holds a tool of any other type.
            get { return (MivaNix.MiroDor.SegmentTool)GetBaseVisionInteropTool(); }
            set
            {
                SetBaseVisionInteropTool(value, SfVisionInteropTool);
            }
        }

        /// <summary>
        /// A set of objects that represent the summarized run-time results of the tool.
        /// <para>
        /// Valid after Run() sucessfully completes.
        /// </para>
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Preferred)]
        public CogSegmentResults Results
        {
            get
            {
                // Reading results after disposal throws instead of returning stale or null data.
                if (mIsDisposed) throw new ObjectDisposedException("Results");

                return mResults;
            }
        }
        #endregion

        #region Protected methods
        ///<summary>Clones the tool. </summary>
        protected override Object Clone()
        {
            if (mIsDisposed) throw new ObjectDisposedException("Clone");

            return new CogSegmentTool(this);
        }
        #endregion

        #region Internals
        /// <summary>
        /// Results are marked runtime-only and are rebuilt by each run.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.RuntimeOnly)]
        private CogSegmentResults mResults = null;

        /// <summary>
        /// For internal use only.  This method is not supported.  Use Run instead.
        /// </summary>
        /// <param name="msg">Description of how the tool ran.</param>
        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            CogSegmentResults newResults;

            if (mIsDisposed) throw new ObjectDisposedException("CogSegmentTool::InternalRun");

            // Records whether results existed before this run. Old non-null results always count
            // as a change, even if the new ones are the same.
            bool resAlloc = (this.mResults == null);
            bool resChange = !resAlloc;

            // Clearing first means that if the base run throws, no results from an earlier run are
            // left behind.
            this.mResults = null;   // to preserve this aspect of run
            CogToolResultConstants status = base.InternalRun(ref msg);

            // Results are taken from the wrapped tool even when the status reports a failure, as
            // long as the wrapped tool still holds results.
            if (VisionInteropTool.Results != null)
                newResults = new CogSegmentResults(this.VisionInteropTool.Results);
            else
                newResults = null;

            this.mResults = newResults;

            // Determine whether it changed and fire a changed event if so.  If the
            // pointer didn't change, but from null to non-null was a change, fire.
            if (resChange || (resAlloc && newResults != null))
                OnChanged(SfResults);

            return status;
        }
        #endregion
    }
}
