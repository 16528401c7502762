using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.VisionPro;
namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
    /// <summary>
    /// JsonData is responsible for graphics of the 
    /// web monitor
    /// </summary>
    public class JsonData : IGraphicsData<CjsShapeBase[]>
    {
        private readonly ICogRecord m_record;
        private ICogImage m_transformImage;
        /// <summary>
        /// provides the image of the record
        /// </summary>
        public Cognex.VisionPro.ICogImage CurrentImage { get; private set; }
        
        /// <summary>
        /// Gets the graphics of the record
        /// </summary>
        public CjsShapeBase[] Graphics
        { 
            get { return m_graphics; } 
        }
       
        private readonly CjsShapeBase[] m_graphics;


        /// <summary>
        /// Initializes a new instance of the <see cref="JsonData"/> class.
        /// </summary>
        /// <param name="record">The record.</param>
        public JsonData(ICogRecord record)
        {
            m_record = record;
            m_graphics = CreateGraphicsFromCogRecord(record);
        }

        /// <summary>
        /// Creates the graphics collection from a CogRecord
        /// </summary>
        public CjsShapeBase[] CreateGraphicsFromCogRecord(ICogRecord record)
        {
            // A null record yields null, not an empty array. The recursive call below never passes
            // null, because OfType drops null sub-records.
            if (record == null)
                return null;

            // Each image record met in the walk replaces CurrentImage, so the last image visited
            // is the one exposed after construction. The graphics are mapped with the image of
            // their own record or its nearest ancestor.
            ICogImage img = record.Content as ICogImage;
            ICogImage outerImage = m_transformImage;
            if (img != null)
            {
                CurrentImage = img;
                m_transformImage = img;
            }

            List<CjsShapeBase> grahics = new List<CjsShapeBase>();

            // A graphic collection is flattened member by member. Otherwise, content that is a
            // single graphic is converted on its own.
            CogGraphicCollection cgc = record.Content as CogGraphicCollection;
            if (cgc != null)
            {
                foreach (ICogGraphic icg in cgc)
                {
                    grahics.AddRange(CreateCjsShapeFromICogGraphic(icg));
                }
            }
            else
            {
                ICogGraphic icg = record.Content as ICogGraphic;
                if (icg != null)
                {
                    grahics.AddRange(CreateCjsShapeFromICogGraphic(icg));
                }
            }


            // Sub-records are visited depth-first after the record's own content, so their shapes
            // follow the parent's in the result.
            IEnumerator<ICogRecord> enumerator = record.SubRecords.OfType<ICogRecord>().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ICogRecord childRecord = enumerator.Current;
                    grahics.AddRange(CreateGraphicsFromCogRecord(childRecord));
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
            m_transformImage = outerImage ?? m_transformImage;
            return grahics.ToArray();
        }



        /// <summary>
        /// Creates a CjsShape aka JSON shape from a Generic VisionPro graphic
        /// </summary>
        /// <param name="graphic"></param>
        /// <returns></returns>
        private CjsShapeBase[] CreateCjsShapeFromICogGraphic(ICogGraphic graphic)
        {
            ICogShape shape = graphic as ICogShape;
            if (shape != null)
            {
                // GetTransformFromGraphic reads the record's image, so an image must be reached
                // earlier in the walk than any shape or label. The shape is mapped into the root
                // "#" space, and the mapped result replaces it for all later steps.
                graphic = (ICogGraphic)shape.Map(GetTransformFromGraphic("#", graphic), CogCopyShapeConstants.All);
            }

            CogGraphicLabel label = graphic as CogGraphicLabel;
            if (label != null)
            {
                var transform = GetTransformFromGraphic("#", graphic);
                // Labels take only the linear part of the transform, evaluated at (0,0). A
                // non-linear calibration is therefore approximated for their position.
                graphic = label.MapLinear(transform.LinearTransform(0, 0), CogCopyShapeConstants.All);
            }

            // A shape the helper can convert directly ends here as a one-element array. Contours
            // and groups go on only when the helper returns null.
            CjsShapeBase cjsShape = GraphicsHelper.CreateCjsShapeFromGraphic(graphic);
            if (cjsShape != null)
            {
                return new CjsShapeBase[] { cjsShape };
            }

            List<CjsShapeBase> grahics = new List<CjsShapeBase>();

            CogGeneralContour contour = graphic as CogGeneralContour;
            if (contour != null)
            {
                CogGeneralContourSegmentIterator segmentIterator = (CogGeneralContourSegmentIterator)contour.CreateSegmentIterator(0);
                var lineSegmentIterator = segmentIterator.OwnedLineSegmentIterator;
                var ellipticalArcSegmentIterator = segmentIterator.OwnedEllipticalArcSegmentIterator;
                // Segment types other than line and elliptical arc add nothing. The owned
                // iterators are read at each step, after the segment type is checked.
                while (!segmentIterator.IsEnd)
                {
                    if (segmentIterator.SegmentType == CogGeneralContourSegmentTypeConstants.Line)
                    {
                        grahics.Add(GraphicsHelper.CreateCjsShapeFromGraphic(lineSegmentIterator.CreateLineSegment()));

                    }
                    else if (segmentIterator.SegmentType == CogGeneralContourSegmentTypeConstants.EllipticalArc)
                    {
                        CogEllipticalArc arc = ellipticalArcSegmentIterator.CreateEllipticalArc();
                        grahics.Add(CreateArcData_70(arc));
                    }
                    segmentIterator.MoveToNext();
                }
            }

            //convert group to single linegraphics;
            ICogGraphicParentChild graphicParentChild = graphic as ICogGraphicParentChild;
            // Group children are converted recursively, and each child is mapped through its own
            // parent chain.
            if (graphicParentChild != null)
            {
                IEnumerator<ICogGraphic> enumerator = graphicParentChild.Children.OfType<ICogGraphic>().GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        ICogGraphic childGraphic = enumerator.Current;
                        grahics.AddRange(CreateCjsShapeFromICogGraphic(childGraphic));
                    }
                }
                finally
                {
                    if (enumerator != null)
                        enumerator.Dispose();
                }
            }

            return grahics.ToArray();
        }

        private ICogTransform2D GetTransformFromGraphic(string sSpaceName, ICogGraphic icgPoint)
        {
            string str = "";
            ICogTransform2D parentTransform = GetParentTransform(icgPoint, out str);
            ICogTransform2D transformFromGraphic = m_transformImage.GetTransform(sSpaceName, str);
            if (transformFromGraphic != null)
            {
                return transformFromGraphic.ComposeBase(parentTransform);
            }
            return null;
        }


        /// <summary>
        /// Walks up through parents while each level's selected space is "#". It stops at the first
        /// level with another space name, or one without a parent. That name becomes the source
        /// space, and it is the graphic's own selected space if it has no parent-child link.
        /// </summary>
        private ICogTransform2D GetParentTransform(ICogGraphic icgPoint, out string strSpaceName)
        {
            ICogGraphicParentChild cogGraphicParentChild = icgPoint as ICogGraphicParentChild;
            ICogTransform2D transform2D = new CogTransform2DLinear();
            string SelectedSpaceName = icgPoint.SelectedSpaceName;
            while (cogGraphicParentChild != null)
            {
                ICogGraphicParentChild cogGraphicParentChild1 = cogGraphicParentChild.Parent;
                SelectedSpaceName = (cogGraphicParentChild as ICogGraphic).SelectedSpaceName;
                if (cogGraphicParentChild1 == null || SelectedSpaceName != "#")
                {
                    break;
                }
                ICogTransform2D parentFromChildTransform = cogGraphicParentChild1.GetParentFromChildTransform();
                if (transform2D == null)
                {
                    transform2D = parentFromChildTransform;
                }
                else
                {
                    transform2D = parentFromChildTransform.ComposeBase(transform2D);
                }
                cogGraphicParentChild = cogGraphicParentChild1;
            }
            strSpaceName = SelectedSpaceName;
            return transform2D;
        }




        /// <summary>
        /// The arc is reduced to its chord, a straight line from start point to end point. It keeps
        /// the arc's color and screen line width.
        /// </summary>
        private CjsShapeBase CreateArcData_70(CogEllipticalArc inArc)
        {
            CogLineSegment a = new CogLineSegment()
            {
                StartX = inArc.StartX,
                StartY = inArc.StartY,
                EndX = inArc.EndX,
                EndY = inArc.EndY,
                Color = inArc.Color
                ,LineWidthInScreenPixels = inArc.LineWidthInScreenPixels
            };
            return GraphicsHelper.CreateCjsShapeFromGraphic(a);
        }


    }
}
