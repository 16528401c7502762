using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Security.Permissions;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

using System.Runtime.ExceptionServices;
#region CogIDTool

namespace Cognex.VisionPro.ID
{
    /// <summary>
    /// Provides methods and properties used to read 1D barcodes, 2D symbols, 2D stacked 
    /// codes, and 3D symbols.
    /// </summary>
    /// <remarks>Configure the properties specified in the Category_Inputs category 
    /// of the CogIDTool property grid, which are required to run the tool, in the code 
    /// editor or in the CogRecordDisplay control.
    /// 
    /// The following table identifies how to set up the required input data in the code editor 
    /// or the <b>CogRecordDisplay</b> (CRD) control. The table lists the data type for each input, the 
    /// item name you use to configure these inputs, and the 
    /// properties to set on the subject object.
    /// <p>
    /// <table border=1 cellspacing=0 cellpadding=2 width="100%">
    /// <tr><td valign="top" width="33%" bgcolor="#B7CEFF">Unit</td><td valign="top" colspan="3">CogIDTool</td></tr>
    /// <tr><td valign="top" width="33%" bgcolor="#B7CEFF">Property Category</td><td valign="top" colspan="3">Inputs</td></tr>
    /// <tr><td valign="top" width="33%" bgcolor="#B7CEFF">Data Type</td><td valign="top" width="33%" bgcolor="#B7CEFF">Item Name </td><td valign="top" width="33%" bgcolor="#B7CEFF">Code Editor</td><td valign="top" width="34%" bgcolor="#B7CEFF">CRD</td></tr>
    /// <tr><td valign="top">CogImage<i>xx</i>Root or derived from CogImageBase type</td><td valign="top">InputImage</td><td valign="top">myCogIDTool.<br>InputImage</td><td valign="top">myCogRecordDisplay.Subject.<br>InputImage</td></tr>
    /// <tr><td valign="top">ICogRegion or ICogRegionContour</td><td valign="top">Region</td><td valign="top">myCogIDTool.<br>Region</td><td valign="top">myCogRecordDisplay.Subject.<br>Region</td></tr>
    /// <tr><td valign="top">CogID</td><td valign="top">RunParams</td><td valign="top">myCogIDTool.<br>RunParams</td><td valign="top">myCogRecordDisplay.Subject.<br>RunParams</td></tr>
    /// </table>
    /// 
    /// <br>You can run the tool without specifying the items listed above, but it is not
    /// valuable to do so because no useful data is produced. For more information, see the Remarks 
    /// section of CogIDTool Class.
    /// </p>
    /// The following table identifies the result data stored in the CogIDResult property and the code you use 
    /// to specify the data in the code editor and the CRD. The table lists the object name, data type, 
    /// and the code you use to specify the data.
    /// <p>
    /// <table border=1 cellspacing=0 cellpadding=2 width="100%">
    /// <tr><td valign="top" width="33%" bgcolor="#B7CEFF">Unit</td><td valign="top" colspan="3">CogIDTool</td></tr>
    /// <tr><td up="top" width="33%" bgcolor="#B7CEFF">Property Category</td><td valign="top" colspan="3">Outputs</td></tr>
    /// <tr><td valign="top" width="33%" bgcolor="#B7CEFF">Data Type</td><td valign="top" width="33%" bgcolor="#B7CEFF">Object Name </td><td valign="top" width="33%" bgcolor="#B7CEFF">Code Editor</td><td valign="top" width="34%" bgcolor="#B7CEFF">CRD</td></tr>
    /// <tr><td valign="top">Int32</td><td valign="top">Count</td><td valign="top">myCogIDTool.<br>Results.Count</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Count</td></tr>
    /// <tr><td valign="top">Int32</td><td valign="top">Found</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).Found</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).Found</td></tr>
    /// <tr><td valign="top">CogID</td><td valign="top">RunParams</td><td valign="top">myCogIDTool.<br>RunParams</td><td valign="top">myCogRecordDisplay.Subject.<br>RunParams</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">X</td><td valign="top">myCogIDTool.<br>Results<br>.Item(<i>N</i>).X</td><td valign="top">myCogRecordDisplay.Subject.<br>Results<br>.Item(<i>N</i>).X</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Y</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).Y</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).Y</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Angle</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).Angle</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).Angle</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Size</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).Size</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).Size</td></tr>
    /// <tr><td valign="top">String</td><td valign="top">Type</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).Type</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).Type</td></tr>
    /// <tr><td valign="top">CogIDDecodedData</td><td valign="top">DecodedData</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).DecodedData</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).DecodedData</td></tr>
    /// <tr><td valign="top">String</td><td valign="top">DecodedString</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).DecodedData.DecodedString</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).DecodedData.DecodedString</td></tr>
    /// <tr><td valign="top">Byte[ ]</td><td valign="top">ByteArray</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).ByteArray<br>DecodedData.RawData</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).DecodedData.RawData</td></tr>
    /// <tr><td valign="top">String</td><td valign="top">Specification</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).Specification</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).Specification</td></tr>
    /// <tr><td valign="top">CogIDSegmentCharacterSpecification</td><td valign="top">SegmentSpecification</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Width</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.Width</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.Width</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Height</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.Height</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.Height</td></tr>
    /// <tr><td valign="top">UInt32</td><td valign="top">Threshold</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.Threshold</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.Threshold</td></tr>
    /// <tr><td valign="top">Boolean</td><td valign="top">IsDark</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.IsDark</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification.IsDark</td></tr>
    /// <tr><td valign="top">String ( value is None, Item, Item1, Item2 or Item3 )</td><td valign="top">AdaptiveThresholdTechnique</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.AdaptiveThresholdTechnique</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br> SegmentSpecification<br>.AdaptiveThresholdTechnique</td></tr>
    /// <tr><td valign="top">CogIDSegmentBox</td><td valign="top">SegmentBoxes</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">X</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.X</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.X</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Y</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Y</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Y</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Angle</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Angle</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Angle</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Width</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Width</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Width</td></tr>
    /// <tr><td valign="top">Double</td><td valign="top">Height</td><td valign="top">myCogIDTool.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Height</td><td valign="top">myCogRecordDisplay.Subject.<br>Results.Item(<i>N</i>).<br>CharacterInformations<br>.Item(<i>M</i>).<br>SegmentSpecification<br>.SegmentBoxes.Height</td></tr>
    /// </table>
    /// 
    /// <p>
    /// For example of the proper code syntax to access data and properties, the following code 
    /// accesses the CogIDResult Count property in the code editor and <b>CRD</b>:<br>
    /// 
    /// <b>Count</b> property value in the code editor where <tt>MyIDTool</tt> is a 
    /// user-defined identifier or reference.
    /// <tt>integerVariable = MyIDTool.Results.Count;</tt><br>
    /// 
    /// <b>Count</b> property value in the CRD where <tt>MyCogRecordDisplay</tt> is 
    /// a user-defined identifier or reference. 
    /// <tt>integerVariable = MyCogRecordDisplay.Subject.Results.Count;</tt><br>
    /// 
    /// </p>
    /// <p>
    /// You can obtain additional information by viewing the samples installed with VisionPro  with the Getting Started &gt; Samples 
    /// command on the Start menu.  Additional information and links to videos are also available in the Developer&#39;s Guide or in 
    /// the User&#39;s Guide in the VisionPro  documentation sets on the Start menu.
    /// </p>
    /// </remarks>
    [System.ComponentModel.Editor("Cognex.VisionPro.ID.CogIDEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [CogDefaultToolOutputTerminalAttribute(0, "Results.Count", "Results.Count")]
    [CogDefaultToolOutputTerminalAttribute(1, "Results.Item[0].DecodedData.DecodedString", "Results.Item[0].DecodedData.DecodedString")]
    [Serializable()]
    public class CogIDTool : CogToolBase
    {

        /// <summary>
        /// Tool state flags start at 32 and double with each step: SfLastRunRecordEnable is 32,
        /// SfCurrentRecordEnable 128, SfResults 2048, and SfNextSf 4096, where derived classes
        /// continue. This keeps them clear of the bare values 1 and 2 that this class ORs in or
        /// passes alone to OnChanged.
        /// </summary>
        const long Sf0 = 32;
        /// <summary>
        /// Enables you to store data for the last run input image, which you could then re-use to 
        /// see a fine&#45;tune adjustment. 
        /// </summary>
        /// <remarks>See <see cref="CogIDTool.LastRunRecordEnable"/> for more information. </remarks>
        public const long SfLastRunRecordEnable = Sf0 << 0;
        /// <summary>
        /// Enables diagnostic information about the last run image, which you
        /// could then re&#45;use to see a fine&#45;tune adjustment. 
        /// Use this to specify the diagnostic information stored in the tool's
        /// LastRunRecord.
        /// </summary>
        /// <remarks> See <see cref="CogIDTool.LastRunRecordDiagEnable"/> for more information.</remarks>
        public const long SfLastRunRecordDiagEnable = Sf0 << 1;
        /// <summary>
        /// Specifies the fields stored in the tool's CurrentRecord.
        /// </summary>
        /// <remarks>See <see cref="CogIDTool.CurrentRecordEnable"/> for more information. </remarks>
        public const long SfCurrentRecordEnable = Sf0 << 2;
        /// <summary>
        /// Specifies the input image, InputImage.
        /// </summary>
        public const long SfInputImage = Sf0 << 3;
        /// <summary>
        /// Specifies the input region, Region.
        /// </summary>
        public const long SfRegion = Sf0 << 4;
        /// <summary>
        /// Specifies the input CogID, RunParams.
        /// </summary>
        public const long SfRunParams = Sf0 << 5;
        /// <summary>
        /// Specifies the tool's Results.
        /// </summary>
        public const long SfResults = Sf0 << 6;

        /// <summary>
        /// Use 4096 to start state flags defined in derived classes.
        /// </summary>
        protected const long SfNextSf = Sf0 << 7;

        private static string strInputImageKey = "InputImage";
        private static string strRegionKey = "Region";
        /// <summary>
        /// The composite key also serves as the display name of the graphics records, unlike the
        /// localized image and region names.
        /// </summary>
        private static string strCompositeResultGraphicsKey = "CompositeResultGraphics";

        /// <summary>
        /// These fields are not serialized, so a loaded tool starts not disposed and with no
        /// pending trained-graphics rebuild.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        [NonSerialized()]
        private bool mShowLearnedResults = false;

        private CogID mRunParams;
        [CogSerializationOptions(CogSerializationOptionsConstants.Minimum)]
        private ICogImage mInputImage;
        private ICogRegion mRegion;

        /// <summary>
        /// Results and last-run data are never serialized. A loaded tool has null Results and no
        /// cached last-run image or region until its first run.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.NeverSerialize)]
        private CogIDResults mResults;
        [CogSerializationOptions(CogSerializationOptionsConstants.NeverSerialize)]
        private ICogImage mInputImage_LastRun;
        [CogSerializationOptions(CogSerializationOptionsConstants.NeverSerialize)]
        private ICogRegion mRegion_LastRun;

        private CogCompositeShape mTrainedGraphics = null;

        /// <summary>
        /// Used for de-serialization
        /// </summary>
        /// <param name="Info">Serialization Info</param>
        /// <param name="Ctxt">Serialization Context</param>
        protected CogIDTool(SerializationInfo Info, StreamingContext Ctxt)
            :
            base(Info, Ctxt)
        {
            mTrainedGraphics = null;

            // If hooking throws, the finally disposes the base part before the exception leaves
            // the constructor.
            bool bDidIt = false;
            try
            {
                // The RunParams subscription is set up again for the loaded tool, or edits to
                // RunParams would not raise this tool's Changed. A null mRunParams is skipped by
                // the hook.
                HookRunParamsEvents();
                bDidIt = true;
            }
            finally
            {
                if (bDidIt == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of CogIDTool, displaying barcodes, 2D code symbols,
        /// 3D symbols, and 2D Composite symbols to run in Cognex VisionPro software. 
        /// </summary>
        /// <param name="Other">CogIDTool containing the values with which to set
        /// other properties</param>
        public CogIDTool(CogIDTool Other)
              :
            base(Other)
        {
            bool bDidIt = false;

            // The copy starts with no trained graphics and with mShowLearnedResults false, so it
            // shows none until its own RunParams raises the trained-state flag. All fields are
            // nulled first, so a throw part way through leaves the rest null before the base is
            // disposed.
            mTrainedGraphics = null;

            mIsDisposed = false;

            mRunParams = null;
            mInputImage = null;
            mRegion = null;
            mResults = null;
            mInputImage_LastRun = null;
            mRegion_LastRun = null;


            try
            {
                // A null Other throws here, and the finally below then disposes the base part.
                if (Other == null) { throw new System.ArgumentNullException("Other"); }
                {
                    CogID Copy_RunParams_2 = Other.mRunParams;

                    if (Copy_RunParams_2 != null)
                    {
                        // RunParams is copied, not shared, and the handler is attached to the
                        // copy, so training or edits on one tool do not notify the other.
                        mRunParams = new CogID(Copy_RunParams_2);
                        HookRunParamsEvents();
                    }
                    else
                    {
                        mRunParams = null;
                    }
                }
                {
                    ICogImage Copy_InputImage_1 = Other.mInputImage;

                    if (Copy_InputImage_1 != null)
                    {
                        mInputImage = Copy_InputImage_1.CopyBase(CogImageCopyModeConstants.CopyPixels);
                    }
                    else
                    {
                        mInputImage = null;
                    }
                }
                {
                    ICogRegion Copy_Region_8 = Other.mRegion;

                    if (Copy_Region_8 != null)
                    {
                        // Regions must implement ICloneable. One that does not makes the copy fail
                        // with CogInternalErrorException, and the finally then disposes the base
                        // part.
                        ICloneable cl = Copy_Region_8 as ICloneable;
                        if (cl == null) { throw new CogInternalErrorException(); }
                        mRegion = cl.Clone() as ICogRegion;
                    }
                    else
                    {
                        mRegion = null;
                    }
                }
                {
                    CogIDResults Copy_Results_6 = Other.mResults;

                    if (Copy_Results_6 != null)
                    {
                        mResults = new CogIDResults(Copy_Results_6);
                    }
                    else
                    {
                        mResults = null;
                    }
                }
                {
                    ICogImage Copy_InputImage_LastRun_4 = Other.mInputImage_LastRun;

                    if (Copy_InputImage_LastRun_4 != null)
                    {
                        // The last-run image is copied with its pixels even when Other held only a
                        // reference to its input. The copy's record therefore no longer follows
                        // later edits of that input.
                        mInputImage_LastRun = Copy_InputImage_LastRun_4.CopyBase(CogImageCopyModeConstants.CopyPixels);
                    }
                    else
                    {
                        mInputImage_LastRun = null;
                    }
                }
                {
                    ICogRegion Copy_Region_LastRun_5 = Other.mRegion_LastRun;

                    if (Copy_Region_LastRun_5 != null)
                    {
                        ICloneable cl = Copy_Region_LastRun_5 as ICloneable;
                        if (cl == null) { throw new CogInternalErrorException(); }
                        mRegion_LastRun = cl.Clone() as ICogRegion;
                    }
                    else
                    {
                        mRegion_LastRun = null;
                    }
                }

                bDidIt = true;
            }
            finally
            {
                if (bDidIt == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of CogIDTool, displaying barcodes, 2D code symbols,
        /// 3D symbols, and 2D Composite symbols to run in Cognex VisionPro software. 
        /// </summary>
        public CogIDTool()
        {

            mTrainedGraphics = null;

            mIsDisposed = false;

            mRunParams = null;
            mInputImage = null;
            mRegion = null;
            mResults = null;
            mInputImage_LastRun = null;
            mRegion_LastRun = null;

            bool bDidIt = false;
            try
            {
                this.mRunParams = new CogID();
                HookRunParamsEvents();

                // In these defaults, 3 puts both the image and the region into the current record.
                // 6 sets bits 1 and 2, which give run mode 7 for the last-run record. 1 sets only
                // bit 0 of the diagnostic flags, so the last run keeps a reference to a
                // CogImage8Grey input and caches no region, since bit 4 is clear.
                CurrentRecordEnable_ = 3;
                LastRunRecordEnable_ = 6;
                LastRunRecordDiagEnable_ = 1;
                LastRunLastRunRecordDiagEnable_ = 1;

                bDidIt = true;
            }
            finally
            {
                if (bDidIt == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The currentRecordEnable property indicates whether or not to add data 
        /// for this tool to the tool's CurrentRecord.
        /// </summary>
        /// <remarks>You can change the current stored data for a tool by changing the state
        /// in this property. Use the SetCurrentRecordEnableFlag method to make changes to this 
        /// property. Using the SetCurrentRecordEnableFlag method calls the OnChanged method 
        /// which executes the DirtyState and SettingChanged methods. This causes the property 
        /// grid to refresh and update data. When you change the state in the 
        /// property, a call is not made to the OnChanged method. The OnChanged method does not execute
        /// the DirtyState and SettingChanged methods and the results do not appear in the property grid. </remarks>
        public CogIDCurrentRecordConstants
                CurrentRecordEnable
        {
            get
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("CurrentRecordEnable"); }
                return (CogIDCurrentRecordConstants)CurrentRecordEnable_;
            }
            set
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("CurrentRecordEnable"); }
                // No change event is raised when the new value equals the stored one.
                if ((int)value != CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = (int)value;
                    base.OnChanged(SfCurrentRecordEnable | 1);
                }
            }
        }

        /// <summary>
        /// The LastRunRecordEnable property configures inputs for display in a 
        /// fine&#45;tune of the tool.
        /// </summary>
        /// <remarks>You can fine-tune inputs when the tool is configured for fine-tuning. Use the 
        /// SetRecordEnableFlag method to change the state of this property. When this property is
        /// configured for fine-tuning, this is the data displayed during fine-tuning.
        /// Using the SetRecordEnableFlag method calls the OnChanged method 
        /// which executes the DirtyState and SettingChanged methods. This causes the property 
        /// grid to refresh and update data. When you change the state in the 
        /// LastRunRecord property, a call is not made to the OnChanged method. The OnChanged method does not execute
        /// the DirtyState and SettingChanged methods and the results do not appear in the property grid. </remarks>
        public CogIDLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("LastRunRecordEnable"); }
                return (CogIDLastRunRecordConstants)LastRunRecordEnable_;
            }
            set
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("LastRunRecordEnable"); }
                if ((int)value != LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = (int)value;
                    base.OnChanged(SfLastRunRecordEnable | 2);
                }
            }
        }

        /// <summary>
        /// Enables display of diagnostic data.
        /// </summary>
        /// <remarks> You can fine-tune inputs when the tool is configured for fine-tuning.
        /// When this property is configured for fine-tuning, this is the
        /// data displayed during fine-tuning. 
        /// Using the SetRecordEnableFlag method calls the OnChanged method 
        /// which executes the DirtyState and SettingChanged methods. This causes the property 
        /// grid to refresh and update data. When you change the state in the 
        /// LastRunRecordDiagEnable property, a call is not made to the OnChanged method. The OnChanged method does not execute
        /// the DirtyState and SettingChanged methods and the results do not appear in the property grid.</remarks>
        public CogIDLastRunRecordDiagConstants
                LastRunRecordDiagEnable
        {
            get
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("LastRunRecordDiagEnable"); }
                return (CogIDLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
            }
            set
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("LastRunRecordDiagEnable"); }
                if ((int)value != LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    base.OnChanged(SfLastRunRecordDiagEnable);
                }
            }
        }

