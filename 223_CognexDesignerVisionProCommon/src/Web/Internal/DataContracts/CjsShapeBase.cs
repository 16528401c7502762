using System;
using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// A Class represent a shape data.
    /// </summary>
    [DataContract(Name="ShapesBase")]
    public abstract class CjsShapeBase : ICloneable
    {
        /// <summary>
        /// Kept as an int constant so it can serve as a compile-time default for long parameters,
        /// as in CjsTextData. It widens to long unchanged.
        /// </summary>
        internal const int DefaultColor = -16711681;

        /// <summary>
        /// Initialize a new instance of the CjsShapeBase class.
        /// </summary>
        public CjsShapeBase()
        {
            // DataContract deserialization does not run constructors, so these defaults apply only
            // to instances created in code.
            Color = DefaultColor;
            Font = "Arial";
            FontSize = 9;
            GraphicId = -1;
            LineThickness = 1;
        }

        /// <summary>
        /// Gets or sets the color  value.
        /// </summary>
        [DataMember(Name="color")]
        public long Color { get; set; }

        /// <summary>
        /// Gets or sets the font value.
        /// </summary>
        [DataMember(Name="font")]
        public string Font { get; set; }

        /// <summary>
        /// Gets or sets the font size value.
        /// </summary>
        [DataMember(Name="fontSize")]
        public int FontSize { get; set; }

        /// <summary>
        /// Gets or sets the  graphic Id value.
        /// </summary>
        [DataMember(Name = "graphicId")]
        public int GraphicId { get; set; }

        /// <summary>
        /// Gets or sets the label  value for the shapes.
        /// </summary>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the line thickness value.
        /// </summary>
        [DataMember(Name = "lineThickness")]
        public int LineThickness { get; set; }

        /// <summary>
        /// Gets or sets the  name value.
        /// </summary>
        [DataMember(Name="name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the source value.
        /// </summary>
        [DataMember(Name="source")]
        public string Source { get; set; }

        /// <inheritdoc/>
        public virtual object Clone()
        {
            // This is a shallow copy, so reference-type members are shared with the clone. It is
            // virtual so derived shapes can extend the copy.
            return MemberwiseClone();
        }
    }
}
