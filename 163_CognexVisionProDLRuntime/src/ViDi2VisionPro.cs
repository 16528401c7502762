// Stands in for the deep-learning runtime's bridge to the vision library (ViDi2.VisionPro, which no registry serves):
// the runtime image that wraps a vision image, the conversions back to a vision image and a linear transform, and
// the diagnostic records of the red, green and blue tools. It lives beside its callers because it is built on the
// library's image, transform and record classes. The records hold the tool's input image under their key; the
// runtime's own images (score maps, masks) come only from the runtime's engine, which is not here.
using System;
using Cognex.VisionPro;

namespace ViDi2.VisionPro
{
    /// <summary>A vision image handed to the runtime.</summary>
    public class Image : ViDi2.IImage
    {
        public Image(ICogImage image)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            CogImage = image;
        }
        public ICogImage CogImage { get; }
        public int Width => CogImage.Width;
        public int Height => CogImage.Height;
        public int Channels => CogImage is CogImage24PlanarColor ? 3 : 1;
        public int BitsPerChannel => CogImage is CogImage16Grey ? 16 : 8;
        public System.Drawing.Bitmap Bitmap => CogImage.ToBitmap();
        public void Dispose() { }
    }

    /// <summary>Conversions of the runtime's values into the vision library's.</summary>
    public static class Extensions
    {
        /// <summary>The vision image that a runtime image holds.</summary>
        public static ICogImage ToCogImage(this ViDi2.IImage image)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            if (image is Image wrapped) return wrapped.CogImage;
            throw new NotSupportedException("The deep-learning runtime is not present: its images cannot be converted.");
        }

        /// <summary>The pose as a linear transform with the same matrix and translation.</summary>
        public static CogTransform2DLinear ToLinear2DTransform(this ViDi2.Transform2D pose)
        {
            if (pose == null) throw new ArgumentNullException(nameof(pose));
            CogTransform2DLinear t = new CogTransform2DLinear();
            t.SetMatrixElementsTranslation(pose.A11, pose.A12, pose.A21, pose.A22, pose.TX, pose.TY);
            return t;
        }
    }

    /// <summary>A tool's diagnostic record: its input image under the record key, with the marking it shows.</summary>
    public abstract class ToolRecord : CogRecord
    {
        protected ToolRecord(ViDi2.IMarking marking, ViDi2.IImage image, string recordKey)
            : base(recordKey, typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, image?.ToCogImage(), marking?.ToolName)
        {
            Marking = marking;
        }
        public ViDi2.IMarking Marking { get; }
    }

    public class RedToolRecord : ToolRecord
    {
        public RedToolRecord(ViDi2.IRedMarking marking, ViDi2.IImage image, string recordKey, bool detail) : base(marking, image, recordKey) { Detail = detail; }
        public bool Detail { get; }
        public bool DefectOutlineGraphicsVisible { get; private set; }
        public bool HeatMapGraphicsVisible { get; private set; }
        public void SetDefectOutlineGraphicsVisibility(bool visible) { DefectOutlineGraphicsVisible = visible; }
        public void SetHeatMapGraphicsVisibility(bool visible) { HeatMapGraphicsVisible = visible; }
    }

    public class GreenToolRecord : ToolRecord
    {
        public GreenToolRecord(ViDi2.IGreenMarking marking, ViDi2.IImage image, string recordKey) : base(marking, image, recordKey) { }
    }

    public class BlueToolRecord : ToolRecord
    {
        public BlueToolRecord(ViDi2.IBlueMarking marking, ViDi2.IImage image, string recordKey) : base(marking, image, recordKey) { }
        public bool FeatureGraphicsVisible { get; private set; }
        public bool ModelGraphicsVisible { get; private set; }
        public void SetFeatureGraphicsVisibility(bool visible) { FeatureGraphicsVisible = visible; }
        public void SetModelGraphicsVisibility(bool visible) { ModelGraphicsVisible = visible; }
    }
}
