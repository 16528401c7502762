/*
 * Provides a VisionPro tool that emits up to five raw camera images, an unwrapped image, a tag and
 * a six-value 3D pose. Each run takes them from one of three sources: a rolling in-memory image
 * buffer, an attached image pump, or its own input properties passed straight through.
 * SetImageRollingBuffer and AttachPump exclude each other, and InternalRun checks the buffer
 * first, then the pump, then falls back to the inputs. The TypeMask and Pose3DMask setters diff
 * the old and new masks to add or remove tool output terminals, and TypeMask also forwards a
 * translated mask to the pump. Every state change is announced through OnChanged with the Sf flag
 * bits declared at the top.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.OmniView
{
    [Serializable()]
    [System.ComponentModel.Editor(typeof(Cognex.OmniView.CogMultiImageInputEdit),
   typeof(System.Windows.Forms.Control))]
    public class CogMultiImageInput : CogToolBase
    {
        /// <summary>
        /// Flags begin at bit 5 (value 32), leaving bits 0 to 4 below them; the property setters
        /// combine these flags with 1L or 2L.
        /// </summary>
        private const long Sf0 = 32L;

		// Tags for "dirty" notification
		public const long SfInputRawImage0 = Sf0;
        /// <summary>
        /// Each flag is SfInputRawImage0 shifted one more place, so every tag is a single distinct
        /// bit; for example SfInputRawImage4 is 32 &lt;&lt; 4 = 512.
        /// </summary>
        public const long SfInputRawImage1 = SfInputRawImage0 << 1;
        public const long SfInputRawImage2 = SfInputRawImage0 << 2;
        public const long SfInputRawImage3 = SfInputRawImage0 << 3;
        public const long SfInputRawImage4 = SfInputRawImage0 << 4;
        public const long SfInputUnwrapImage = SfInputRawImage0 << 5;
        public const long SfOutputRawImage0 = SfInputRawImage0 << 6;
        public const long SfOutputRawImage1 = SfInputRawImage0 << 7;
        public const long SfOutputRawImage2 = SfInputRawImage0 << 8;
        public const long SfOutputRawImage3 = SfInputRawImage0 << 9;
        public const long SfOutputRawImage4 = SfInputRawImage0 << 10;
        public const long SfOutputUnwrapImage = SfInputRawImage0 << 11;
        public const long SfInputTag = SfInputRawImage0 << 12;
        public const long SfOutputTag = SfInputRawImage0 << 13;
        public const long SfTypeMask = SfInputRawImage0 << 14;
        public const long SfUpdateStatus = SfInputRawImage0 << 15;

        public const long SfTerminals = SfInputRawImage0 << 16;             // Terminal History has changed

        /// <summary>
        /// The six input pose flags occupy bits 22 to 27 and the six output pose flags bits 28 to
        /// 33, in the order TransX, TransY, TransZ, EulerX, EulerY, EulerZ.
        /// </summary>
        public const long SfInputPose3DTransX = SfInputRawImage0 << 17;
        public const long SfInputPose3DTransY = SfInputRawImage0 << 18;
        public const long SfInputPose3DTransZ = SfInputRawImage0 << 19;
        public const long SfInputPose3DEulerX = SfInputRawImage0 << 20;
        public const long SfInputPose3DEulerY = SfInputRawImage0 << 21;
        public const long SfInputPose3DEulerZ = SfInputRawImage0 << 22;

        public const long SfOutputPose3DTransX = SfInputRawImage0 << 23;
        public const long SfOutputPose3DTransY = SfInputRawImage0 << 24;
        public const long SfOutputPose3DTransZ = SfInputRawImage0 << 25;
        public const long SfOutputPose3DEulerX = SfInputRawImage0 << 26;
        public const long SfOutputPose3DEulerY = SfInputRawImage0 << 27;
        public const long SfOutputPose3DEulerZ = SfInputRawImage0 << 28;

        public const long SfPose3DMask = SfInputRawImage0 << 29;

        /// <summary>
        /// SfNextSf is 32 &lt;&lt; 30, the first bit after this class's own flags, and still well
        /// inside a 64-bit long; being protected, it lets subclasses continue numbering from it.
        /// </summary>
        protected const long SfNextSf = SfInputRawImage0 << 30;
        /// <summary>
        /// Input tag and pose values are read only by the pass-through branch of InternalRun.
        /// </summary>
        private uint inputTag;
        private double inputPose3DTransX, inputPose3DTransY, inputPose3DTransZ;
        private double inputPose3DEulerX, inputPose3DEulerY, inputPose3DEulerZ;

        /// <summary>
        /// Bits 0 to 4 enable raw images 0 to 4 and bit 5 (value 32) enables the unwrapped image;
        /// its setter keeps the terminals and the pump mask in step with it.
        /// </summary>
        private uint typeMask;

        /// <summary>
        /// Set only by AttachPump; it is null while detached or while a rolling buffer is active.
        /// </summary>
        private CogImagePump imagePump = null;

        /// <summary>
        /// Image sets laid end to end, imageRollingBufferSetSize images per set;
        /// imageRollingBufferIdx is the set the next run emits.
        /// </summary>
        private ICogImage[] imageRollingBuffer = null;
        /// <summary>
        /// Parallel to the buffer and indexed the same way; only the entry for the last image of a
        /// set is ever read, as pose text.
        /// </summary>
        private string[] imageRollingComments = null;
        private int imageRollingBufferSetSize = 0;
        private int imageRollingBufferIdx = 0;

        [CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]

        private ICogImage inputRawImage0;
        private ICogImage inputRawImage1;
        private ICogImage inputRawImage2;
        private ICogImage inputRawImage3;
        private ICogImage inputRawImage4;
        private ICogImage inputUnwrapImage;

        [CogSerializationOptions(CogSerializationOptionsConstants.OutputImages)]
        private ICogImage outputRawImage0;
        private ICogImage outputRawImage1;
        private ICogImage outputRawImage2;
        private ICogImage outputRawImage3;
        private ICogImage outputRawImage4;
        private ICogImage outputUnwrapImage;

        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private uint outputTag;

        /// <summary>
        /// Bits 0 to 5 select pose output terminals in the order TransX, TransY, TransZ, EulerX,
        /// EulerY, EulerZ; only the terminal code reads it, not InternalRun or the record builder.
        /// </summary>
        private uint pose3DMask;
        // these are copies of pump values
        private double outputPose3DTransX, outputPose3DTransY, outputPose3DTransZ;
        private double outputPose3DEulerX, outputPose3DEulerY, outputPose3DEulerZ;

        /// <summary>
        /// Native parser that fills three translations and three Euler angles from a pose string;
        /// CharSet.Ansi marshals the string as single-byte ANSI, and the bool result reports
        /// whether parsing succeeded.
        /// </summary>
        [DllImport("pumpInterface.dll", EntryPoint = "UtilParsePose3D", CharSet = CharSet.Ansi)]
        private static extern unsafe bool UtilParsePose3D(string poseInString, 
			out double pose3DTransX, out double pose3DTransY, out double pose3DTransZ,
			out double pose3DEulerX, out double pose3DEulerY, out double pose3DEulerZ);

		/// <summary>
		/// With both masks still zero, ResetTool's TypeMask assignment sees only the unwrap bit as
		/// new, so a fresh tool starts with the OutputUnwrapImage terminal added.
		/// </summary>
		public CogMultiImageInput() 
        {
            this.ResetTool();
        }

        /// <summary>
        /// Copies tags, poses and TypeMask, and clones every non-null image so the two tools share
        /// no image objects; the copy keeps pose3DMask at 0 and has no pump and no rolling buffer.
        /// </summary>
        public CogMultiImageInput(CogMultiImageInput otherTool) : base(otherTool)
        {
            this.inputTag = otherTool.inputTag;
            this.inputPose3DTransX = otherTool.inputPose3DTransX;
            this.inputPose3DTransY = otherTool.inputPose3DTransY;
            this.inputPose3DTransZ = otherTool.inputPose3DTransZ;
            this.inputPose3DEulerX = otherTool.inputPose3DEulerX;
            this.inputPose3DEulerY = otherTool.inputPose3DEulerY;
            this.inputPose3DEulerZ = otherTool.inputPose3DEulerZ;

            this.outputTag = otherTool.outputTag;
            this.outputPose3DTransX = otherTool.outputPose3DTransX;
            this.outputPose3DTransY = otherTool.outputPose3DTransY;
            this.outputPose3DTransZ = otherTool.outputPose3DTransZ;
            this.outputPose3DEulerX = otherTool.outputPose3DEulerX;
            this.outputPose3DEulerY = otherTool.outputPose3DEulerY;
            this.outputPose3DEulerZ = otherTool.outputPose3DEulerZ;

            this.typeMask = otherTool.typeMask;
            // The cast to ICloneable throws InvalidCastException for an image class that does not
            // implement it.
            if (otherTool.inputRawImage0 != null)
                this.inputRawImage0 = (ICogImage)((ICloneable)otherTool.inputRawImage0).Clone();
            if (otherTool.inputRawImage1 != null)
                this.inputRawImage1 = (ICogImage)((ICloneable)otherTool.inputRawImage1).Clone();
            if (otherTool.inputRawImage2 != null)
                this.inputRawImage2 = (ICogImage)((ICloneable)otherTool.inputRawImage2).Clone();
            if (otherTool.inputRawImage3 != null)
                this.inputRawImage3 = (ICogImage)((ICloneable)otherTool.inputRawImage3).Clone();
            if (otherTool.inputRawImage4 != null)
                this.inputRawImage4 = (ICogImage)((ICloneable)otherTool.inputRawImage4).Clone();
            if (otherTool.inputUnwrapImage != null)
                this.inputUnwrapImage = (ICogImage)((ICloneable)otherTool.inputUnwrapImage).Clone();
            if (otherTool.outputRawImage0 != null)
                this.outputRawImage0 = (ICogImage)((ICloneable)otherTool.outputRawImage0).Clone();
            if (otherTool.outputRawImage1 != null)
                this.outputRawImage1 = (ICogImage)((ICloneable)otherTool.outputRawImage1).Clone();
            if (otherTool.outputRawImage2 != null)
                this.outputRawImage2 = (ICogImage)((ICloneable)otherTool.outputRawImage2).Clone();
            if (otherTool.outputRawImage3 != null)
                this.outputRawImage3 = (ICogImage)((ICloneable)otherTool.outputRawImage3).Clone();
            if (otherTool.outputRawImage4 != null)
                this.outputRawImage4 = (ICogImage)((ICloneable)otherTool.outputRawImage4).Clone();
            if (otherTool.outputUnwrapImage != null)
                this.outputUnwrapImage = (ICogImage)((ICloneable)otherTool.outputUnwrapImage).Clone();
        }

        /// <summary>
        /// The serialization constructor restores no fields itself; whatever state it has comes
        /// from the base constructor.
        /// </summary>
        private CogMultiImageInput(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		~CogMultiImageInput()
        {
        }

        /// <summary>
        /// Attach an ImagePump as a data source for the tool
        /// </summary>
        /// <param name="pump"></param>
        public void AttachPump(CogImagePump pump)
        {
            // A non-null pump clears any rolling buffer so the two sources never coexist;
            // detaching with null leaves the buffer alone.
            if (pump != null)
                SetImageRollingBuffer(null, 0);
            imagePump = pump;
            // Pushes the current TypeMask to the new pump; does nothing when pump is null.
            updatePumpTypeMask();
        }

        /// <summary>
        /// Reset the tool to its default values.
        /// </summary>
        public void ResetTool()
        {
            // Detaching first means ResetTool also drops the pump; a rolling buffer, if set,
            // stays.
            this.AttachPump(null);
            this.TypeMask = 0x20;   // turn on only Unwrap Image
        }

        /// <summary>
        /// Return the index of the image in the image pump data from the outputTerminalPath
        /// </summary>
        /// <param name="outputTerminalPath"></param>
        /// <returns></returns>
        public int GetImageIndexInImagePumpDataUsingOutputTerminalPath(string outputTerminalPath)
        {
            // Both the plain and RGB terminal names map to the same index; comparison is exact and
            // case-sensitive, and any other name gives -1.
            if (outputTerminalPath == "OutputRawImage0" || outputTerminalPath == "OutputRawRGBImage0")
                return 0;
            if (outputTerminalPath == "OutputRawImage1" || outputTerminalPath == "OutputRawRGBImage1")
                return 1;
            if (outputTerminalPath == "OutputRawImage2" || outputTerminalPath == "OutputRawRGBImage2")
                return 2;
            if (outputTerminalPath == "OutputRawImage3" || outputTerminalPath == "OutputRawRGBImage3")
                return 3;
            if (outputTerminalPath == "OutputRawImage4" || outputTerminalPath == "OutputRawRGBImage4")
                return 4;
            // 9 matches the pump's bit for the unwrapped image: updatePumpTypeMask maps TypeMask
            // bit 32 to pump bit 512, which is 1 << 9.
            if (outputTerminalPath == "OutputUnwrapImage" || outputTerminalPath == "OutputUnwrapRGBImage")
                return 9;
            return -1;
        }

        /// <summary>
        /// Define buffer to read from
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="imagePerSet"></param>
        public void SetImageRollingBuffer(ICogImage[] buf, int imagePerSet)
        {
            // Always restarts at the first set and discards any comments array; passing null turns
            // the buffer source off without attaching anything.
            imageRollingBuffer = buf;
            imageRollingComments = null;
            imageRollingBufferSetSize = imagePerSet;
            imageRollingBufferIdx = 0;
            // AttachPump(null) does not call back into this method, so the two methods cannot
            // recurse into each other.
            if (buf != null)
                AttachPump(null);
        }

        /// <summary>
        /// Define buffer and comment to read from
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="comments"></param>
        /// <param name="imagePerSet"></param>
        public void SetImageRollingBuffer(ICogImage[] buf, string[] comments, int imagePerSet)
        {
            // Same as the two-argument form but keeps comments; InternalRun reads from it only the
            // entry of each set's last image.
            imageRollingBuffer = buf;
            imageRollingComments = comments;
            imageRollingBufferSetSize = imagePerSet;
            imageRollingBufferIdx = 0;
            if (buf != null)
                AttachPump(null);
        }

        /// <summary>
        /// Return the image from the image pump data from the outputTerminalPath
        /// </summary>
        /// <param name="outputTerminalPath"></param>
        /// <returns></returns>
        public ICogImage GetImageInImagePumpDataUsingOutputTerminalPath(string outputTerminalPath)
        {
            // Only the plain names are recognized here, so the RGB names that the index lookup
            // accepts return null from this method.
            if (outputTerminalPath == "OutputRawImage0")
                return this.OutputRawImage0;
            if (outputTerminalPath == "OutputRawImage1")
                return this.OutputRawImage1;
            if (outputTerminalPath == "OutputRawImage2")
                return this.OutputRawImage2;
            if (outputTerminalPath == "OutputRawImage3")
                return this.OutputRawImage3;
            if (outputTerminalPath == "OutputRawImage4")
                return this.OutputRawImage4;
            if (outputTerminalPath == "OutputUnwrapImage")
                return this.OutputUnwrapImage;
            return null;
        }

        /// <summary>
        /// Function to initialize serialized values.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Call parent Function
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Function to clone a copy of this tool
        /// </summary>
        /// <returns></returns>
        protected override object Clone()
        {
            // Delegates to the copy constructor, so a clone gets its own copies of the images.
            return new CogMultiImageInput(this);
        }

        unsafe
        /// <summary>
        /// Runs the tool.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            int n;
            // The buffer path wins over pump and inputs, but only with a non-null buffer and a
            // positive set size; with set size 0 this block is skipped entirely.
            if (imageRollingBuffer != null && imageRollingBufferSetSize > 0) 
            {
                // if no images available, this should be an error, but we still do this
                n = imageRollingBuffer.Length / imageRollingBufferSetSize;

                // n counts whole sets, so images past n * setSize are never emitted: 11 images
                // with set size 5 give n = 2 and image 10 is unused. With n = 0 the outputs keep
                // their previous values, yet the run still returns Accept.
                if (n > 0) 
                {
                    // Wraps after the last set, and also pulls the index back if the buffer was
                    // replaced by a shorter one.
                    if (imageRollingBufferIdx >= n)
                        imageRollingBufferIdx = 0;
                    uint i;
                    int imageSetOffset;
                    ICogImage image;

                    // wrap around circular buffer
                    imageSetOffset = imageRollingBufferIdx * imageRollingBufferSetSize;
                    // Images past the fifth in a set match no case and are not assigned to any raw
                    // output.
                    for ( i = 0; i < imageRollingBufferSetSize; i++) 
                    {
                        image = imageRollingBuffer[imageSetOffset+i];
                        switch(i) 
                        {
                        case 0:
                            outputRawImage0 = image;
                            break;
                        case 1:
                            outputRawImage1 = image;
                            break;
                        case 2:
                            outputRawImage2 = image;
                            break;
                        case 3:
                            outputRawImage3 = image;
                            break;
                        case 4:
                            outputRawImage4 = image;
                            break;
                        }
                    }

                    // guaranteed to have buffer
                    // stitch image is returned on last toolblock
                    outputUnwrapImage = imageRollingBuffer[imageSetOffset + imageRollingBufferSetSize - 1];
                    if (imageRollingComments != null) 
                    {
                        // The length test lets the comments array be shorter than the buffer, and
                        // a null entry is skipped; in both cases the pose outputs keep their
                        // earlier values.
                        if (imageRollingComments.Length > imageSetOffset+imageRollingBufferSetSize-1 && imageRollingComments[imageSetOffset + imageRollingBufferSetSize - 1] != null) 
                        {
                            double pose3DTransX, pose3DTransY, pose3DTransZ;
                            double pose3DEulerX, pose3DEulerY, pose3DEulerZ;
                            // The out values are copied only when parsing succeeds; otherwise the
                            // previous pose outputs are kept.
                            if (UtilParsePose3D(imageRollingComments[imageSetOffset+imageRollingBufferSetSize-1], out pose3DTransX, out pose3DTransY, out pose3DTransZ, out pose3DEulerX, out pose3DEulerY, out pose3DEulerZ))
                            {
                                outputPose3DTransX = pose3DTransX;
                                outputPose3DTransY = pose3DTransY;
                                outputPose3DTransZ = pose3DTransZ;
                                outputPose3DEulerX = pose3DEulerX;
                                outputPose3DEulerY = pose3DEulerY;
                                outputPose3DEulerZ = pose3DEulerZ;
                            }
                        }
                    }
                }

                // Advances even when n is 0; the wrap test at the start of the next run brings it
                // back into range.
                imageRollingBufferIdx++;

                // On this path the raw-image flags follow the set size rather than TypeMask, while
                // the unwrap flag and all six pose flags are raised every time.
                long longCode = SfOutputTag;
                if (imageRollingBufferSetSize > 0)
                    longCode |= SfOutputRawImage0;
                if (imageRollingBufferSetSize > 1)
                    longCode |= SfOutputRawImage1;
                if (imageRollingBufferSetSize > 2)
                    longCode |= SfOutputRawImage2;
                if (imageRollingBufferSetSize > 3)
                    longCode |= SfOutputRawImage3;
                if (imageRollingBufferSetSize > 5)	// current camera system max 4 cameras
                    longCode |= SfOutputRawImage4;
                longCode |= SfOutputUnwrapImage;
                longCode |= SfOutputPose3DTransX;
                longCode |= SfOutputPose3DTransY;
                longCode |= SfOutputPose3DTransZ;
                longCode |= SfOutputPose3DEulerX;
                longCode |= SfOutputPose3DEulerY;
                longCode |= SfOutputPose3DEulerZ;
                OnChanged(longCode);
                OnChanged(2L);
                OnChanged(SfUpdateStatus);

                // Returning here skips the pump and pass-through code, so outputTag is not changed
                // by a buffer run.
                return CogToolResultConstants.Accept;
            }

            if (imagePump != null) 
            {
                // take an image from ImagePump
                imagePump.TimeOut = 2;
                imagePump.Run();
                // On failure every output keeps the previous run's value and the error text is
                // appended to whatever message already holds.
                if (imagePump.RunStatus.Result != CogToolResultConstants.Accept) 
                {
                    message += "No Image from Pump";
                    return CogToolResultConstants.Error;
                }

                // sample the image
                outputRawImage0 = imagePump.OutputRawImage0;
                outputRawImage1 = imagePump.OutputRawImage1;
                outputRawImage2 = imagePump.OutputRawImage2;
                outputRawImage3 = imagePump.OutputRawImage3;
                outputRawImage4 = imagePump.OutputRawImage4;
                outputUnwrapImage = imagePump.OutputUnwrapImage;
                // The pump's Pose3DRot values become this tool's Euler outputs.
                outputPose3DTransX = imagePump.Pose3DTransX;
                outputPose3DTransY = imagePump.Pose3DTransY;
                outputPose3DTransZ = imagePump.Pose3DTransZ;
                outputPose3DEulerX = imagePump.Pose3DRotX;
                outputPose3DEulerY = imagePump.Pose3DRotY;
                outputPose3DEulerZ = imagePump.Pose3DRotZ;
                // get the tag
                outputTag = imagePump.Tag;
            }
            else 
            {
                // no pump, just pass thru input image/s
                outputRawImage0 = this.inputRawImage0;
                outputRawImage1 = this.inputRawImage1;
                outputRawImage2 = this.inputRawImage2;
                outputRawImage3 = this.inputRawImage3;
                outputRawImage4 = this.inputRawImage4;
                outputUnwrapImage = this.inputUnwrapImage;
                outputTag = inputTag;

                outputPose3DTransX = this.inputPose3DTransX;
                outputPose3DTransY = this.inputPose3DTransY;
                outputPose3DTransZ = this.inputPose3DTransZ;
                outputPose3DEulerX = this.inputPose3DEulerX;
                outputPose3DEulerY = this.inputPose3DEulerY;
                outputPose3DEulerZ = this.inputPose3DEulerZ;

                // set input to zero, so we can tell it was ignored
                inputRawImage0 = null;
                inputRawImage1 = null;
                inputRawImage2 = null;
                inputRawImage3 = null;
                inputRawImage4 = null;
                inputUnwrapImage = null;
                inputTag = 0;
            }
            // For the pump and pass-through paths, raw-image flags follow the TypeMask bits, and
            // SfOutputUnwrapImage and the pose flags are raised whatever the masks hold.
            long sf = SfOutputTag;
            if ((typeMask & 1) != 0)
                sf |= SfOutputRawImage0;
            if ((typeMask & 2) != 0)
                sf |= SfOutputRawImage1;
            if ((typeMask & 4) != 0)
                sf |= SfOutputRawImage2;
            if ((typeMask & 8) != 0)
                sf |= SfOutputRawImage3;
            if ((typeMask & 16) != 0)
                sf |= SfOutputRawImage4;
            if ((typeMask & 32) != 0)
                sf |= SfOutputUnwrapImage;
            sf |= SfOutputUnwrapImage;

            sf |= SfOutputPose3DTransX;
            sf |= SfOutputPose3DTransY;
            sf |= SfOutputPose3DTransZ;
            sf |= SfOutputPose3DEulerX;
            sf |= SfOutputPose3DEulerY;
            sf |= SfOutputPose3DEulerZ;

            OnChanged(sf);
            OnChanged(2L);
            OnChanged(SfUpdateStatus);

            return CogToolResultConstants.Accept;
        }

        /// <summary>
        /// Called when base tool is creating current record.
        /// </summary>
        /// <param name="newRecord"></param>
        /// <param name="currentRecordEnable"></param>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
        }

        /// <summary>
        /// Called when base tool is creating last run record.
        /// </summary>
        /// <param name="newRecord"></param>
        /// <param name="lastRunRecordEnable"></param>
        /// <param name="lastRunRecordDiagEnable"></param>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
			// t steps through 1, 2, 4, 8, 16, 32 alongside index 0 to 5, so only images enabled in
			// TypeMask get a sub-record, captioned the same way as their output terminals.
			uint t;
			int index;
			ICogImage image;
			string prefix;
            t = 1;
            for (index = 0; index < 6 ; index++) 
            {
                if ((typeMask & t) != 0)
				{
					image = null;
					prefix = null;
					switch (index) 
					{
						case 0:
							image = outputRawImage0;
							prefix = "Camera 1 Image";
							break;
						case 1:
							image = outputRawImage1;
							prefix = "Camera 2 Image";
							break;
						case 2:
							image = outputRawImage2;
							prefix = "Camera 3 Image";
							break;
						case 3:
							image = outputRawImage3;
							prefix = "Camera 4 Image";
							break;
						case 4:
							image = outputRawImage4;;
							prefix = "Camera 5 Image";
							break;
						case 5:
							image = outputUnwrapImage;
							prefix = "Unwrapped Image";
							break;
					}
					
					if (image != null) 
					{
						// Matching is by exact runtime class name, so an image of any other class,
						// a subclass included, adds no sub-record.
						if (image.GetType().Name == "CogImage8Grey")
							newRecord.SubRecords.Add(new CogRecord(prefix,
								typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, image,
								prefix));
						else if (image.GetType().Name == "CogImage24PlanarColor")
							newRecord.SubRecords.Add(new CogRecord(prefix,
								typeof(CogImage24PlanarColor), CogRecordUsageConstants.Result, false, image,
								prefix));
					}
				}
                t <<= 1;
            }

            // The tag and all six pose values are recorded on every call, independent of
            // Pose3DMask.
            newRecord.SubRecords.Add(new CogRecord("OutputTag",
                typeof(uint), CogRecordUsageConstants.Result, false, outputTag,
				"OutputTag"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransX",
				typeof(double), CogRecordUsageConstants.Result, false, outputPose3DTransX,
				"Pose3DTransX"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransY",
				typeof(double), CogRecordUsageConstants.Result, false, outputPose3DTransY,
				"Pose3DTransY"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransZ",
				typeof(double), CogRecordUsageConstants.Result, false, outputPose3DTransZ,
				"Pose3DTransZ"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DEulerX",
				typeof(double), CogRecordUsageConstants.Result, false, outputPose3DEulerX,
				"Pose3DEulerX"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DEulerY",
				typeof(double), CogRecordUsageConstants.Result, false, outputPose3DEulerY,
				"Pose3DEulerY"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DEulerZ",
				typeof(double), CogRecordUsageConstants.Result, false, outputPose3DEulerZ,
				"Pose3DEulerZ"));
        }

        /// <summary>
        /// Input setters store the value and raise their flag combined with 1L; none of them runs
        /// the tool.
        /// </summary>
        public uint InputTag
        {
            get
            {
                return inputTag;
            }
            set
            {
                
                inputTag = value;
                OnChanged(CogMultiImageInput.SfInputTag | 1L);
            }
        }

        /// <summary>
        /// Unlike the other outputs this has a public setter; it raises SfOutputTag combined with
        /// 2L, and the next run's pump or pass-through path overwrites it.
        /// </summary>
        public uint OutputTag
        {
            get
            {
                return outputTag;
            }
            set
            {
                
                outputTag = value;
                OnChanged(CogMultiImageInput.SfOutputTag | 2L);
            }
        }

        public uint TypeMask
        {
            set
            {
                // Must run before the field is assigned, because updateOutputTerminals diffs
                // this.TypeMask, still the old value, against the new one.
                updateOutputTerminals(value, Pose3DMask);

                typeMask = value;
                // set the image pump type mask
                updatePumpTypeMask();
                // The pump mask is recomputed after assignment because updatePumpTypeMask reads
                // the field, not the argument.
                OnChanged(CogMultiImageInput.SfTypeMask);
            }
            get
            {
                return typeMask;
            }
        }

        public uint Pose3DMask
        {
            set
            {
                // Passing the current TypeMask makes the type diff zero, so only pose terminals
                // change, and the pump is not told about this mask.
                updateOutputTerminals(TypeMask, value);

                pose3DMask = value;
                OnChanged(CogMultiImageInput.SfPose3DMask);
            }
            get
            {
                return pose3DMask;
            }
        }

        public ICogImage InputRawImage0
        {
            set
            {
                inputRawImage0 = value;
                OnChanged(CogMultiImageInput.SfInputRawImage0 | 1L);
            }
            get
            {
                return inputRawImage0;
            }
        }

        public ICogImage InputRawImage1
        {
            set
            {
                inputRawImage1 = value;
                OnChanged(CogMultiImageInput.SfInputRawImage1 | 1L);
            }
            get
            {
                return inputRawImage1;
            }
        }

        public ICogImage InputRawImage2
        {
            set
            {
                inputRawImage2 = value;
                OnChanged(CogMultiImageInput.SfInputRawImage2 | 1L);
            }
            get
            {
                return inputRawImage2;
            }
        }

        public ICogImage InputRawImage3
        {
            set
            {
                inputRawImage3 = value;
                OnChanged(CogMultiImageInput.SfInputRawImage3 | 1L);
            }
            get
            {
                return inputRawImage3;
            }
        }

        public ICogImage InputRawImage4
        {
            set
            {
                inputRawImage4 = value;
                OnChanged(CogMultiImageInput.SfInputRawImage4 | 1L);
            }
            get
            {
                return inputRawImage4;
            }
        }


        public ICogImage InputUnwrapImage
        {
            set
            {
                inputUnwrapImage = value;
                OnChanged(CogMultiImageInput.SfInputUnwrapImage | 1L);
            }
            get
            {
                return inputUnwrapImage;
            }
        }

        /// <summary>
        /// Pose inputs feed only the pass-through path and, unlike the input images, survive that
        /// run.
        /// </summary>
        public double InputPose3DTransX
        {
            set
            {
                inputPose3DTransX = value;
                OnChanged(CogMultiImageInput.SfInputPose3DTransX | 1L);
            }
            get
            {
                return inputPose3DTransX;
            }
        }

        public double InputPose3DTransY
        {
            set
            {
                inputPose3DTransY = value;
                OnChanged(CogMultiImageInput.SfInputPose3DTransY | 1L);
            }
            get
            {
                return inputPose3DTransY;
            }
        }

        public double InputPose3DTransZ
        {
            set
            {
                inputPose3DTransZ = value;
                OnChanged(CogMultiImageInput.SfInputPose3DTransZ | 1L);
            }
            get
            {
                return inputPose3DTransZ;
            }
        }

        public double InputPose3DEulerX
        {
            set
            {
                inputPose3DEulerX = value;
                OnChanged(CogMultiImageInput.SfInputPose3DEulerX | 1L);
            }
            get
            {
                return inputPose3DEulerX;
            }
        }

        public double InputPose3DEulerY
        {
            set
            {
                inputPose3DEulerY = value;
                OnChanged(CogMultiImageInput.SfInputPose3DEulerY | 1L);
            }
            get
            {
                return inputPose3DEulerY;
            }
        }

        public double InputPose3DEulerZ
        {
            set
            {
                inputPose3DEulerZ = value;
                OnChanged(CogMultiImageInput.SfInputPose3DEulerZ | 1L);
            }
            get
            {
                return inputPose3DEulerZ;
            }
        }

        /// <summary>
        /// Output images are read-only here and written by InternalRun and the copy constructor; a
        /// run that fails or finds no whole set leaves them as they were.
        /// </summary>
        public ICogImage OutputRawImage0
        {
            get
            {
                return outputRawImage0;
            }
        }

        public ICogImage OutputRawImage1
        {
            get
            {
                return outputRawImage1;
            }

        }

        public ICogImage OutputRawImage2
        {
            get
            {
                return outputRawImage2;
            }

        }

        public ICogImage OutputRawImage3
        {
            get
            {
                return outputRawImage3;
            }

        }

        public ICogImage OutputRawImage4
        {
            get
            {
                return outputRawImage4;
            }

        }


        public ICogImage OutputUnwrapImage
        {
            get
            {
                return outputUnwrapImage;
            }
        }

        public double OutputPose3DTransX
        {
            get
            {
                return outputPose3DTransX;
            }
        }

        public double OutputPose3DTransY
        {
            get
            {
                return outputPose3DTransY;
            }
        }

        public double OutputPose3DTransZ
        {
            get
            {
                return outputPose3DTransZ;
            }
        }

        public double OutputPose3DEulerX
        {
            get
            {
                return outputPose3DEulerX;
            }
        }

        public double OutputPose3DEulerY
        {
            get
            {
                return outputPose3DEulerY;
            }
        }

        public double OutputPose3DEulerZ
        {
            get
            {
                return outputPose3DEulerZ;
            }
        }

        // change the image pump type mask value
        private void updatePumpTypeMask()
        {
            // Bits 0 to 4 copy straight across and bit 5 (32) becomes pump bit 9 (512); for
            // example TypeMask 0x21 gives pump mask 0x201, and bits above 5 are dropped.
            if(imagePump != null) {
                uint ipMask = 0;

                // raw camera image
                if ((typeMask & 1) != 0)
                    ipMask |= 1u;
                if ((typeMask & 2) != 0)
                    ipMask |= 2u;
                if ((typeMask & 4) != 0)
                    ipMask |= 4u;
                if ((typeMask & 8) != 0)
                    ipMask |= 8u;
                if ((typeMask & 16) != 0)
                    ipMask |= 16u;
                if ((typeMask & 32) != 0)
                    ipMask |= 512u;

                imagePump.TypeMask = ipMask;
            }
        }

        /// <summary>
        /// Adds terminals in two passes: first it counts the requested paths that the current list
        /// lacks, then it builds a list of exactly that larger size, copies the old entries and
        /// appends the new ones.
        /// </summary>
        private void AddOutputTerminals(uint tmask, uint pmask) 
        {
            uint t = 1;
            int index;
            int numNewTerminals = 0;
            // The tool may have no terminal list yet; the null branches below treat that as an
            // empty list.
            string[] outputTerminalArr = CogToolTerminals.GetToolOutputTerminals(this);
            if (outputTerminalArr != null) 
            {
                // Paths are compared case-insensitively by the terminal's path part, so an
                // existing entry with a different caption still counts as present.
                t = 1;
                //****** Handling Terminal Collision
                for (index = 0; index <= 4 ; index++) 
                {
                    if ((tmask & t) != 0) 
                    {
                        string newTerminal = String.Format("OutputRawImage{0}", index);
                        bool exist = false;
                        foreach (string terminal in outputTerminalArr) 
                        {
                            if (CogToolTerminals.GetTerminalPath(terminal).Equals(newTerminal, StringComparison.OrdinalIgnoreCase)) 
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist) 
                        {
                            numNewTerminals++;
                        }
                    }
                    t <<= 1;
                }

                if ((tmask & 32) != 0) 
                {
                    string newTerminal = "OutputUnwrapImage";
                    bool exist = false;
                    foreach (string terminal in outputTerminalArr) 
                    {
                        if (CogToolTerminals.GetTerminalPath(terminal).Equals(newTerminal, StringComparison.OrdinalIgnoreCase)) 
                        {
                            exist = true;
                            break;
                        }
                    }
                    if (!exist) 
                    {
                        numNewTerminals++;
                    }
                }

                t = 1;
                for (index = 0; index < 6 ; index++) 
                {
                    if ((pmask & t) != 0) 
                    {
                        string newTerminal;
                        switch (index) 
                        {
                            case 0:
                                newTerminal = "OutputPose3DTransX";
                                break;
                            case 1:
                                newTerminal = "OutputPose3DTransY";
                                break;
                            case 2:
                                newTerminal = "OutputPose3DTransZ";
                                break;
                            case 3:
                                newTerminal = "OutputPose3DEulerX";
                                break;
                            case 4:
                                newTerminal = "OutputPose3DEulerY";
                                break;
                            default:
                                newTerminal = "OutputPose3DEulerZ";
                                break;
                        }
                        bool exist = false;
                        foreach (string terminal in outputTerminalArr) 
                        {
                            if (CogToolTerminals.GetTerminalPath(terminal).Equals(newTerminal, StringComparison.OrdinalIgnoreCase)) 
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist) 
                        {
                            numNewTerminals++;
                        }
                    }
                    t <<= 1;
                }
            } 
            else 
            {
                // With no existing list every requested bit counts; this single loop over index 0
                // to 5 covers bit 32 as well.
                t = 1;
                for (index = 0; index <= 5 ; index++) 
                {
                    if ((tmask & t) != 0) 
                    {
                        numNewTerminals++;
                    }
                    t <<= 1;
                }
                t = 1;
                for (index = 0; index < 6 ; index++) 
                {
                    if ((pmask & t) != 0) 
                    {
                        numNewTerminals++;
                    }
                    t <<= 1;
                }
            }

            int arrIndex;
            string[] newOutputTerminalArr;
            // Old entries keep their positions and new ones start at arrIndex, right after them.
            if (outputTerminalArr != null) 
            {
                arrIndex = outputTerminalArr.Length;
                newOutputTerminalArr = new string[arrIndex + numNewTerminals];
                outputTerminalArr.CopyTo(newOutputTerminalArr, 0);
            }
            else 
            {
                arrIndex = 0;
                newOutputTerminalArr = new string[numNewTerminals];
            }
            t = 1;

            for (index = 0; index <= 4 ; index++) 
            {
                if ((tmask & t) != 0) 
                {
                    string terminalPath = String.Format("OutputRawImage{0}", index);
                    // Here exist means the path is to be added: it starts true and turns false
                    // when the path is already present. This pass must pick exactly the paths the
                    // first pass counted, or a slot stays null or arrIndex runs past the end.
                    bool exist = true;
                    if (outputTerminalArr != null)
                    {
                        // Handling Terminal Collision
                        // Check if there's already a specified terminal path
                        foreach (string terminal in outputTerminalArr)
                        {
                            if (CogToolTerminals.GetTerminalPath(terminal).Equals(terminalPath, StringComparison.OrdinalIgnoreCase)) 
                            {
                                exist = false;
                                break;
                            }
                        }
                    }
                    if (exist) 
                    {
                        // Captions count from 1, so OutputRawImage0 is shown as Camera 1 Image,
                        // matching the last-run record captions.
                        string terminalCaption = String.Format("Camera {0} Image", index + 1);
                        string terminal = CogToolTerminals.FormatTerminal(terminalCaption, terminalPath);
                        newOutputTerminalArr[arrIndex] = terminal;
                        arrIndex++;
                    }
                }
                t <<= 1;
            }

            if ((tmask & 32) != 0) 
            {
                string terminalPath = "OutputUnwrapImage";
                bool exist = true;
                if (outputTerminalArr != null) 
                {
                    // Handling Terminal Collision
                    // Check if there's already a specified terminal path
                    foreach (string terminal in outputTerminalArr) 
                    {
                        if (CogToolTerminals.GetTerminalPath(terminal).Equals(terminalPath, StringComparison.OrdinalIgnoreCase)) 
                        {
                            exist = false;
                            break;
                        }
                    }
                }
                if (exist) 
                {
                    string terminalCaption = String.Format("Unwrapped Image");
                    string terminal = CogToolTerminals.FormatTerminal(terminalCaption, terminalPath);
                    newOutputTerminalArr[arrIndex++] = terminal;
                }
            }
            t = 1;
            for (index = 0; index < 6 ; index++) 
            {
                if ((pmask & t) != 0) 
                {
                    string terminalPath;
                    string terminalCaption;

                    // Handling Terminal Collision
                    // Check if there's already a specified terminal path
                    switch (index) 
                    {
                        case 0:
                            terminalPath = "OutputPose3DTransX";
                            terminalCaption = "Pose3D TransX";
                            break;
                        case 1:
                            terminalPath = "OutputPose3DTransY";
                            terminalCaption = "Pose3D TransY";
                            break;
                        case 2:
                            terminalPath = "OutputPose3DTransZ";
                            terminalCaption = "Pose3D TransZ";
                            break;
                        case 3:
                            terminalPath = "OutputPose3DEulerX";
                            terminalCaption = "Pose3D EulerX";
                            break;
                        case 4:
                            terminalPath = "OutputPose3DEulerY";
                            terminalCaption = "Pose3D EulerY";
                            break;
                        default:
                            terminalPath = "OutputPose3DEulerZ";
                            terminalCaption = "Pose3D EulerZ";
                            break;
                    }
                    bool exist = true;
                    if (outputTerminalArr != null) 
                    {
                        foreach (string terminal in outputTerminalArr) 
                        {
                            if (CogToolTerminals.GetTerminalPath(terminal).Equals(terminalPath, StringComparison.OrdinalIgnoreCase)) 
                            {
                                exist = false;
                                break;
                            }
                        }
                    }
                    if (exist) 
                    {
                        string terminal = CogToolTerminals.FormatTerminal(terminalCaption, terminalPath);
                        newOutputTerminalArr[arrIndex] = terminal;
                        arrIndex++;
                    }
                }
                t <<= 1;
            }

            // The whole list is replaced in one call, then SfTerminals is raised.
            CogToolTerminals.SetToolOutputTerminals(this, newOutputTerminalArr);
            OnChanged(CogMultiImageInput.SfTerminals);
        }

        /// <summary>
        /// Uses the same bit-to-path mapping as AddOutputTerminals and removes one path per set
        /// bit; each removal reads and rewrites the list again.
        /// </summary>
        private void RemoveOutputTerminals(uint tmask, uint pmask) 
        {
            uint t = 1;
            int index;

            for (index = 0; index <= 4 ; index++) 
            {
                if ((tmask & t) != 0) 
                {
                    string terminalPath = String.Format("OutputRawImage{0}", index);
                    RemoveOutputTerminals(terminalPath);
                }
                t <<= 1;
            }

            if ((tmask & 32) != 0) 
            {
                string terminalPath = "OutputUnwrapImage";
                RemoveOutputTerminals(terminalPath);
            }

            t = 1;
            for (index = 0; index < 6 ; index++) 
            {
                if ((pmask & t) != 0) 
                {
                    string terminalPath;
                    switch (index) 
                    {
                        case 0:
                            terminalPath = "OutputPose3DTransX";
                            break;
                        case 1:
                            terminalPath = "OutputPose3DTransY";
                            break;
                        case 2:
                            terminalPath = "OutputPose3DTransZ";
                            break;
                        case 3:
                            terminalPath = "OutputPose3DEulerX";
                            break;
                        case 4:
                            terminalPath = "OutputPose3DEulerY";
                            break;
                        default:
                            terminalPath = "OutputPose3DEulerZ";
                            break;
                    }
                    RemoveOutputTerminals(terminalPath);
                }
                t <<= 1;
            }
        }

        /// <summary>
        /// Returns without change or notification when there is no list or the path is absent.
        /// </summary>
        private void RemoveOutputTerminals(string terminalPath) 
        {
            string[] outputTerminalArr = CogToolTerminals.GetToolOutputTerminals(this);
            if (outputTerminalArr == null) 
            {
                return;
            }
            bool exist = false;
            foreach (string terminal in outputTerminalArr) 
            {
                if (CogToolTerminals.GetTerminalPath(terminal).Equals(terminalPath, StringComparison.OrdinalIgnoreCase)) 
                {
                    exist = true;
                    break;
                }
            }
            if (!exist) 
            {
                return;
            }
            
            // The new list is exactly one shorter, which relies on the path appearing once;
            // AddOutputTerminals only adds a path that is not already present.
            string[] newOutputTerminalArr = new string[outputTerminalArr.Length - 1];
            uint i=0;
            for (int index = 0; index < outputTerminalArr.Length ; index++) 
            {
                string terminal = outputTerminalArr[index];
                string path = CogToolTerminals.GetTerminalPath(terminal);
                if (!path.Equals(terminalPath, StringComparison.OrdinalIgnoreCase)) 
                {
                    newOutputTerminalArr[i] = outputTerminalArr[index];
                    i++;
                }
            }
            CogToolTerminals.SetToolOutputTerminals(this, newOutputTerminalArr);
            OnChanged(CogMultiImageInput.SfTerminals);
        }

        private void updateOutputTerminals(uint tmask, uint pmask) 
        {
            // a holds the bits that differ; n1 and n3 are bits newly set, n0 and n2 bits newly
            // cleared. Example: old TypeMask 0x21, new 0x22 gives a = 0x03, n1 = 0x02 (add
            // OutputRawImage1) and n0 = 0x01 (remove OutputRawImage0).
            uint a = this.TypeMask ^ tmask;
            uint n1 = tmask & a;
            uint n0 = this.TypeMask & a;
            uint b = this.Pose3DMask ^ pmask;
            uint n3 = pmask & b;
            uint n2 = this.Pose3DMask & b;
            // Additions run before removals, and each runs only when its type or pose bits are
            // non-zero; an unchanged mask touches nothing.
            if (n1 != 0 || n3 != 0)
                AddOutputTerminals(n1, n3);
            if (n0 != 0 || n2 != 0)
                RemoveOutputTerminals(n0, n2);
        }
	}
}
