/*
 * Turns a VisionPro record tree into SVG text. The constructor walks the record once, remembering
 * the image content it finds and concatenating markup for each graphic after mapping it into the
 * image's pixel space. GetSvgData later wraps that cached markup in an svg element sized to the
 * image, with an optional linked image and style. WriteAsync sends the same text to a stream as
 * UTF-8. CurrentImage must be set before any graphic is converted or the image size is read.
 */
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    public class SvgData : IGraphicsData<string>
    {
        private readonly ICogRecord _cogRecord;
        private Cognex.VisionPro.ICogImage m_SourceImage;
        /// <summary>
        /// Built only in the constructor, so later changes to the record do not show up in Graphics
        /// or WriteAsync.
        /// </summary>
        private string _graphicsSvg;

        private static readonly ILogger _log = LogManager.GetLogger("SvgData");

        public SvgData(ICogRecord cogRecord)
        {
            _cogRecord = cogRecord;
            LatestStyle = "";
            // LatestStyle is set first, so its empty value appends nothing when no style exists.
            _graphicsSvg = CreateGraphicsFromCogRecord(cogRecord);
        }

        public ICogImage CurrentImage
        {
            get { return m_SourceImage; }
            private set { m_SourceImage = value; }
        }

        public string Graphics
        {
            get { return GetSvgData(false, false); }
        }

        /// <summary>
        /// Walks depth-first: this record's content first, then each sub-record in order. Graphics
        /// use whatever image has been seen so far, and a later image replaces CurrentImage.
        /// </summary>
        public string CreateGraphicsFromCogRecord(ICogRecord record)
        {
            if (record == null)
                return string.Empty;

            var image = record.Content as ICogImage;
            if (image != null)
                CurrentImage = image;

            var sb = new StringBuilder();
            var collection = record.Content as CogGraphicCollection;

            if (collection != null)
            {
                foreach (ICogGraphic o in collection)
                {
                    sb.Append(CreateSvgFromGraphicObject(o));
                }
            }
            else
            {
                var graphic = record.Content as ICogGraphic;
                if (graphic != null)
                    sb.Append(CreateSvgFromGraphicObject(graphic));
            }

            // OfType skips sub-record entries that are not ICogRecord.
            foreach (var recordObject in record.SubRecords.OfType<ICogRecord>())
            {
                sb.Append(CreateGraphicsFromCogRecord(recordObject));
            }

            return sb.ToString();
        }

        private string CreateSvgFromGraphicObject(ICogGraphic item)
        {
            ICogTransform2D transform;
            var parentChild = item as ICogGraphicParentChild;
            // A child of a composite shape is positioned relative to its parent, so it needs both
            // the parent's space and the composite's child transform.
            var composite = (parentChild != null ? parentChild.Parent : null) as CogCompositeShape;

            if (composite != null)
            {
                var parent = (ICogGraphic)parentChild.Parent;
                // Composes the parent's space-to-pixel ("#") transform with the composite's
                // parent-from-child transform, so child coordinates end up in image pixels.
                transform = CurrentImage.GetTransform("#", parent.SelectedSpaceName)
                    .ComposeBase(composite.ParentFromChildTransform);
            }
            else
            {
                transform = CurrentImage.GetTransform("#", item.SelectedSpaceName);
            }

            string svg;
            var shape = item as ICogShape;
            if (shape != null)
            {
                // Shapes are mapped into a copy in pixel space before conversion. Other graphics
                // go to the helper unchanged.
                svg = SvgHelper.CreateSvgFromGraphic(shape.Map(transform, CogCopyShapeConstants.All) as ICogGraphic);
            }
            else
            {
                svg = SvgHelper.CreateSvgFromGraphic(item);
            }

            // Children are visited only when the item itself produced no markup, so a container
            // that renders is not drawn twice.
            if (!string.IsNullOrEmpty(svg))
                return svg;

            var container = item as ICogGraphicParentChild;
            if (container != null)
            {
                foreach (var subItem in container.Children.OfType<ICogGraphic>())
                {
                    svg += CreateSvgFromGraphicObject(subItem);
                }
            }
            return svg;
        }

        /// <summary>
        /// With linkImageFilename "a.png" the output is: outer svg, style, inner svg holding the
        /// image, graphics, then two closing tags. With no filename there is one svg and one
        /// closing tag. When styleOnly is true, only the style is returned.
        /// </summary>
        public string GetSvgData(bool styleOnly, bool excludeStyle, string linkImageFilename = "")
        {
            var sb = new StringBuilder();

            if (styleOnly)
            {
                sb.Append(LatestStyle);
            }
            else
            {
                sb.Append(GetSvgBackground());
                if (!excludeStyle)
                {
                    sb.Append(LatestStyle);
                }
                sb.Append(GetSvgBackground(linkImageFilename: linkImageFilename));
                sb.Append(_graphicsSvg);
                if (!string.IsNullOrEmpty(linkImageFilename))
                    sb.Append(EndSvg());
                sb.Append(EndSvg());
            }

            return sb.ToString();
        }

        private string LatestStyle { get; set; }

        public override string ToString()
        {
            return Graphics;
        }

        /// <summary>
        /// Sends the text from GetSvgData as UTF-8 bytes with no byte-order mark. No linked image
        /// filename is passed, so the output is always a single svg element.
        /// </summary>
        public async Task WriteAsync(System.IO.Stream steam, CancellationToken token, double scale, int rotation, bool styleOnly, bool excludeStyle)
        {
            var buffer = GetSvgData(styleOnly, excludeStyle);
            if (excludeStyle)
            {
                var buffer2 = Encoding.UTF8.GetBytes(buffer);
                await steam.WriteAsync(buffer2, 0, buffer2.Length, token);
                return;
            }

            byte[] c = Encoding.UTF8.GetBytes(buffer);

            await steam.WriteAsync(c, 0, c.Length, token);
        }

        private string GetSvgBackground()
        {
            // The format arguments are ordered height then width to match the attribute order.
            return string.Format(@"<svg height=""{0}"" width=""{1}"" xmlns=""http://www.w3.org/2000/svg"">",
                CurrentImage.Height, CurrentImage.Width);
        }

        private string GetSvgBackground(string linkImageFilename)
        {
            // Returns an empty string when there is no filename. Otherwise it opens an svg element
            // that is left unclosed and is closed by the extra EndSvg in GetSvgData.
            return string.IsNullOrEmpty(linkImageFilename) ? string.Empty : "<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"" + CurrentImage.Width + "\" height=\"" + CurrentImage.Height + "\"> <image xlink:href=\"" + linkImageFilename + "\" x=\"0\" y=\"0\" /> ";
        }

        private string EndSvg()
        {
            return "</svg>";
        }
    }
}
