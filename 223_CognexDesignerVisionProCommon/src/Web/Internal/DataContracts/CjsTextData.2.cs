/*
 * Serializes a text label anchored at X and Y under the contract name Text; the constructor sets
 * its own members and the inherited ones.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Text")]
    public class CjsTextData : CjsShapeBase
    {
        internal const int DefaultBackgroundColor = 0xFFFFFF;

        /// <summary>
        /// The color default passes through an unchecked int cast, so the long it stores is
        /// negative; the background default is DefaultBackgroundColor.
        /// </summary>
        public CjsTextData(double x, double y, string text, long color = unchecked((int)0xFF00FFFF), long backgroundColor = DefaultBackgroundColor, int lineThickness = 1, string source = "")
        {
            X = x;
            Y = y;
            Text = text;
            BackgroundColor = backgroundColor;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        [DataMember(Name = "bgColor")]
        public long BackgroundColor { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }
}
