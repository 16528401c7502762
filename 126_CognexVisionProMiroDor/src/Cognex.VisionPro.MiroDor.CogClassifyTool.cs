using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.MiroDor.Exceptions;
using MivaNix.MiroDor;

namespace Cognex.VisionPro.MiroDor
{
    /// <summary>
    ///  A tool for classifying images.
    /// </summary>
    /// <remarks>
    ///  <para>You can pass the tool an image and it will return the class results of the classification,
    ///  with the highest scoring class available as an output.</para>
    /// </remarks>
    [Serializable()]
    [CogDefaultToolOutputTerminal(0, "VisionInteropTool.Result.ClassResults.Item[0].Class", "VisionInteropTool.Result.ClassResults.Item[0].Class")]
    [CogDefaultToolOutputTerminal(1, "VisionInteropTool.Result.ClassResults.Item[0].Score", "VisionInteropTool.Result.ClassResults.Item[0].Score")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [Editor("Cognex.VisionPro.MiroDor.CogClassifyEditV2, Cognex.VisionPro.MiroDor.Controls", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public class CogClassifyTool : PellaRioInteropToolBase
    {
        #region Constructors and Disposers

	/// <overload>
	/// Constructs a <see cref="CogClassifyTool"/>, optionally from another one.
        /// </overload>
        /// <summary>
        ///  Constructs a deep copy of another <see cref="CogClassifyTool"/>.
        /// </summary>
        /// <param name="other">
        ///  The <see cref="CogClassifyTool"/> to copy from.
        /// </param>
        public CogClassifyTool(CogClassifyTool other)
            : base(other)
            {
            }

        /// <summary>
        ///  Constructs a new <see cref="CogClassifyTool"/>.
        /// </summary>
        public CogClassifyTool()
            : base(new ClassifyTool())
        {
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Constructor in support of deserialization.
        /// </summary>
	/// <param name="info">serialization info</param>
	/// <param name="ctxt">streaming context</param>
	protected CogClassifyTool (SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Tool state bits start at 0x20 so they stay clear of lower bits the base tool may already
        /// use; InputImage is 0x20, VisionInteropTool 0x40, next free 0x80.
        /// </summary>
        private const long Sf0 = 0x20;
	/// <summary>
	///   Bit indicating whether the InputImage property has been set.
	/// </summary>
	public const long SfInputImage = Sf0;
	/// <summary>
	///   Bit indicating whether the VisionInteropTool property has been set.
	/// </summary>
	public const long SfVisionInteropTool = Sf0 << 0x01;
	/// <summary>
	///    This symbol is used internally to indicate the next available trainer state bit.
	/// </summary>
	protected new const long SfNextSf= Sf0 << 0x02;

        #endregion

        #region Operations

        /// <summary>
        ///  Runs the tool.
        /// </summary>
	public override void Run()
	{
            // Execution is left entirely to the base class, which drives the wrapped ClassifyTool.
            base.Run();
	}

	#endregion

        #region Input/Output Terminals

        /// <summary>
        ///  The input image.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.MaximumReflectionFilter)]
        public IPellaRioData InputImage
	{
	    // Store/access the value in the base object, but maintain a strongly typed
	    // property signature
	    set
	    {
		// Reassigning the same image object is a no-op, so no conversion runs and no state-changed
		// bit is raised for it.
		if(!ReferenceEquals(value, GetBaseInputImage()))
		{
		    // The interop tool is given a converted image before the base copy is stored, so both
		    // sides see the new input once SfInputImage is reported.
		    this.VisionInteropTool.InputImage = CogCoreConverters.MakeIImage(value);
		    SetBaseInputImage(value, SfInputImage);
		}
	    }

	    // Returns the original VisionPro object, not the converted image held by the interop tool.
	    get
	    {
		return GetBaseInputImage();
	    }
	}
        #endregion
	
        #region Properties

	/// <summary>  
        ///   The underlying Vision interop tool.
        /// </summary>	
        [CogFilterThreshold(CogFilterThresholdConstants.MaximumReflectionFilter)]
	public new ClassifyTool VisionInteropTool
	{
	    // The cast relies on the base tool having been built with a ClassifyTool, as both
	    // constructors ensure; any other type would throw InvalidCastException here.
	    get
	    {
		return (ClassifyTool)base.GetBaseVisionInteropTool();
	    }

	    set
	    {
		// Raising SfVisionInteropTool lets listeners tell a replaced interop tool apart from a
		// changed input image.
		base.SetBaseVisionInteropTool(value, SfVisionInteropTool);
	    }
	}

        #endregion

        #region Clone / Dispose / Finalize
        /// <summary>
        ///  Copy the current object.
        /// </summary>
        /// <returns>
        ///  A deep copy of the current object.
        /// </returns>
	 protected override object Clone()
	{
	    // A disposed tool cannot be copied, since the copy constructor would read released state.
	    if (mIsDisposed)
		throw (new ObjectDisposedException("Clone"));
	    return new CogClassifyTool(this);
	}
        #endregion

    }

}
