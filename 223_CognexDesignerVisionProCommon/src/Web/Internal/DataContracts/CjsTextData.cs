using System.Runtime.Serialization;

using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// A Class represent a shape text data.
    /// </summary>
    [DataContract(Name="Text")]
    public class CjsTextData : CjsShapeBase
    {
        /// <summary>
        /// This is used as an optional parameter default, so it must stay a compile-time constant.
        /// </summary>
        internal const int DefaultBackgroundColor = 16777215;

        /// <summary>
        /// Initialize a new instance of the CjsTextData class with default data.
        /// </summary>
        /// <param name="x">The X cordinate value of the text.</param>
        /// <param name="y">the y ordinate value of the text</param>
        /// <param name="text">the text string.</param>
        /// <param name="color">the line color.</param>
        /// <param name="backgroundColor">the backbround color.</param>
        /// <param name="lineThickness">the line thickness</param>
        /// <param name="source">the source</param>
        public CjsTextData(double x, double y, string text, long color = CjsShapeBase.DefaultColor, long backgroundColor = DefaultBackgroundColor, int lineThickness = 1, string source = "")
        {
            // The base constructor has already run at this point. Font, FontSize and GraphicId
            // keep their base defaults, and the arguments below overwrite the base Color and
            // LineThickness.
            X = x;
            Y = y;
            Text = text;
            Color = color;
            BackgroundColor = backgroundColor;
            LineThickness = lineThickness;
            // Source defaults to an empty string here, while the base constructor leaves it null.
            Source = source;
        }

        /// <summary>
        /// Gets or sets the backbround color.
        /// </summary>
        [DataMember(Name="bgColor")]
        public long BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the text data.
        /// </summary>
        [DataMember(Name="text")]
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the X cordinate value.
        /// </summary>
        [DataMember(Name="x")]
        public double X { get; set; }

        /// <summary>
        /// Gets or sets  the y cordinate value.
        /// </summary>
        [DataMember(Name="y")]
        public double Y { get; set; }
    }
}
