using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.MiroDor
{
    /// <summary>
    /// The CogOCRTool wraps tools whose classes are defined in MivaNix.MiroDor.
    /// The CogOCRTool has an editor which uses the tool property to determine what UI to show.
    /// </summary>
    [
    Serializable(),
    Editor(
        "Cognex.VisionPro.MiroDor.CogOCREditV2, Cognex.VisionPro.MiroDor.Controls",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
    )
    ]
    [
    CogDefaultToolInputTerminal(0, "InputImage", "InputImage"),
    CogDefaultToolOutputTerminal(0, "Result.ResultString", "Result.ResultString")
    ]
    public class CogOCRTool : PellaRioInteropToolBase
    {
        /// <summary>Constructor given serialization</summary>
        /// <param name="info"> SerializationInfo block from which to construct a CogOCRTool</param>
        /// <param name="context">StreamingContext from which construction is happening.</param>
        protected CogOCRTool(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Create a new instance of CogOCRTool which is a deep copy of other.
        /// </summary>
        /// <param name="other">The CogOCRTool object to copy.</param>
        public CogOCRTool(CogOCRTool other)
        : base(other)
        {
            // Starts with no result, so a source that has not run yields a copy that has not run
            // either.
            mResult = null;
            bool ok = false;
            try
            {
                if (other.mResult == null)
                {
                    ok = true;
                    return; //nothing more to do
                }
                // Copies the result deeply, so the two tools never share result objects.
                mResult = new CogOCRResult(other.mResult);
                ok = true;
            }
            finally
            {
                // If copying the result throws, this releases what base(other) acquired. It calls
                // base.Dispose directly, not this class's Dispose.
                if (ok == false)
                    base.Dispose(true);
            }
        }
        ///<summary>
        /// Constructs a default tool with a new VisionInteropTool. 
        /// </summary>
        public CogOCRTool()
        : base(new MivaNix.MiroDor.OCRTool())
        {
        }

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

        #region Stock flags
        /// <summary>First flag of this class.</summary>
        private const long Sf0 = 32L;
        /// <summary>Flag used to indicate that the InputImage has been modified.</summary>
        public const long SfInputImage          = Sf0 << 0;
        /// <summary>Flag used to indicate that the VisionInteropTool has been modified.</summary>
        public const long SfVisionInteropTool   = Sf0 << 1;
        /// <summary>Flag used to indicate that the Result has been modified.</summary>
        public const long SfResult              = Sf0 << 2;
        /// <summary>Flag for next higher level class.</summary>
        protected new const long SfNextSf       = Sf0 << 3;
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
            get { return GetBaseInputImage(); }
            set
            {
                // Assigning the same reference again does nothing, so no change event fires.
                if (!ReferenceEquals(value, GetBaseInputImage()))
                {
                    // The wrapped tool receives the image before the base records it, so a failed
                    // conversion changes neither side.
                    this.VisionInteropTool.InputImage = CogCoreConverters.MakeIImage(value);
                    this.SetBaseInputImage(value, SfInputImage);
                }
            }
        }
        
        /// <summary>Gets and sets the tool property.</summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.Preferred)]
        public MivaNix.MiroDor.OCRTool VisionInteropTool
        {
            // Throws InvalidCastException if the base holds a tool of any other type.
            get { return (MivaNix.MiroDor.OCRTool)GetBaseVisionInteropTool(); }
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
        public CogOCRResult Result
        {
          get
          {
            // Reading the result after disposal throws.
            if (mIsDisposed) throw new ObjectDisposedException("Result");
            
            return mResult;
          }
        }
        #endregion

        #region Protected methods
        ///<summary>Clones the tool. </summary>
        protected override Object Clone()
        {
            if (mIsDisposed) throw new ObjectDisposedException("Clone");

            return new CogOCRTool(this);
        }
        #endregion
        
        #region Internals
        [CogSerializationOptions(CogSerializationOptionsConstants.RuntimeOnly)]
        private CogOCRResult mResult = null;

        /// <summary>
        /// For internal use only.  This method is not supported.  Use Run instead.
        /// </summary>
        /// <param name="msg">Description of how the tool ran.</param>
        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            CogOCRResult newResult;

            if (mIsDisposed) throw new ObjectDisposedException("CogOCRTool::InternalRun");

            // A previous non-null result always counts as a change. A null result that stays null
            // fires no event.
            bool resAlloc = (this.mResult == null);
            bool resChange = !resAlloc;

            // Clearing first means that if the base run throws, no result from an earlier run is
            // left behind.
            this.mResult = null;   // to preserve this aspect of run
            CogToolResultConstants status = base.InternalRun(ref msg);

            // The result is taken whenever the wrapped tool holds one, whatever status the run
            // returned.
            if (VisionInteropTool.Results != null)
                newResult = new CogOCRResult(this.VisionInteropTool.Results);
            else
                newResult = null;

            this.mResult = newResult;

            // Determine whether it changed and fire a changed event if so.  If the
            // pointer didn't change, but from null to non-null was a change, fire.
            if (resChange || (resAlloc && newResult != null))
                OnChanged(SfResult);

            return status;
        }
        #endregion
    }
}
