using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
    /// <summary>
    /// Holds the image of a CogRecord together with its shapes. Use this class to send
    /// images along with graphics
    /// </summary>
    public class JsonData : IGraphicsData<CjsShapeBase[]>
    {
        private readonly ICogRecord _iCogRecord;
        private ICogImage _iCogImage;
        private ICogImage _transformImage;

        private readonly CjsShapeBase[] _cjsShapeBase;
        /// <summary>
        /// Parameterised ctor to pass in the CogRecord to be converted to metadata
        /// </summary>
        /// <param name="record"></param>
        public JsonData(ICogRecord record)
        {
            // The constructor walks the whole record tree at once. Graphics is fixed from then on,
            // and CurrentImage is the last image met during that walk.
            _iCogRecord = record;
            _cjsShapeBase = CreateGraphicsFromCogRecord(record);
        }

        public ICogImage CurrentImage
        {
            get { return _iCogImage; }
            private set { _iCogImage = value; }
        }

        public CjsShapeBase[] Graphics
        {
            get { return _cjsShapeBase; }
        }

        /// <summary>
        /// Helper function to recursively navigate through the CogRecord and all subrecord contents,
        /// and generate the corresponding list of graphics (shapes) to be displayed over the image
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        // ReSharper disable once CyclomaticComplexity
        public CjsShapeBase[] CreateGraphicsFromCogRecord(ICogRecord record)
        {
            if (record == null)
                return null;

            // The image is taken before this record's graphics and subrecords are handled, so
            // their transforms are looked up in it. An image on a subrecord is used for that
            // subrecord's tree; CurrentImage keeps the last image met.
            var image = record.Content as ICogImage;
            if (image != null)
                CurrentImage = image;
            var outerImage = _transformImage;
            if (image != null)
                _transformImage = image;

            var result = new List<CjsShapeBase>();

            if (record.Content is CogGraphicCollection collection)
            {
                foreach (ICogGraphic graphic in collection)
                {
                    result.AddRange(AddGraphic(graphic));
                }
            }
            else if (record.Content is ICogGraphic graphicImage)
            {
                result.AddRange(AddGraphic(graphicImage));
            }

            // OfType drops null entries, so the recursive call never gets a null record and never
            // returns null here.
            foreach (var subRecord in record.SubRecords.OfType<ICogRecord>())
            {
                result.AddRange(CreateGraphicsFromCogRecord(subRecord));
            }
            _transformImage = outerImage ?? _transformImage;
            return result.ToArray();
        }

        private CjsShapeBase[] AddGraphic(ICogGraphic graphic)
        {
            var cogShape = graphic as ICogShape;
            if (cogShape != null)
            {
                // Shapes are mapped from their selected space into "Image#1", so the coordinates
                // sent out are image coordinates.
                graphic = (ICogGraphic)cogShape.Map(GetTransform("Image#1", graphic), CogCopyShapeConstants.All);
            }

            // Handle CogGraphicLabel as a special case.  It's not very serializable, but when 
            // unrolled we can populate the sharedData class & not lose any data
            var label = graphic as CogGraphicLabel;
            if (label != null)
            {
                // Only the linear part of the transform, taken at the point (0,0), is applied to a
                // label.
                graphic = label.MapLinear(GetTransform("Image#1", graphic).LinearTransform(0, 0), CogCopyShapeConstants.All);
            }

            var sharedData = (CjsShapeBase)GraphicsHelper.CreateCjsShapeFromGraphic(graphic);
            // A graphic the helper can convert directly is returned alone, and its children are
            // not walked.
            if (sharedData != null)
            {
                return new[] { sharedData };
            }

            var result = new List<CjsShapeBase>();

            if (graphic is CogGeneralContour contour)
            {
                // The owned iterators are created once. Each pass reads the segment at the main
                // iterator's position. Segment types other than line and elliptical arc are
                // skipped.
                var iterator = contour.CreateSegmentIterator(0);
                var lineIterator = iterator.OwnedLineSegmentIterator;
                var ellipticalIterator = iterator.OwnedEllipticalArcSegmentIterator;

                while (!iterator.IsEnd)
                {
                    if (iterator.SegmentType == CogGeneralContourSegmentTypeConstants.Line)
                    {
                        result.Add(GraphicsHelper.CreateCjsShapeFromGraphic(lineIterator.CreateLineSegment()));
                    }
                    else if (iterator.SegmentType == CogGeneralContourSegmentTypeConstants.EllipticalArc)
                    {
                        var arc = (CogEllipticalArc)ellipticalIterator.CreateEllipticalArc();
                        result.Add(Helper(arc));
                    }

                    iterator.MoveToNext();
                }
            }

            // A graphic can be both a contour and a parent. It then yields its segments followed
            // by its children's shapes.
            var parentChild = graphic as ICogGraphicParentChild;
            if (parentChild != null)
            {
                var children = parentChild.Children.OfType<ICogGraphic>();
                foreach (var child in children)
                {
                    result.AddRange(AddGraphic(child));
                }
            }
            return result.ToArray();
        }

        private ICogTransform2D GetTransform(string name, ICogGraphic graphic)
        {
            var selectedSpace = "";
            // The composed parent transform is applied before mapping from the space name into
            // the image.
            var localTransform = GetLocalParentTransform(graphic, out selectedSpace);
            var transform = _transformImage.GetTransform(name, selectedSpace);

            if (transform != null)
            {
                return transform.ComposeBase(localTransform);
            }
            return null;
        }

        /// <summary>
        /// Climbs the parent chain until it reaches a root or a graphic in "Image#1". For child C
        /// under P1 under P2, the result is P2∘P1 and name is P2's space. A graphic with no
        /// parent-child link yields its own selected space name and an identity transform.
        /// </summary>
        private ICogTransform2D GetLocalParentTransform(ICogGraphic graphic, out string name)
        {
            var current = graphic as ICogGraphicParentChild;
            ICogTransform2D transform = new CogTransform2DLinear();
            var spaceName = graphic.SelectedSpaceName;
            while (current != null)
            {
                var parent = current.Parent;
                spaceName = (current as ICogGraphic).SelectedSpaceName;
                if (parent == null || spaceName == "Image#1")
                    break;

                var childTransform = parent.GetParentFromChildTransform();
                transform = transform == null ? childTransform : childTransform.ComposeBase(transform);

                current = parent;
            }
            name = spaceName;
            return transform;
        }

        private CjsShapeBase Helper(CogEllipticalArc a)
        {
            // The arc becomes its chord, and its curvature is lost. A half circle from (0,0) to
            // (10,0) is sent as a line of length 10.
            CogLineSegment output = new CogLineSegment() { StartX = a.StartX, StartY = a.StartY, EndX = a.EndX, EndY = a.EndY };
            output.Color = a.Color;
            output.LineWidthInScreenPixels = a.LineWidthInScreenPixels;
            return GraphicsHelper.CreateCjsShapeFromGraphic(output);
        }

    }

}
