/*
 * Turns a VisionPro record tree into SVG markup. The constructor walks the record and its
 * sub-records once and stores the joined shape markup in a field. During that walk it also keeps
 * the last image it meets as the coordinate reference. GetSvgData wraps the stored markup with a
 * viewBox header, optional style text and an optional image element. Graphics, ToString and
 * WriteAsync all produce their output through GetSvgData.
 */
namespace Cognex.Designer.VisionPro.Common.Internal
{
    using Cognex.Diagnostics.Logging;
    using Cognex.VisionPro;
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    public class SvgData : IGraphicsData<string>
    {
        private static readonly ILogger logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Common.internals.SvgData");
        private readonly ICogRecord cogRecord;
        /// <summary>
        /// Built only by the constructor; later changes to the record do not reach the output.
        /// </summary>
        private string graphics;
        /// <summary>
        /// Overwritten by each image met during the walk. It must be set before any graphic is
        /// converted, because CreateSvgFromGraphic and the header read it without a null check.
        /// </summary>
        private ICogImage currentImage;
        private string style;

        public SvgData(ICogRecord cogRecord)
        {
            this.cogRecord = cogRecord;
            // Style starts empty, so until it changes the styled branch of GetSvgData adds nothing
            // beyond the header, image element and shapes.
            this.Style = "";
            this.graphics = this.CreateGraphicsFromCogRecord(cogRecord);
        }

        public ICogImage CurrentImage
        {
            get
            {
                return currentImage;
            }
            private set
            {
                currentImage = value;
            }
        }

        public string Graphics
        {
            get
            {
                return this.GetSvgData(false, false, "");
            }
        }

        private string Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// Works depth-first: it handles this record's content, then each sub-record in order, and
        /// concatenates the results. A null record, or one whose content is not a graphic, adds an
        /// empty string.
        /// </summary>
        public string CreateGraphicsFromCogRecord(ICogRecord record)
        {
            if (record == null)
            {
                return string.Empty;
            }
            ICogImage image = record.Content as ICogImage;
            if (image != null)
            {
                this.CurrentImage = image;
            }
            StringBuilder builder = new StringBuilder();
            CogGraphicCollection graphicCollection = record.Content as CogGraphicCollection;
            // A collection adds each member in enumeration order; otherwise a single graphic is
            // converted.
            if (graphicCollection != null)
            {
                foreach (ICogGraphic graphic in graphicCollection)
                {
                    builder.Append(this.CreateSvgFromGraphic(graphic));
                }
            }
            else
            {
                ICogGraphic graphic = record.Content as ICogGraphic;
                if (graphic != null)
                {
                    builder.Append(this.CreateSvgFromGraphic(graphic));
                }
            }
            foreach (ICogRecord subRecord in record.SubRecords.OfType<ICogRecord>())
            {
                builder.Append(this.CreateGraphicsFromCogRecord(subRecord));
            }
            return builder.ToString();
        }

        /// <summary>
        /// styleOnly overrides excludeStyle. For example, (true, false) returns only the style,
        /// while (false, false, "") returns header, style and stored markup with no image element.
        /// </summary>
        public string GetSvgData(bool styleOnly, bool excludeStyle, string linkImageFilename = "")
        {
            StringBuilder builder = new StringBuilder();
            if (styleOnly)
            {
                builder.Append(this.Style);
                return builder.ToString();
            }
            if (excludeStyle)
            {
                builder.Append(this.CreateSvgHeader());
                builder.Append(this.CreateImageElement(linkImageFilename));
                builder.Append(this.graphics);
                builder.Append("");
            }
            else
            {
                builder.Append(this.CreateSvgHeader());
                builder.Append(this.Style);
                builder.Append(this.CreateImageElement(linkImageFilename));
                builder.Append(this.graphics);
                builder.Append("");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Shapes are mapped from their selected space into the image's root space "@" before
        /// SvgHelper turns them into markup.
        /// </summary>
        private string CreateSvgFromGraphic(ICogGraphic graphic)
        {
            string svg;
            ICogTransform2D transform;
            ICogGraphicParentChild parentChild = graphic as ICogGraphicParentChild;
            ICogGraphicParentChild parent = parentChild != null ? parentChild.Parent : null;
            CogCompositeShape compositeParent = parent as CogCompositeShape;
            // A child of a composite shape is placed relative to its parent, so the parent's space
            // transform is composed with ParentFromChildTransform.
            if (compositeParent != null)
            {
                ICogGraphic parentGraphic = (ICogGraphic)parentChild.Parent;
                transform = this.CurrentImage.GetTransform("@", parentGraphic.SelectedSpaceName).ComposeBase(compositeParent.ParentFromChildTransform);
            }
            else
            {
                transform = this.CurrentImage.GetTransform("@", graphic.SelectedSpaceName);
            }
            ICogShape shape = graphic as ICogShape;
            if (shape != null)
            {
                // Shapes are converted after mapping through the transform; other graphics are
                // passed to SvgHelper unmapped.
                svg = SvgHelper.CreateSvgFromGraphic(shape.Map(transform, CogCopyShapeConstants.All) as ICogGraphic);
            }
            else
            {
                svg = SvgHelper.CreateSvgFromGraphic(graphic);
            }
            // Children are visited only when the graphic itself produced no markup, so a container
            // that renders itself is not expanded again.
            if (!string.IsNullOrEmpty(svg))
            {
                return svg;
            }
            ICogGraphicParentChild container = graphic as ICogGraphicParentChild;
            if (container == null)
            {
                return svg;
            }
            foreach (ICogGraphic child in container.Children.OfType<ICogGraphic>())
            {
                svg += this.CreateSvgFromGraphic(child);
            }
            return svg;
        }

        private string CreateSvgHeader()
        {
            // Reads the dimensions of CurrentImage, so a record tree with no image content fails
            // here.
            return string.Format("<svg viewBox= \"0 0 {0} {1}\">", this.CurrentImage.Height, this.CurrentImage.Width);
        }

        private string CreateImageElement(string linkImageFilename)
        {
            // A null or empty name means the output has no image element.
            if (string.IsNullOrEmpty(linkImageFilename))
            {
                return string.Empty;
            }
            return "<image x= \"0\" y=\"0\" width= \"" + this.CurrentImage.Width + "\" height = \"" + this.CurrentImage.Height + "\"  preserveAspectRatio = \"xMidYMid slice\" style= \"background-size:cover\"" + linkImageFilename +"\"/>";
        }
        public override string ToString()
        {
            return this.Graphics;
        }
        /// <summary>
        /// Builds the markup through GetSvgData with no image link, encodes it as UTF-8 and writes
        /// the whole buffer in one call. The token is passed to the stream write so that the write
        /// can be cancelled.
        /// </summary>
        public async Task WriteAsync(Stream steam, CancellationToken token, double scale, int rotation, bool styleOnly, bool excludeStyle)
        {
            string svg = this.GetSvgData(styleOnly, excludeStyle, "");
            byte[] buffer;
            if (styleOnly)
            {
                buffer = Encoding.UTF8.GetBytes(svg);
            }
            else if (excludeStyle)
            {
                buffer = Encoding.UTF8.GetBytes(svg);
            }
            else
            {
                buffer = Encoding.UTF8.GetBytes(svg);
            }
            await steam.WriteAsync(buffer, 0, buffer.Length, token);
        }
    }
}