        /// <summary>
        /// The InputImage property specifies the image for the Cognex 
        /// VisionPro software to find a 1D barcode, 2D code symbol, 3D symbol, or 2D Composite symbol. 
        /// </summary>
        /// <remarks>The filter attribute provides the editor with values to display
        /// in the drop&#45;down attribute as choices when adding a value. </remarks>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public ICogImage InputImage
        {
            get { if (mIsDisposed) { throw new System.ObjectDisposedException("InputImage"); }; return mInputImage; }
            set
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("InputImage"); }
                if (!ReferenceEquals(value, mInputImage))
                {
                    // A new image drops the trained graphics. They come back only when RunParams
                    // again raises the trained-state flag handled in OnRunParamsChanged. The test
                    // is by reference, so changing the pixels of the same image object raises no
                    // change and keeps the graphics.
                    mTrainedGraphics = null;
                    mInputImage = value;
                    base.OnChanged(SfInputImage | 1);
                }
            }
        }

        /// <summary>
        /// The Region property specifies a region of interest in the source image.
        /// </summary>
        /// <remarks>The filter attribute provides the editor with values to display
        /// in the drop&#45;down attribute as choices when adding a value. </remarks>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public ICogRegion Region
        {
            get { if (mIsDisposed) { throw new System.ObjectDisposedException("Region"); }; return mRegion; }
            set
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("Region"); }
                // Region is compared by reference like InputImage, but changing it leaves the
                // trained graphics in place.
                if (!ReferenceEquals(value, mRegion))
                {
                    mRegion = value;
                    base.OnChanged(SfRegion | 1);
                }
            }
        }

        /// <summary>
        /// The RunParams property specifies the structure containing specifications for Cognex VisionPro to 
        /// locate and read 1D barcodes, 2D code symbols, and 3D symbols in a source image.
        /// </summary>
        /// <remarks>The filter attribute provides the editor with values to display 
        /// in the drop&#45;down attribute as choices when adding a value. </remarks>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public CogID RunParams
        {
            get { if (mIsDisposed) { throw new System.ObjectDisposedException("RunParams"); }; return mRunParams; }
            set
            {
                if (mIsDisposed) { throw new System.ObjectDisposedException("RunParams"); }
                if (!ReferenceEquals(value, mRunParams))
                {
                    // The old CogID is unhooked before it is replaced; otherwise its later changes
                    // would still reach this tool. Null is accepted, and a run then throws
                    // CogOperatorNoRunParamsException.
                    UnHookRunParamsEvents();
                    mRunParams = value;
                    HookRunParamsEvents();
                    base.OnChanged(SfRunParams | 1);
                }
            }
        }

        /// <summary>
        /// The Results property specifies the structure containing a count and 
        /// information about the found one&#45;dimensional and 2D barcodes, search symbols, 
        /// and 3D symbols. 
        /// </summary>
        /// <remarks>The filter attribute provides the editor with values to display
        /// in the drop&#45;down attribute as choices when adding a value. </remarks>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public CogIDResults Results
        {
            get { if (mIsDisposed) { throw new System.ObjectDisposedException("Results"); }; return mResults; }
        }

        /// <summary>
        /// Builds the record that allows you to configure inputs and returns the
        /// parameters of the record to the calling procedure.
        /// </summary>
        /// <param name="newRecord">Type of record to construct in the current context.</param>
        /// <param name="currentRecordEnable">Bitfield (see <see cref="CogIDCurrentRecordConstants"/>)
        /// that configures the contents of the CurrentRecord.
        /// </param>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if (mIsDisposed)
            { throw new System.ObjectDisposedException("InternalCreateCurrentRecord"); }

            CogRecord subrecord;
            CogCompositeShape cmpshape;

            bool bIsGetInputImage = (currentRecordEnable & 1) != 0;
            bool bHasInputImage = (this.mInputImage != null);
            bool bIsGetRegion = ((currentRecordEnable >> 1) & 1) != 0;
            bool bHasRegion = (this.mRegion != null);

            // Bit 0 gates the whole record. With it clear, neither the region nor the trained
            // graphics are added, because they are children of the image subrecord.
            if (!bIsGetInputImage) return;

            // The image subrecord is added even when InputImage is null. Only the region needs an
            // image to be present.
            subrecord = new Cognex.VisionPro.Implementation.CogRecord(strInputImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Input, false, this.mInputImage, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
            // add it this early so that is listed as the first item in the tree as we don't know how many other things we may add later
            newRecord.SubRecords.Add(subrecord);

            // The region is shown only when bit 1 is set, an image exists and a region is set.
            if (bHasInputImage && bIsGetRegion && bHasRegion)
            {
                ICogRegion region = this.mRegion;
                subrecord.SubRecords.Add(new Cognex.VisionPro.Implementation.CogRecord(strRegionKey, region.GetType(), CogRecordUsageConstants.Configuration, true, region, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
            }

            // This rebuild fires only once per trained-state notification. The flag is cleared
            // before the graphics are built, and later records reuse mTrainedGraphics through the
            // else branch. DataMatrix trained data is checked before QR code data. If neither
            // exists, mTrainedGraphics stays null, as OnRunParamsChanged left it. While RunParams
            // is not trained, the flag stays set and the rebuild waits.
            if (mShowLearnedResults && mRunParams != null && mRunParams.Trained && mRunParams.TrainedData != null)
            {
                mShowLearnedResults = false;

                if (mRunParams.TrainedData.DataMatrixTrainedData != null)
                    mTrainedGraphics = mRunParams.TrainedData.DataMatrixTrainedData.Result.CreateResultGraphics(CogIDResultGraphicConstants.All);
                else if (mRunParams.TrainedData.QRCodeTrainedData != null)
                    mTrainedGraphics = mRunParams.TrainedData.QRCodeTrainedData.Result.CreateResultGraphics(CogIDResultGraphicConstants.All);

                if (mTrainedGraphics != null)
                {
                    cmpshape = mTrainedGraphics;
                    subrecord.SubRecords.Add(new CogRecord(strCompositeResultGraphicsKey, cmpshape.GetType(), CogRecordUsageConstants.Result, false, cmpshape, strCompositeResultGraphicsKey));
                }
            }
            else
            {
                if (mTrainedGraphics != null)
                {
                    cmpshape = mTrainedGraphics;
                    subrecord.SubRecords.Add(new CogRecord(strCompositeResultGraphicsKey, cmpshape.GetType(), CogRecordUsageConstants.Result, false, cmpshape, strCompositeResultGraphicsKey));
                }
            }
        }

        /// <summary>
        /// Builds the record that is used for fine&#45;tuning and returns the parameters
        /// of the record to the calling procedure.
        /// </summary>
        /// <param name="newRecord">Contains the type of record to construct in the current context.</param>
        /// <param name="lastRunRecordEnable">Whether to add data for the tool's
        /// LastRunRecord, a bitfield (see <see cref="CogIDLastRunRecordConstants"/>)
        /// that allows you to configure the data stored.
        /// </param>
        /// <param name="lastRunRecordDiagEnable">Whether to add diagnostic data for the tool's
        /// LastRunRecord, a bitfield (see <see cref="CogIDLastRunRecordDiagConstants"/>)
        /// that allows you to configure the diagnostic data stored.
        /// </param>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if (mIsDisposed)
            { throw new System.ObjectDisposedException("InternalCreateLastRunRecord"); }

            bool bIsGetInputImage_LastRun = (lastRunRecordDiagEnable & (1 << 0)) != 0;
            bool bIsGetInputImage8Grey_LastRun = (lastRunRecordDiagEnable & (1 << 2)) != 0;
            bool bIsGetRegion_LastRun = (lastRunRecordDiagEnable & (1 << 4)) != 0;
            bool bHasInputImage_LastRun = (this.mInputImage_LastRun != null);
            bool bHasRegion_LastRun = (this.mRegion_LastRun != null);

            int runMode = 1;
            // The run mode comes from the stored LastRunRecordEnable_ field, not from the
            // lastRunRecordEnable argument. Bit 1 makes it 3 and bit 2 ORs in 4, so 0 gives 1, 2
            // gives 3, 4 gives 5 and the default 6 gives 7. Mode 1 adds no result graphics,
            // because the results branch below needs a mode above 1.
            int flags = this.LastRunRecordEnable_;
            if ((flags & (1 << 1)) != 0)
            {
                runMode = 3;
            }
            if ((flags & (1 << 2)) != 0)
            {
                runMode |= 4;
            }

            // Without bit 0 or bit 2 of the diagnostic flags nothing is added, not even the region
            // or the graphics, since both hang under the image record.
            if (!(bIsGetInputImage_LastRun || bIsGetInputImage8Grey_LastRun)) return;

            // The image record is added even when no last-run image was cached. The region and
            // result graphics below are added only when one was.
            ICogRecord imageRecord = new Cognex.VisionPro.Implementation.CogRecord(strInputImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, this.mInputImage_LastRun, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
            // add it this early so that is listed as the first item in the tree as we don't know how many other things we may add later
            newRecord.SubRecords.Add(imageRecord);

            if (bHasInputImage_LastRun && bIsGetRegion_LastRun && bHasRegion_LastRun)
            {
                ICogRegion region = this.mRegion_LastRun;
                imageRecord.SubRecords.Add(new Cognex.VisionPro.Implementation.CogRecord(strRegionKey, region.GetType(), CogRecordUsageConstants.Result, false, region, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
            }

            if (this.mInputImage_LastRun != null)
            {
                // The graphics come from the current Results. InternalRun clears Results at the
                // start of each run and sets them at the end, after caching the last-run data, so
                // both belong to the same run.
                CogIDResults results = this.mResults;
                if (results != null && runMode > 1)
                {
                    CogGraphicCollection resultGraphics = results.ConstructRecordContent(runMode);
                    if (resultGraphics != null)
                    {
                        imageRecord.SubRecords.Add(new CogRecord(strCompositeResultGraphicsKey, resultGraphics.GetType(), CogRecordUsageConstants.Result, false, resultGraphics, strCompositeResultGraphicsKey));
                    }
                }
            }
        }

        /// <summary>
        /// Clears the cache of diagnostic data, for the last run, LastRunRecord.
        /// </summary>
        protected void ClearLastRunCache()
        {
            mInputImage_LastRun = null;
            mRegion_LastRun = null;
        }

        /// <summary>
        /// Caches diagnostic data for the last operation, LastRunRecord. 
        /// </summary>
        protected void CacheLastRunDataPart()
        {
            int flags = this.LastRunRecordDiagEnable_;
            bool b8Grey = (flags & (1 << 2)) != 0;
            bool bImage = (flags & (1 << 0)) != 0;
            bool bRegion = (flags & (1 << 4)) != 0;
            bool bValidImage = true;

            ICogImage image = this.mInputImage;
            if (image == null)
            {
                bValidImage = false;
            }
            else
            {
                if (b8Grey)
                {
                    // Bit 2 copies the pixels of any image type, so later edits to the input
                    // object do not reach the last-run record. It takes precedence over bit 0 when
                    // both are set.
                    this.mInputImage_LastRun = image.CopyBase(CogImageCopyModeConstants.CopyPixels);
                }
                else
                {
                    if (bImage)
                    {
                        // With only bit 0 set, the last-run slot holds a reference to the input
                        // object itself, not a copy. It is null when the input is not a
                        // CogImage8Grey, even though bValidImage stays true. Changes made to that
                        // same image object after the run show up in the last-run record.
                        this.mInputImage_LastRun = image as CogImage8Grey;
                    }
                    else
                    {
                        bValidImage = false;
                    }
                }
            }

            // The region is cached only when bit 4 is set, a region exists and bValidImage is
            // still true. bValidImage is false when there is no input image or neither image bit
            // is set.
            if (bRegion)
            {
                ICogRegion region = this.mRegion;
                if (region != null && bValidImage)
                {
                    this.mRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(region, this.mInputImage, CogColorConstants.DarkGreen);
                }
            }
        }

        /// <summary>
        /// Runs the tool independent of the graphical user interface.
        /// </summary>
        /// <param name="msg">String message containing any problems occurring at run time.</param>
        /// <returns>CogToolResultConstants indicating type of error that occurred at runtime.
        /// </returns>
        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            if (mIsDisposed)
            { throw new System.ObjectDisposedException("InternalRun"); }

            // Old results are dropped and announced before anything can throw. A failed run
            // therefore leaves Results null instead of showing the previous run's codes, and the
            // last-run record then shows no result graphics.
            if (mResults != null)
            {
                mResults = null;
                base.OnChanged(SfResults);
            }

            // The cache is cleared and refilled before the input checks. Even a run that throws
            // for a missing image or missing RunParams replaces the previous run's cached image
            // and region. Clearing first matters because CacheLastRunDataPart only assigns the
            // slots its flags select.
            ClearLastRunCache();
            CacheLastRunDataPart();
            base.OnChanged(2);

            ICogImage img = mInputImage;

            if (img == null)
            {
                throw new CogOperatorNoInputImageException();
            }
            // Local copies keep the references checked here for the Execute call.
            CogID tRunParams = mRunParams;
            if (tRunParams == null)
            {
                throw new CogOperatorNoRunParamsException();
            }

            this.mResults = tRunParams.Execute(img, mRegion);
            base.OnChanged(SfResults);
            // This is reached only when Execute returns. Accept is returned whatever the results
            // hold.
            return (CogToolResultConstants.Accept);
        }

        /// <summary>
        /// Gets independent copy of this CogIDTool.
        /// </summary>
        /// <returns>A clone of this CogIDTool.</returns>
        protected override object Clone()
        {
            if (mIsDisposed)
            { throw new System.ObjectDisposedException("Clone"); }

            // Cloning goes through the copy constructor. The clone gets its own RunParams, image,
            // region and results objects rather than shared ones, and no trained graphics.
            return new CogIDTool(this);
        }

        private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
        {
            long flags = e.StateFlags;
            // Only a RunParams change that carries this state bit drops the old trained graphics
            // and schedules a rebuild. Any other RunParams change keeps the current graphics.
            // Every change, of either kind, is forwarded to this tool as OnChanged(1).
            if ((flags & 1048576L) != 0L)
            {
                mShowLearnedResults = true;
                mTrainedGraphics = null;
            }
            base.OnChanged(1);
        }

        /// <summary>
        /// This is not idempotent: each call adds another subscription, and the handler then runs
        /// once per call. Every hook must be paired with an unhook, as the RunParams setter does.
        /// </summary>
        private void HookRunParamsEvents()
        {
            if (mRunParams != null)
            {
                mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
            }
        }

        private void UnHookRunParamsEvents()
        {
            if (mRunParams != null)
            {
                // A new delegate instance removes the earlier subscription because delegates
                // compare equal on target and method.
                mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
            }
        }


        private void InternalDispose()
        {
            ReleaseState();
        }

        private void ReleaseState()
        {
            // The guard keeps a second dispose from repeating the teardown. mIsDisposed is set
            // either way, and after that every public member throws ObjectDisposedException.
            if (!mIsDisposed)
            {
                UnHookRunParamsEvents();
                mRunParams = null;
                mInputImage = null;
                mRegion = null;
                mResults = null;
                mInputImage_LastRun = null;
                mRegion_LastRun = null;
                mTrainedGraphics = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Frees the memory related to the serialization flags, deserialized objects, and tool results.
        /// </summary>
        /// <param name="disposing">Type of disposal required. Namely, closing a file or deleting an object</param>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // Both paths release this tool's state and then dispose the base in a finally, so the
            // base is disposed even if the release throws.
            if (disposing)
            {
                try
                {
                    InternalDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseState();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }//end of class
}//end of namespace
#endregion CogIDTool
