/*
 * Keeps five interactive graphics (a circle, a dotted tangent, an arrowed normal, a right-angle
 * marker and a short rim segment) inside one composite shape so they act as a single
 * search-direction gadget, and keeps that gadget in step with an angle owned by the client. Every
 * path ends in LayoutSearchDirectionGraphics. A drag or change of one graphic is turned into a
 * pixel-space pose (translation, scaling and normal rotation), and the other graphics are
 * re-placed from that pose while the graphic that triggered it is left alone. Some changes also
 * write the new normal direction back into NormalAngle, mapped from pixel space into the client's
 * space through the image's space tree. A change to NormalAngle or Image re-rotates the gadget to
 * the client's angle. Event subscriptions on the graphics go through weak delegates built by
 * reflection from handler method names and are not serialized, so both constructors create them
 * and deserialization hooks every event again.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    [Serializable()]
    public sealed partial class CogLineNormalGraphicManager : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, IDeserializationCallback
    {
        #region Private fields
        /// <summary>
        /// The circle's unit circle transform is the gadget's pose; GetRotation reads its RotationX
        /// as the normal's pixel angle when the circle itself changes.
        /// </summary>
        private readonly CogEllipse mSearchDirectionCircle;
        private readonly CogLineSegment mTangentLineSeg;
        private readonly CogLineSegment mNormalLineSeg;
        /// <summary>
        /// Two joined line segments; the right-angle handlers and the layout both address them
        /// through a segment iterator, segment 0 first and then segment 1.
        /// </summary>
        private readonly CogGeneralContour mRightAngleContour;
        private readonly CogLineSegment mZeroDegreeLineSeg;
        /// <summary>
        /// Owns the five sub-graphics and is what LineNormalGraphic hands out for display.
        /// </summary>
        private readonly CogCompositeShape mSearchDirectionComposite;

        /// <summary>
        /// One Changed and one Dragging weak handler per sub-graphic; they are readonly and not
        /// serialized, so each constructor must create all ten before any Hook or layout call uses
        /// them.
        /// </summary>
        [NonSerialized]
        private readonly CogWeakChangedEventDelegate mSearchDirectionCircleChangedEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakChangedEventDelegate mTangentLineSegChangedEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakChangedEventDelegate mNormalLineSegChangedEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakChangedEventDelegate mRightAngleContourChangedEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakChangedEventDelegate mZeroDegreeLineSegChangedEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakDraggingEventDelegate mSearchDirectionCircleDraggingEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakDraggingEventDelegate mTangentLineSegDraggingEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakDraggingEventDelegate mNormalLineSegDraggingEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakDraggingEventDelegate mRightAngleContourDraggingEventWeakHandler;
        [NonSerialized]
        private readonly CogWeakDraggingEventDelegate mZeroDegreeLineSegDraggingEventWeakHandler;

        /// <summary>
        /// Supplies the space tree for every angle mapping; while it is null GetTransformOrDefaults
        /// returns the identity transform for each mapping.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.InputImages)]
        private ICogImage mImage;
        /// <summary>
        /// The client's angle, read in the space named by its SelectedSpaceName; it can be replaced
        /// or set to null through NormalAngle, and every reader outside the constructor checks it
        /// for null first.
        /// </summary>
        private CogCoordinateSpaceAngle mNormalAngleInClient;
        #endregion

        #region Constructor

        // For serialization support
        protected CogLineNormalGraphicManager(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            // The weak handlers are not serialized and are recreated here
            this.mSearchDirectionCircleChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mSearchDirectionCircle_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            // Each handler is found by its method name, so renaming a handler method makes
            // GetMethod return null, and the dragging delegate's constructor then throws
            // ArgumentNullException.
            this.mTangentLineSegChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mTangentLineSeg_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mNormalLineSegChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mNormalLineSeg_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mRightAngleContourChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mRightAngleContour_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mZeroDegreeLineSegChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mZeroDegreeLineSeg_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mSearchDirectionCircleDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mSearchDirectionCircle_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mTangentLineSegDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mTangentLineSeg_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mNormalLineSegDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mNormalLineSeg_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mRightAngleContourDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mRightAngleContour_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            // No events are hooked here; OnDeserialization hooks them after the whole object graph
            // has been restored.
            this.mZeroDegreeLineSegDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mZeroDegreeLineSeg_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Builds and adds the shapes, seeds the client angle, creates the weak handlers and only
        /// then hooks events and lays out; the order of these steps matters as noted below.
        /// </summary>
        public CogLineNormalGraphicManager()
        {
            this.mImage = null;

            // Created before the shapes because the Angle assignment made after they are added
            // needs the object; its Changed handler is hooked only at the end of the constructor,
            // so that assignment triggers no re-layout.
            this.mNormalAngleInClient = new CogCoordinateSpaceAngle(0.0, ".", 1e-10);

            this.mSearchDirectionComposite = new CogCompositeShape();
            this.mSearchDirectionComposite.CompositionMode = CogCompositeShapeCompositionModeConstants.Freeform;
            this.mSearchDirectionComposite.Interactive = true;
            this.mSearchDirectionComposite.SelectedSpaceName = "#";

            // The circle whose unit circle transform carries the pose of the whole gadget.
            this.mSearchDirectionCircle = new Cognex.VisionPro.CogEllipse();
            // The circle allows every degree of freedom, so it can be moved, scaled and rotated
            // directly, each of which reaches mSearchDirectionCircle_Changed.
            this.mSearchDirectionCircle.GraphicDOFEnable = CogEllipseDOFConstants.All;
            this.mSearchDirectionCircle.Interactive = true;
            this.mSearchDirectionCircle.SelectedSpaceName = "$";

            // The dotted tangent through the center of the circle, 0.8 units to either side.
            this.mTangentLineSeg = new Cognex.VisionPro.CogLineSegment();
            // Midpoint and non-proportional sizing are turned off for the tangent; its handlers
            // rebuild the pose from midpoint, rotation and length alone, with scaling equal to
            // length divided by 1.6.
            this.mTangentLineSeg.GraphicDOFEnable = CogLineSegmentDOFConstants.All & ~(CogLineSegmentDOFConstants.Midpoint | CogLineSegmentDOFConstants.SizeNonproportional);
            this.mTangentLineSeg.Interactive = true;
            this.mTangentLineSeg.LineStyle = CogGraphicLineStyleConstants.Dot;
            this.mTangentLineSeg.SelectedLineStyle = CogGraphicLineStyleConstants.Dot;
            this.mTangentLineSeg.DragLineStyle = CogGraphicLineStyleConstants.Dot;
            this.mTangentLineSeg.SelectedSpaceName = "$";

            // The normal arrow representing the search direction, starting at the center and 0.8 units long.
            this.mNormalLineSeg = new Cognex.VisionPro.CogLineSegment();
            // Rotation and non-proportional sizing are turned off for the normal; its handlers
            // rebuild the pose from its start point, rotation and length, with scaling equal to
            // length divided by 0.8.
            this.mNormalLineSeg.GraphicDOFEnable = CogLineSegmentDOFConstants.All & ~(CogLineSegmentDOFConstants.Rotation | CogLineSegmentDOFConstants.SizeNonproportional);
            this.mNormalLineSeg.Interactive = true;
            this.mNormalLineSeg.EndPointAdornment = CogLineSegmentAdornmentConstants.Arrow;
            this.mNormalLineSeg.SelectedSpaceName = "$";

            // A small right angle marker between the normal and the tangent, made of two joined line segments.
            this.mRightAngleContour = new Cognex.VisionPro.CogGeneralContour();
            this.mRightAngleContour.GraphicDOFEnable = CogGeneralContourDOFConstants.All;
            this.mRightAngleContour.Interactive = true;
            this.mRightAngleContour.SelectedSpaceName = "$";
            // First part of right angle
            this.mRightAngleContour.AddLineSegment(null, CogGeneralContourVertexConstants.Open, 0.15, 0.0, CogGeneralContourVertexConstants.Open, 0.15, -0.15);
            // Second part of right angle
            this.mRightAngleContour.AddLineSegment(null, CogGeneralContourVertexConstants.Connected, 0.15, -0.15, CogGeneralContourVertexConstants.Open, 0.0, -0.15);

            // A short segment on the rim of the circle marking the direction of the client's zero angle.
            this.mZeroDegreeLineSeg = new Cognex.VisionPro.CogLineSegment();
            this.mZeroDegreeLineSeg.GraphicDOFEnable = CogLineSegmentDOFConstants.All;
            this.mZeroDegreeLineSeg.Interactive = true;
            this.mZeroDegreeLineSeg.SelectedSpaceName = "$";

            this.mSearchDirectionComposite.Shapes.Add(mSearchDirectionCircle);
            this.mSearchDirectionComposite.Shapes.Add(mTangentLineSeg);
            this.mSearchDirectionComposite.Shapes.Add(mNormalLineSeg);
            this.mSearchDirectionComposite.Shapes.Add(mRightAngleContour);
            this.mSearchDirectionComposite.Shapes.Add(mZeroDegreeLineSeg);

            // Seeds the client angle from the circle's pixel rotation, mapped into the client's
            // space.
            this.mNormalAngleInClient.Angle = ComputeAngleInClient(GetRotation(mSearchDirectionCircle));

            this.mSearchDirectionCircleChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mSearchDirectionCircle_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mTangentLineSegChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mTangentLineSeg_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mNormalLineSegChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mNormalLineSeg_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mRightAngleContourChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mRightAngleContour_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mZeroDegreeLineSegChangedEventWeakHandler =
                new CogWeakChangedEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mZeroDegreeLineSeg_Changed",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mSearchDirectionCircleDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mSearchDirectionCircle_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mTangentLineSegDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mTangentLineSeg_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mNormalLineSegDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mNormalLineSeg_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mRightAngleContourDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mRightAngleContour_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));
            this.mZeroDegreeLineSegDraggingEventWeakHandler =
                new CogWeakDraggingEventDelegate(this, typeof(CogLineNormalGraphicManager).GetMethod("mZeroDegreeLineSeg_Dragging",
                                                BindingFlags.NonPublic | BindingFlags.Instance));

            // Hooking needs all ten weak handlers created above. The layout passes the circle as
            // source, so the circle stays as built and the other four graphics are placed around
            // it. The client angle is hooked last.
            HookGraphicEvents();
            CogEllipse ellipse = this.mSearchDirectionCircle;
            LayoutSearchDirectionGraphics(ellipse.GetUnitCircleTransform(), ellipse);
            HookNormalAngle(this.mNormalAngleInClient);
        }
        #endregion

        #region Serialization
        #region OnDeserialization
        /// <summary>
        /// Restores the subscriptions that serialization drops: graphic events, the client angle
        /// and the image. The weak handler objects were already rebuilt by the serialization
        /// constructor, which runs before this callback.
        /// </summary>
        protected void OnDeserialization(object sender)
        {
            HookGraphicEvents();
            HookNormalAngle(this.mNormalAngleInClient);
            HookImage(this.mImage);
        }

        /// <summary>
        /// Explicit IDeserializationCallback entry point that only forwards to the protected
        /// method.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.OnDeserialization(sender);
        }
        #endregion

        #endregion

        #region Public properties
        /// <summary>
        /// Only the sub-graphics inside this composite are kept consistent, and only while their
        /// events remain hooked.
        /// </summary>
        public CogCompositeShape LineNormalGraphic
        {
            get 
            {
                return this.mSearchDirectionComposite;
            }
        }

        /// <summary>
        /// Bit flags handed to OnChanged: the NormalAngle setter raises SfNormalAngle and the Image
        /// setter raises SfImage.
        /// </summary>
        const long Sf0 = 0x1L;
        public const long SfNormalAngle = 0x1L;
        public const long SfImage = 0x2L;
        protected const long SfNextSf = 0x4L;
        public CogCoordinateSpaceAngle NormalAngle
        {
            get
            {
                return this.mNormalAngleInClient;
            }

            set
            {
                // Assigning the same object does nothing; a new Angle on the current object
                // arrives instead through its Changed event.
                if (!object.ReferenceEquals(value, this.mNormalAngleInClient))
                {
                    // Moves the Changed subscription from the old object to the new one; either
                    // may be null, and a null angle is read as 0 by ComputePoseAtNormalAngle.
                    UnhookNormalAngle(this.mNormalAngleInClient);
                    this.mNormalAngleInClient = value;
                    HookNormalAngle(value);

                    // Keeps the circle's translation and scaling, discards its rotation and turns
                    // the pose to the new client angle mapped into pixel space, with no skew.
                    CogTransform2DLinear zeroToPixel = this.mSearchDirectionCircle.GetUnitCircleTransform();
                    CogTransform2DLinear poseAtNormalAngleInPixel =
                        this.ComputePoseAtNormalAngle(zeroToPixel, /*includeSkew*/false);
                    // A null source means all five graphics, the circle included, are re-placed.
                    this.LayoutSearchDirectionGraphics(poseAtNormalAngleInPixel, null);

                    // Raised only after the layout, so listeners see graphics that already match
                    // the new angle.
                    OnChanged(SfNormalAngle);
                }
            }
        }

        public ICogImage Image
        {
            //  The image supplies the space tree used to map the angle between the client's space and pixel space.
            get
            {
                return this.mImage;
            }

            set
            {
                // A different image can change the client-to-pixel mapping, so the gadget is
                // turned again to keep the same client angle at what may now be a different pixel
                // angle.
                if (!object.ReferenceEquals(value, this.mImage))
                {
                    UnhookImage(this.mImage);
                    this.mImage = value;
                    HookImage(value);

                    CogTransform2DLinear zeroToPixel = this.mSearchDirectionCircle.GetUnitCircleTransform();
                    CogTransform2DLinear poseAtNormalAngleInPixel =
                        this.ComputePoseAtNormalAngle(zeroToPixel, /*includeSkew*/false);
                    this.LayoutSearchDirectionGraphics(poseAtNormalAngleInPixel, null);

                    OnChanged(SfImage);
                }
            }
        }
        #endregion

        #region Event handling

        /// <summary>
        /// Reads the pose from the drag copy in e.DragGraphic rather than from the circle, and
        /// passes the circle as source, so the circle is not written to during the drag.
        /// </summary>
        private void mSearchDirectionCircle_Dragging(object sender, CogDraggingEventArgs e)
        {
            //  If the search direction circle is the thing being dragged, we 
            //  want to update the whole picture which borrows its coordinate 
            //  space and dimensions from the search direction circle.
            this.LayoutSearchDirectionGraphics(
                ((CogEllipse)e.DragGraphic).GetUnitCircleTransform(), mSearchDirectionCircle, /*isDragging*/true);
        }

        private void mSearchDirectionCircle_Changed(object sender, CogChangedEventArgs e)
        {
            //  Keep the other graphics and the client's angle in step with the circle.
            if ((e.StateFlags & 0x3E00000000L) != 0)
            {
                CogEllipse ellipse = this.mSearchDirectionCircle;
                this.LayoutSearchDirectionGraphics(ellipse.GetUnitCircleTransform(), ellipse);
                // A narrower mask guards the write-back, so only some circle changes update the
                // client's angle; the circle's RotationX is mapped from pixel space into client
                // space.
                if ((e.StateFlags & 0x2000000000L) != 0 &&
                    this.mNormalAngleInClient != null)
                {
                    mNormalAngleInClient.Angle = ComputeAngleInClient(GetRotation(this.mSearchDirectionCircle));
                }
            }
        }

        private void mTangentLineSeg_Dragging(object sender, CogDraggingEventArgs e)
        {
            //  We base computation of the new search direction on midpoint and
            //  tangent angle of the normal.
            CogTransform2DLinear newTransform = new CogTransform2DLinear();
            newTransform.TranslationX = ((CogLineSegment)e.DragGraphic).MidpointX;
            newTransform.TranslationY = ((CogLineSegment)e.DragGraphic).MidpointY;
            // The segment's rotation is a tangent direction in pixel space: it is mapped into
            // client space, PI/2 is added there, and the sum is mapped back to pixel space as the
            // normal's rotation.
            newTransform.Rotation = ComputeNormalAngleFromTangentAngle(/*normalInClient=*/false, ((CogLineSegment)e.DragGraphic).Rotation,  /*tangentInClient=*/false);
            // The tangent runs from +0.8 to -0.8 in pose units, so its length is 1.6 times the
            // scaling; for example, a drag copy 48 pixels long gives a scaling of 30.
            newTransform.Scaling = ((CogLineSegment)e.DragGraphic).Length / 1.6;

            this.LayoutSearchDirectionGraphics(newTransform, mTangentLineSeg, /*isDragging*/true);
        }

        private void mTangentLineSeg_Changed(object sender, CogChangedEventArgs e)
        {
            //  We break the component parts out of its pose and map.
            if ((e.StateFlags & 0x3C00000000L) != 0)
            {
                // Same pose rebuild as the drag handler, but from the real tangent segment and
                // laid out in the non-drag style.
                CogTransform2DLinear newTransform = new CogTransform2DLinear();
                newTransform.TranslationX = mTangentLineSeg.MidpointX;
                newTransform.TranslationY = mTangentLineSeg.MidpointY;
                newTransform.Rotation = ComputeNormalAngleFromTangentAngle(/*normalInClient=*/false, mTangentLineSeg.Rotation,  /*tangentInClient=*/false);
                newTransform.Scaling = mTangentLineSeg.Length / 1.6;

                this.LayoutSearchDirectionGraphics(newTransform, mTangentLineSeg);
                // The angle is written back only when this flag is present; newTransform.Rotation
                // is already the pixel normal, so it only needs mapping into client space.
                if ((e.StateFlags & 0x10000000000L) != 0 &&
                    this.mNormalAngleInClient != null)
                {
                    mNormalAngleInClient.Angle = ComputeAngleInClient(newTransform.Rotation);
                }
            }
        }

        private void mNormalLineSeg_Dragging(object sender, CogDraggingEventArgs e)
        {
            //  We base computation of the new search direction on start point of the normal.
            CogTransform2DLinear newTransform = new CogTransform2DLinear();
            // The normal starts at the gadget's center, so its start point is the new translation.
            newTransform.TranslationX = ((CogLineSegment)e.DragGraphic).StartX;
            newTransform.TranslationY = ((CogLineSegment)e.DragGraphic).StartY;
            newTransform.Rotation = ((CogLineSegment)e.DragGraphic).Rotation;
            // The normal is 0.8 pose units long, so the scaling is its length divided by 0.8; for
            // example, 24 pixels gives a scaling of 30.
            newTransform.Scaling = ((CogLineSegment)e.DragGraphic).Length / 0.8;

            this.LayoutSearchDirectionGraphics(newTransform, mNormalLineSeg, /*isDragging*/true);
        }

        private void mNormalLineSeg_Changed(object sender, CogChangedEventArgs e)
        {
            //  We break the component parts out of its pose and map.
            if ((e.StateFlags & 0x3000000000L) != 0)
            {
                // Rebuilds the pose from the real normal segment; its rotation is already the
                // pixel normal, so it needs no tangent conversion.
                CogTransform2DLinear newTransform = new CogTransform2DLinear();
                newTransform.TranslationX = mNormalLineSeg.StartX;
                newTransform.TranslationY = mNormalLineSeg.StartY;
                newTransform.Rotation = mNormalLineSeg.Rotation;
                newTransform.Scaling = mNormalLineSeg.Length / 0.8;

                this.LayoutSearchDirectionGraphics(newTransform, mNormalLineSeg);
                // Under this flag only, the normal's pixel rotation is mapped into client space
                // and stored as the client's angle.
                if ((e.StateFlags & 0x10000000000L) != 0 &&
                    this.mNormalAngleInClient != null)
                {
                    mNormalAngleInClient.Angle = ComputeAngleInClient(newTransform.Rotation);
                }
            }
        }

        private void mRightAngleContour_Dragging(object sender, CogDraggingEventArgs e)
        {
            //  Drags to the right angle are treated as a request to move but we 
            //  only care about the origin so we throw out all but translation.
            CogTransform2DLinear newTransform = this.mSearchDirectionCircle.GetUnitCircleTransform();
            CogGeneralContourSegmentIterator iter = ((CogGeneralContour)e.DragGraphic).CreateSegmentIterator(0);
            try
            {
                // Segment 0 runs from the normal-axis point to the corner and segment 1 ends on
                // the tangent axis, so subtracting segment 0's vector from segment 1's end gives
                // the center. Example: center (50,50), scaling 100, rotation 0: segment 0 goes
                // from (65,50) to (65,35), vector (0,-15); segment 1 ends at (50,35); (50,35)
                // minus (0,-15) is (50,50).
                double directionXFromLast = iter.EndX - iter.StartX;
                double directionYFromLast = iter.EndY - iter.StartY;
                iter.MoveToNext();
                newTransform.TranslationX = iter.EndX - directionXFromLast;
                newTransform.TranslationY = iter.EndY - directionYFromLast;
            }
            finally
            {
                // The iterator is handed to ReleaseObject in a finally block, so that happens even
                // when a read or MoveToNext throws.
                object iterObject = iter;
                ReleaseObject(ref iterObject);
            }

            // Uses the non-drag overload, so during this drag the other graphics get the non-drag
            // style.
            this.LayoutSearchDirectionGraphics(newTransform, mRightAngleContour);
        }

        private void mRightAngleContour_Changed(object sender, CogChangedEventArgs e)
        {
            // Re-centers the gadget only when the flags intersect this mask, using the same corner
            // arithmetic as the drag handler but on the real contour.
            if ((e.StateFlags & 0x40000L) != 0)
            {
                //  Drags to the right angle are treated as a request to move but 
                //  we only care about the origin so we throw out all but translation.
                CogTransform2DLinear newTransform = this.mSearchDirectionCircle.GetUnitCircleTransform();
                CogGeneralContourSegmentIterator iter = this.mRightAngleContour.CreateSegmentIterator(0);
                try
                {
                    double directionXFromLast = iter.EndX - iter.StartX;
                    double directionYFromLast = iter.EndY - iter.StartY;
                    iter.MoveToNext();
                    newTransform.TranslationX = iter.EndX - directionXFromLast;
                    newTransform.TranslationY = iter.EndY - directionYFromLast;
                }
                finally
                {
                    object iterObject = iter;
                    ReleaseObject(ref iterObject);
                }

                this.LayoutSearchDirectionGraphics(newTransform, this.mRightAngleContour);
            }
        }

        private void mZeroDegreeLineSeg_Dragging(object sender, CogDraggingEventArgs e)
        {
            //  Drags to the zero degree line are treated as a request to move 
            //  but we only care about the origin so we throw out all but position.
            CogTransform2DLinear newTransform = this.mSearchDirectionCircle.GetUnitCircleTransform();

            //  The end point of the segment lies on the circle in the pixel 
            //  direction of the client's zero angle.
            double normalAngleInPixel = ComputeAngleInPixel(0);
            double unitCircleAdornmentOffsetXInPixel = Math.Cos(normalAngleInPixel) * newTransform.ScalingX;
            double unitCircleAdornmentOffsetYInPixel = Math.Sin(normalAngleInPixel) * newTransform.ScalingY;

            newTransform.TranslationX = ((CogLineSegment)e.DragGraphic).EndX - unitCircleAdornmentOffsetXInPixel;
            newTransform.TranslationY = ((CogLineSegment)e.DragGraphic).EndY - unitCircleAdornmentOffsetYInPixel;

            // Translation is the only change; rotation and scaling stay those of the circle.
            this.LayoutSearchDirectionGraphics(newTransform, mZeroDegreeLineSeg);
        }

        private void mZeroDegreeLineSeg_Changed(object sender, CogChangedEventArgs e)
        {
            // Reacts only when the flags intersect this mask; the center is worked back from the
            // segment's end point in the same way as during a drag.
            if ((e.StateFlags & 0xC00000000L) != 0)
            {
                //  Moves of the zero degree segment are treated as a request to 
                //  move the gadget; only the end point on the circle is used.
                CogTransform2DLinear newTransform = this.mSearchDirectionCircle.GetUnitCircleTransform();

                double normalAngleInPixel = ComputeAngleInPixel(0);
                double unitCircleAdornmentOffsetXInPixel = Math.Cos(normalAngleInPixel) * newTransform.ScalingX;
                double unitCircleAdornmentOffsetYInPixel = Math.Sin(normalAngleInPixel) * newTransform.ScalingY;

                newTransform.TranslationX = this.mZeroDegreeLineSeg.EndX - unitCircleAdornmentOffsetXInPixel;
                newTransform.TranslationY = this.mZeroDegreeLineSeg.EndY - unitCircleAdornmentOffsetYInPixel;

                this.LayoutSearchDirectionGraphics(newTransform, this.mZeroDegreeLineSeg);
            }
        }

        private void mNormalAngleInClient_Changed(object sender, CogChangedEventArgs e)
        {
            //  Re-layout the graphics at the client's new angle.
            if ((e.StateFlags & 0x3L) != 0)
            {
                // Keeps the circle's translation and scaling and turns the pose to the client's
                // current angle, with no skew, then re-places all five graphics.
                CogTransform2DLinear unitCircleTransform = this.mSearchDirectionCircle.GetUnitCircleTransform();
                CogTransform2DLinear pixelTransform = this.ComputePoseAtNormalAngle(unitCircleTransform,
                                                                                    /*includeSkew*/false);
                this.LayoutSearchDirectionGraphics(pixelTransform, null);
            }
        }

        private void mImage_Changed(object sender, CogChangedEventArgs e)
        {
        }

        /// <summary>
        /// Establish event handlers for graphics that are part of the composite shape graphic, whose
        /// behavior is being controlled to look and act like one single gadget.
        /// </summary>
        private void HookGraphicEvents()
        {
            // Each graphic gets both handlers; LayoutSearchDirectionGraphics takes off and puts
            // back only the Changed handlers, so Dragging stays hooked throughout.
            mSearchDirectionCircleDraggingEventWeakHandler.RegisterDraggingHandler(this.mSearchDirectionCircle);
            mSearchDirectionCircleChangedEventWeakHandler.RegisterChangedHandler(this.mSearchDirectionCircle);

            mTangentLineSegDraggingEventWeakHandler.RegisterDraggingHandler(this.mTangentLineSeg);
            mTangentLineSegChangedEventWeakHandler.RegisterChangedHandler(this.mTangentLineSeg);

            mNormalLineSegDraggingEventWeakHandler.RegisterDraggingHandler(this.mNormalLineSeg);
            mNormalLineSegChangedEventWeakHandler.RegisterChangedHandler(this.mNormalLineSeg);

            mRightAngleContourDraggingEventWeakHandler.RegisterDraggingHandler(this.mRightAngleContour);
            mRightAngleContourChangedEventWeakHandler.RegisterChangedHandler(this.mRightAngleContour);

            mZeroDegreeLineSegDraggingEventWeakHandler.RegisterDraggingHandler(this.mZeroDegreeLineSeg);
            mZeroDegreeLineSegChangedEventWeakHandler.RegisterChangedHandler(this.mZeroDegreeLineSeg);
        }

        /// <summary>
        /// Establishes event handling for changes in the client's normal angle; the normal angle controls the
        /// direction of the graphics in the composite.
        /// </summary>
        private void HookNormalAngle(CogCoordinateSpaceAngle normalAngle)
        {
            // A null angle is skipped, so clients may clear NormalAngle without an exception.
            if (normalAngle != null)
            {
                normalAngle.Changed +=
                    new Cognex.VisionPro.CogChangedEventHandler(this.mNormalAngleInClient_Changed);
            }
        }

        /// <summary>
        /// Stops event notifications for changes in normal angle.
        /// </summary>
        private void UnhookNormalAngle(CogCoordinateSpaceAngle normalAngle)
        {
            if (normalAngle != null)
            {
                // A new delegate over the same method and target compares equal, so this removes
                // the one that HookNormalAngle added.
                normalAngle.Changed -=
                    new Cognex.VisionPro.CogChangedEventHandler(this.mNormalAngleInClient_Changed);
            }
        }

        /// <summary>
        /// Establishes event handling for changes in the client's image, which 
        /// supplies the space tree.
        /// </summary>
        private void HookImage(ICogImage image)
        {
            // A null image is skipped; only the subscription changes here, and the mapping is read
            // from mImage whenever it is needed.
            if (image != null)
            {
                image.Changed +=
                    new Cognex.VisionPro.CogChangedEventHandler(this.mImage_Changed);
            }
        }

        /// <summary>
        /// Stops event notifications for changes in the client's image.
        /// </summary>
        private void UnhookImage(ICogImage image)
        {
            if (image != null)
            {
                // As with the angle, an equal delegate instance removes the earlier subscription.
                image.Changed -=
                    new Cognex.VisionPro.CogChangedEventHandler(this.mImage_Changed);
            }
        }

        private partial class CogGraphicStyle
        {
            /// <summary>
            /// Pairs the graphic that started the layout (null when there is none) with whether a
            /// drag is under way; one instance is made per layout pass.
            /// </summary>
            public CogGraphicStyle(ICogGraphicInteractive style, [MarshalAs(UnmanagedType.U1)]bool isDragging)
            {
                mStyle = style;
                mIsDragging = isDragging;
            }
            public readonly ICogGraphicInteractive mStyle;
            public readonly bool mIsDragging;
        }

        /// <summary>
        /// Forwards Dragging events to a method found by reflection, holding the target only
        /// through a WeakReference, so a graphic's event list does not keep the manager alive.
        /// </summary>
        private class CogWeakDraggingEventDelegate
        {
            private readonly WeakReference _target;
            private readonly MethodInfo _handlerMethod;

            public CogWeakDraggingEventDelegate(object handlerInstance, MethodInfo handlerMethod)
            {
                // Both arguments are checked, so a handler name that GetMethod could not find
                // fails here, at construction.
                if (handlerInstance == null)
                {
                    throw new ArgumentNullException("handlerInstance");
                }
                if (handlerMethod == null)
                {
                    throw new ArgumentNullException("handlerMethod");
                }
                _target = new WeakReference(handlerInstance);
                _handlerMethod = handlerMethod;
            }

            public bool IsTargetAlive
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Reports whether the weakly held target has not been collected yet.
                    return _target.IsAlive;
                }
            }

            public void RegisterDraggingHandler(ICogGraphicInteractive source)
            {
                // Subscribes this wrapper, not the target, so the graphic keeps only the wrapper
                // alive.
                source.Dragging += new CogDraggingEventHandler(DraggingHandler);
            }

            public void UnregisterDraggingHandler(ICogGraphicInteractive source)
            {
                // A new delegate over the same wrapper method compares equal, so this removes the
                // earlier subscription.
                source.Dragging -= new CogDraggingEventHandler(DraggingHandler);
            }

            private void DraggingHandler(object sender, CogDraggingEventArgs e)
            {
                // Target is copied into a local first; that strong reference keeps the object
                // alive through both the IsAlive check and the Invoke. If it has already been
                // collected, the event is dropped.
                object target = _target.Target;
                if (_target.IsAlive)
                {
                    // An exception thrown by the handler reaches the event source wrapped in
                    // TargetInvocationException, as reflection Invoke always does.
                    _handlerMethod.Invoke(target, new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Arranges search direction graphics in their client space given a rigid body transform relating 
        /// the same graphics in their space.
        /// </summary>
        private void LayoutSearchDirectionGraphics(CogTransform2DLinear pixelFromNormalPose, ICogGraphicInteractive source, [MarshalAs(UnmanagedType.U1)]bool isDragging)
        {
            // A second pose with the same scalings, translation and x-axis rotation, whose y axis
            // follows the tangent direction mapped from client space. The tangent and the marker's
            // corner and tangent-side points use it; the circle, the normal and the marker's start
            // use the input pose. When mapping the client tangent gives pixel normal minus PI/2,
            // both axes stay perpendicular and the two poses are identical.
            CogTransform2DLinear pixelFromProposedPoseAtNormalAngle =
                    ComputePoseAtNormalAngle(pixelFromNormalPose, /*includeSkew*/true, pixelFromNormalPose.RotationX, /*normalInClient*/false);

            //***Common[Composite]: Style applied to each sub graphic***
            CogGraphicStyle graphicStyle = new CogGraphicStyle(source, isDragging);
            //***Handle[0]: Search direction circle (otherwise known as the unit circle)***
            if (!object.ReferenceEquals(source, this.mSearchDirectionCircle))
            {
                // Its Changed handler is detached while the update is made, so setting it here
                // does not re-enter mSearchDirectionCircle_Changed and start another layout; the
                // finally block attaches it again even if the update throws. The other four
                // graphics use the same pattern.
                this.mSearchDirectionCircleChangedEventWeakHandler.UnregisterChangedHandler(this.mSearchDirectionCircle);
                try
                {
                    // The circle takes the input pose directly, including its rotation.
                    this.mSearchDirectionCircle.SetFromUnitCircleTransform(pixelFromNormalPose);
                    graphicStyle.ApplyStyle(this.mSearchDirectionCircle);
                }
                finally
                {
                    this.mSearchDirectionCircleChangedEventWeakHandler.RegisterChangedHandler(this.mSearchDirectionCircle);
                }
            }
            //***Handle[1]: Tangent through the center, 0.8 units to either side along the pose's y axis.***
            if(!object.ReferenceEquals(source, this.mTangentLineSeg))
            {
                // Start at +0.8 and end at -0.8 on the y axis, so the segment points along the
                // tangent direction and measures 1.6 times the scaling. Example: center (200,100),
                // scaling 50, rotation 0, no skew: start (200,140), end (200,60).
                pixelFromProposedPoseAtNormalAngle.MapPoint((double)0.0, 0.8,
                    out double tangentLineStartXInPixel, out double taxngentLineStartYInPixel);
                pixelFromProposedPoseAtNormalAngle.MapPoint((double)0.0, (double)(-(0.8)),
                    out double tangentLineEndXInPixel, out double tangentLineEndYInPixel);
                this.mTangentLineSegChangedEventWeakHandler.UnregisterChangedHandler(this.mTangentLineSeg);
                try
                {
                    this.mTangentLineSeg.SetStartEnd(tangentLineStartXInPixel, taxngentLineStartYInPixel,
                                                     tangentLineEndXInPixel, tangentLineEndYInPixel);
                    graphicStyle.ApplyStyle(this.mTangentLineSeg);
                }
                finally
                {
                    this.mTangentLineSegChangedEventWeakHandler.RegisterChangedHandler(this.mTangentLineSeg);
                }
            }
            //***Handle[2]: Normal of the search direction starting at the center, 0.8 units along the pose's x axis.***
            if (!object.ReferenceEquals(source, this.mNormalLineSeg))
            {
                // From the center to 0.8 along the x axis; with the example above this gives
                // (200,100) to (240,100), and the arrow adornment marks the end.
                pixelFromNormalPose.MapPoint((double)0, (double)0,
                    out double normalAngleCircleStartOriginXInPixel, out double normalAngleCircleStartOriginYInPixel);
                pixelFromNormalPose.MapPoint((double)0.8, (double)0,
                    out double normalAngleCircleEndPointXInPixel, out double normalAngleCircleEndPointYInPixel);
                this.mNormalLineSegChangedEventWeakHandler.UnregisterChangedHandler(this.mNormalLineSeg);
                try
                {
                    this.mNormalLineSeg.SetStartEnd(normalAngleCircleStartOriginXInPixel, normalAngleCircleStartOriginYInPixel,
                                                    normalAngleCircleEndPointXInPixel, normalAngleCircleEndPointYInPixel);
                    graphicStyle.ApplyStyle(this.mNormalLineSeg);
                }
                finally
                {
                    this.mNormalLineSegChangedEventWeakHandler.RegisterChangedHandler(this.mNormalLineSeg);
                }
            }
            //***Handle[3]: Right angle marker between the normal and the tangent***
            if (!object.ReferenceEquals(source, this.mRightAngleContour))
            {
                // The point 0.15 on the x axis maps the same way under both poses, since they
                // share the x axis. That makes one leg parallel to the drawn tangent and the other
                // parallel to the normal.
                pixelFromNormalPose.MapPoint((double)0.15, (double)0,
                    out double unitToRightAngleStartXPixel, out double unitToRightAngleStartYPixel);
                pixelFromProposedPoseAtNormalAngle.MapPoint((double)0.15, (double)(-(0.15)),
                    out double unitToRightAngleEndPointXPixel, out double rightAngleUnitCircleEndPointYPixel);
                pixelFromProposedPoseAtNormalAngle.MapPoint((double)0, (double)(-(0.15)),
                    out double rightAngleUnitCircleOffsetCornerXPixel, out double rightAngleUnitCircleOffsetCornerYPixel);
                this.mRightAngleContourChangedEventWeakHandler.UnregisterChangedHandler(this.mRightAngleContour);
                try
                {
                    // Writes the start and end of segment 0, then moves to segment 1, whose start
                    // is connected to segment 0's end, so only its end is set.
                    CogGeneralContourSegmentIterator iterator = this.mRightAngleContour.CreateSegmentIterator(0);
                    try
                    {
                        iterator.StartX = unitToRightAngleStartXPixel;
                        iterator.StartY = unitToRightAngleStartYPixel;
                        iterator.EndX = unitToRightAngleEndPointXPixel;
                        iterator.EndY = rightAngleUnitCircleEndPointYPixel;
                        iterator.MoveToNext();
                        iterator.EndX = rightAngleUnitCircleOffsetCornerXPixel;
                        iterator.EndY = rightAngleUnitCircleOffsetCornerYPixel;
                    }
                    finally
                    {
                        object iteratorObject = iterator;
                        ReleaseObject(ref iteratorObject);
                    }
                    graphicStyle.ApplyStyle(this.mRightAngleContour);
                }
                finally
                {
                    this.mRightAngleContourChangedEventWeakHandler.RegisterChangedHandler(this.mRightAngleContour);
                }
            }
            //***Handle[4]: Segment on the rim of the circle in the direction of the client's zero angle***
            if (!object.ReferenceEquals(source, this.mZeroDegreeLineSeg))
            {
                // Pixel direction of the client's zero angle. sineOfZeroJointDrawingAngle holds
                // the cosine (the X component) and cosineOfZeroJointDrawingAngle holds the sine
                // (the Y component).
                double normalAngleInPixel = ComputeAngleInPixel(0);
                double sineOfZeroJointDrawingAngle = Math.Cos(normalAngleInPixel);
                double cosineOfZeroJointDrawingAngle = Math.Sin(normalAngleInPixel);
                // The segment runs from 0.9125 of the radius to the rim along that direction, and
                // the pose's rotation is not used. Example: scalings 40, center (100,100),
                // direction 0: start (136.5,100), end (140,100).
                double unitCircleAdornmentOffsetXInPixel = pixelFromNormalPose.ScalingX * 0.9125 * sineOfZeroJointDrawingAngle;
                double unitCircleAdornmentOffsetXStartPointInPixel = pixelFromNormalPose.TranslationX + unitCircleAdornmentOffsetXInPixel;
                double unitCircleAdornmentOffsetYInPixel = pixelFromNormalPose.ScalingY * 0.9125 * cosineOfZeroJointDrawingAngle;
                double unitCircleAdornmentOffsetYStartPointInPixel = pixelFromNormalPose.TranslationY + unitCircleAdornmentOffsetYInPixel;
                double unitCircleAdornmentOffsetXSegmentEndInPixel = pixelFromNormalPose.ScalingX * sineOfZeroJointDrawingAngle;
                double unitCircleAdornmentOffsetXEndPointInPixel = pixelFromNormalPose.TranslationX + unitCircleAdornmentOffsetXSegmentEndInPixel;
                double unitCircleAdornmentOffsetYSegmentEndInPixel = pixelFromNormalPose.ScalingY * cosineOfZeroJointDrawingAngle;
                double unitCircleAdornmentOffsetYEndPointInPixel = pixelFromNormalPose.TranslationY + unitCircleAdornmentOffsetYSegmentEndInPixel;
                this.mZeroDegreeLineSegChangedEventWeakHandler.UnregisterChangedHandler(this.mZeroDegreeLineSeg);
                try
                {
                    this.mZeroDegreeLineSeg.SetStartEnd(unitCircleAdornmentOffsetXStartPointInPixel, unitCircleAdornmentOffsetYStartPointInPixel,
                                                        unitCircleAdornmentOffsetXEndPointInPixel, unitCircleAdornmentOffsetYEndPointInPixel);
                    graphicStyle.ApplyStyle(this.mZeroDegreeLineSeg);
                }
                finally
                {
                    this.mZeroDegreeLineSegChangedEventWeakHandler.RegisterChangedHandler(this.mZeroDegreeLineSeg);
                }
            }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Non-drag overload, used everywhere except the circle, tangent and normal drag handlers.
        /// </summary>
        private void LayoutSearchDirectionGraphics(CogTransform2DLinear pixelFromNormalPose, ICogGraphicInteractive source)
        {
            LayoutSearchDirectionGraphics(pixelFromNormalPose, source, /*isDragging*/false);
        }

        /// <summary>
        /// Normalizes an angle into the range [0,2PI).
        /// </summary>
        private double NormalizeRangeZeroTo2PI(double angle)
        {
            // The loops step by 2PI until the value is in range, so a finite input of any size is
            // reduced. Examples: -PI/2 becomes 3PI/2, and 5PI becomes PI.
            if (angle < 0)
            {
                do
                {
                    angle += 2 * Math.PI;
                } while (angle < 0);
            }
            if (angle >= 2 * Math.PI)
            {
                do
                {
                    angle -= 2 * Math.PI;
                } while (angle >= 2 * Math.PI);
            }
            Debug.Assert(angle >= 0 && angle < 2 * Math.PI);
            return angle;
        }

        /// <summary>
        /// Normalizes an angle into the range [-PI,PI).
        /// </summary>
        private double NormalizeRangeMinusPItoPI(double angle)
        {
            // Example: 3PI/2 is at least PI, so it becomes -PI/2; exactly PI becomes -PI, and -PI
            // itself stays.
            angle = NormalizeRangeZeroTo2PI(angle);
            if (angle >= +Math.PI)
            {
                angle -= 2 * Math.PI;
            }
            Debug.Assert(angle >= -Math.PI && angle < +Math.PI);
            return angle;
        }

        #region Space transformations and angle conversions

        /// <summary>
        /// Transform from pixel space into the space selected by the client's normal angle.
        /// </summary>
        private CogTransform2DLinear GetClientFromPixel()
        {
            // Destination is the client's space, or '.' when there is no angle; source is '#'; a
            // client name that cannot be resolved falls back on the destination side.
            return GetTransformOrDefaults(this.mImage, ((mNormalAngleInClient != null) ? mNormalAngleInClient.SelectedSpaceName : "."),
                                                       "#", /*defaultsOnDestFail*/ true);
        }

        private CogTransform2DLinear GetPixelFromClient()
        {
            // Source is the client's space, so here the fallback replaces the source name.
            return GetTransformOrDefaults(this.mImage, "#",
                                                       ((mNormalAngleInClient != null) ? mNormalAngleInClient.SelectedSpaceName : "."),
                                                       /*defaultsOnDestFail*/ false);
        }

        /// <summary>
        /// Gets the transform between two spaces of the image. Without an image the identity transform is
        /// returned. If a space name cannot be resolved, the destination (or source) space falls back to "."
        /// and then to "@"; if "@" fails as well, the exception is rethrown.
        /// </summary>
        private CogTransform2DLinear GetTransformOrDefaults(ICogImage xformProvider, string dest, string src, [MarshalAs(UnmanagedType.U1)]bool defaultsOnDestFail)
        {
            // Without an image the identity transform comes back, whatever the names are.
            if (xformProvider == null)
            {
                return new CogTransform2DLinear();
            }
            else
            {
                Exception pass = null;
                try
                {
                    // Only the three name-lookup exceptions below are caught; a transform that is
                    // not a CogTransform2DLinear fails the cast, and that failure propagates.
                    return (CogTransform2DLinear)this.mImage.GetTransform(dest, src);
                }
                catch (CogSpaceTreeNameNotInTreeException cogCouldNotFindName)
                {
                    pass = cogCouldNotFindName;
                }
                catch (CogSpaceTreeNameNotUniqueException cogAmbiguously)
                {
                    pass = cogAmbiguously;
                }
                catch (CogSpaceTreeInvalidNameSyntaxException cogCanNotParseName)
                {
                    pass = cogCanNotParseName;
                }

                // Example with defaultsOnDestFail true: an unknown destination is retried as '.';
                // if that fails it is retried as '@'; if '@' fails the last exception is rethrown.
                // This gives at most three GetTransform calls, and starting from '.' goes straight
                // to '@'.
                string failedSpace = defaultsOnDestFail ? dest : src;
                if (failedSpace == "@")
                {
                    throw pass;
                }
                string fallbackSpace = (failedSpace == ".") ? "@" : ".";
                if (defaultsOnDestFail)
                {
                    dest = fallbackSpace;
                }
                else
                {
                    src = fallbackSpace;
                }
                // The recursion always ends, because each step changes the failed name to '.' or
                // '@' and a failure on '@' throws.
                return GetTransformOrDefaults(xformProvider, dest, src, defaultsOnDestFail);
            }
        }

        /// <summary>
        /// Maps an angle from the client's space into pixel space.
        /// </summary>
        private double ComputeAngleInPixel(double angleInClient)
        {
            return AngleInSpace(angleInClient, GetPixelFromClient());
        }

        /// <summary>
        /// Maps an angle from pixel space into the client's space.
        /// </summary>
        private double ComputeAngleInClient(double angleInPixel)
        {
            return AngleInSpace(angleInPixel, GetClientFromPixel());
        }

        /// <summary>
        /// Computes the tangent angle (normal minus PI/2 in the client's space) from a normal angle,
        /// each either in the client's space or in pixel space.
        /// </summary>
        private double ComputeTangentAngleFromNormalAngle([MarshalAs(UnmanagedType.U1)] bool tangentInClient, double normalAngle, [MarshalAs(UnmanagedType.U1)] bool normalInClient)
        {
            double normalAngleInClient;
            if (!normalInClient)
            {
                normalAngleInClient = ComputeAngleInClient(normalAngle);
            }
            else
            {
                normalAngleInClient = normalAngle;
            }

            // PI/2 is subtracted in client space, so the result is a right angle there and not
            // necessarily in pixels. Only a client-space result is normalized to [-PI, PI).
            double tangentAngleInClient = normalAngleInClient - Math.PI / 2;
            if (tangentInClient)
            {
                return NormalizeRangeMinusPItoPI(tangentAngleInClient);
            }
            else
            {
                return ComputeAngleInPixel(tangentAngleInClient);
            }
        }

        /// <summary>
        /// Computes the normal angle (tangent plus PI/2 in the client's space) from a tangent angle,
        /// each either in the client's space or in pixel space.
        /// </summary>
        private double ComputeNormalAngleFromTangentAngle([MarshalAs(UnmanagedType.U1)] bool normalInClient, double tangentAngle, [MarshalAs(UnmanagedType.U1)] bool tangentInClient)
        {
            double tangentAngleInClient;
            if (!tangentInClient)
            {
                tangentAngleInClient = ComputeAngleInClient(tangentAngle);
            }
            else
            {
                tangentAngleInClient = tangentAngle;
            }

            // Example: a client tangent of -PI/2 gives a normal of 0; a pixel result is whatever
            // ComputeAngleInPixel returns, without normalizing.
            double normalAngleInClient = tangentAngleInClient + Math.PI / 2;
            if (normalInClient)
            {
                return NormalizeRangeMinusPItoPI(normalAngleInClient);
            }
            else
            {
                return ComputeAngleInPixel(normalAngleInClient);
            }
        }

        /// <summary>
        /// Builds a pixel space pose with the scaling and translation of the given transform, rotated to the
        /// normal angle. With skew the y axis follows the tangent direction mapped from the client's space.
        /// </summary>
        private CogTransform2DLinear ComputePoseAtNormalAngle(CogTransform2DLinear translationAndScale, [MarshalAs(UnmanagedType.U1)] bool includeSkew, double normalAngle, [MarshalAs(UnmanagedType.U1)] bool normalInClient)
        {
            double pixelAngle;
            // The x-axis rotation is always the normal in pixel space, mapped first when it was
            // given in client space.
            if (normalInClient)
            {
                pixelAngle = ComputeAngleInPixel(normalAngle);
            }
            else
            {
                pixelAngle = normalAngle;
            }

            double rotationYInPixel;
            if (includeSkew)
            {
                double normalAngleInClient;
                if (!normalInClient)
                {
                    normalAngleInClient = ComputeAngleInClient(normalAngle);
                }
                else
                {
                    normalAngleInClient = normalAngle;
                }
                // The y axis points along the client tangent mapped to pixels, turned back by
                // PI/2, so that the pose's -y axis draws the tangent.
                rotationYInPixel = ComputeAngleInPixel(normalAngleInClient - Math.PI / 2) + Math.PI / 2;
            }
            else
            {
                // Without skew both axes share the normal's angle, giving a rotation with no skew.
                rotationYInPixel = pixelAngle;
            }

            CogTransform2DLinear pixelFromPoseAtNormalAngle = new CogTransform2DLinear();
            // Only ScalingX, ScalingY, TranslationX and TranslationY come from the input; its
            // rotation and skew are discarded.
            pixelFromPoseAtNormalAngle.SetScalingsRotationsTranslation(
                                            translationAndScale.ScalingX, translationAndScale.ScalingY, pixelAngle, rotationYInPixel,
                                            translationAndScale.TranslationX, translationAndScale.TranslationY);
            return pixelFromPoseAtNormalAngle;
        }

        private CogTransform2DLinear ComputePoseAtNormalAngle(CogTransform2DLinear translationAndScale, [MarshalAs(UnmanagedType.U1)] bool includeSkew)
        {
            // Uses the client's current angle as a client-space value, or 0 when there is no angle
            // object.
            return ComputePoseAtNormalAngle(translationAndScale, includeSkew, (this.mNormalAngleInClient != null ? this.mNormalAngleInClient.Angle : 0), /*normalInClient*/true);
        }
        #endregion

        #region Angles

        private static double GetRotation(CogEllipse ellipse)
        {
            // Only the x-axis rotation is read, so any skew in the circle's transform is ignored.
            return ellipse.GetUnitCircleTransform().RotationX;
        }
        private static void SetRotation(CogEllipse ellipse, double angle)
        {
            CogTransform2DLinear unitTransform = ellipse.GetUnitCircleTransform();
            {
                // Both axis rotations are set to the same angle, which removes any skew and keeps
                // the scalings and translation.
                unitTransform.SetScalingsRotationsTranslation(
                    unitTransform.ScalingX, unitTransform.ScalingY, angle, angle,
                    unitTransform.TranslationX, unitTransform.TranslationY);
            }
            ellipse.SetFromUnitCircleTransform(unitTransform);
        }
        #endregion
        #endregion
    }
}
