using Rbbt = Cognex.Rbbt;
namespace MivaNix.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Rbbt.Interop;

    using Vision = MivaNix;
    using Meta = MivaNix.Meta;
    
    /// <summary>
    /// This wrapper holds a handle to a native contour segment iterator and forwards every member
    /// to a native export. Each call has its status checked before the result is used, and each
    /// member throws ObjectDisposedException if the handle is null.
    /// </summary>
    public sealed class GeneralContourSegmentIterator : ShareableBase, Rbbt.IObject
    {
        /// <summary>
        /// This field is assigned once, by whichever constructor runs, and it is never reassigned
        /// anywhere in this class.
        /// </summary>
        private Rbbt.Interop.InteropHandle _interopHandle;
        
        /// <inheritdoc/>
        public override Rbbt.Interop.IInteropHandle Handle
        {
            get { return _interopHandle; }
        }
        
        /// <summary>
        /// Default constructor. Create a new instance of <see cref="GeneralContourSegmentIterator"/>.
        /// </summary>
        public GeneralContourSegmentIterator()
        {
            Rbbt.Interop.InstanceData idata;
            Rbbt.Interop.InstanceData _OutResult_;
            
            // Construction happens in two steps. The native side creates the iterator and reports
            // its status, and the instance data it writes to the out parameter is only wrapped in
            // a handle once that status has passed.
            idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Construct_(out _OutResult_);
            // If the native construction fails, this throws before _interopHandle is assigned, so
            // no wrapper is left holding a handle to a failed native object.
            idata.ThrowIfError();
            
            // This handle is the only link the wrapper keeps to the native iterator. Every other
            // member reaches the native object through it.
            _interopHandle = new Rbbt.Interop.InteropHandle(_OutResult_);
        }
        
        /// <summary>
        /// Constructor to wrap existing underlying C++ instance.
        /// </summary>
        /// <param name="handle">Handle to underlying C++ instance to wrap.</param>
        internal GeneralContourSegmentIterator(InteropHandle handle)
        {
            // The supplied handle is stored exactly as given, without any native call or check. If
            // it is null, the wrapper is created, but every member afterwards throws
            // ObjectDisposedException.
            _interopHandle = handle;
        }

        /// <summary>
        /// Returns attributes set.
        /// </summary>
        /// <value>
        /// Attributes set. Composite of individual properties from <see cref="GeneralContourSegmentIteratorAttributeConstants"/> enumeration, for example <see cref="GeneralContourSegmentIteratorAttributeConstants.LineSegment"/>.
        /// </value>
        public GeneralContourSegmentIteratorAttributeConstants Attributes
        {
            get
            {
                // Every member begins with this same null-handle check, so any use of the wrapper
                // after its handle has been cleared fails with ObjectDisposedException before any
                // native call is made.
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                GeneralContourSegmentIteratorAttributeConstants _OutResult_;
                
                // The native call returns a status record, and the value itself comes back through
                // the out parameter. The out value is only meaningful once ThrowIfError has
                // accepted that status.
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Attributes(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // The status must be checked before the out value is returned. If the order were
                // reversed, a failed native call would hand its uninitialised out value to the
                // caller as if it were a real result.
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// Returns a <see cref="GeneralContour"/> object.
        /// </summary>
        /// <value>
        /// <para> A <see cref="GeneralContour"/> object. </para>
        /// </value>
        public GeneralContour Container
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                Rbbt.Interop.InstanceData _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Container(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                // The native result is instance data rather than a managed object, so the interop
                // conversion produces the GeneralContour wrapper from it.
                return Rbbt.Interop.Conversion.GetObject<GeneralContour>(_OutResult_);
            }
        }

        /// <summary>
        /// <para> Returns the alpha channel value for the graphic path of the segment. </para>
        /// </summary>
        /// <value>
        /// <para> An alpha channel value of the graphic path of the segment; must be a integer value between
        /// 0 and 255 inclusive when called with the <see cref="GeneralContour.RenderProperties"/> property. </para>
        /// </value>
        /// <remarks>
        /// <para> In order for this property to be used, the <see cref="GeneralContourRenderPropertyConstants.ContourColor"/> must be set
        /// to <see cref="LineRenderColorConstants.CustomPen"/>. For more information, please see <see cref="GeneralContourLineDisplayColorProperties.CustomPen"/>.</para>
        /// </remarks>
        /// <exception cref="CvUncheckedException">
        /// <para> <see cref="CalibrationException"/> is thrown if the relationship between the user coordinate space and the image coordinate space
        /// is not linear and the current segment is a <see cref="GeneralContour.RenderProperties"/>.
        /// Remove nonlinear transformations, or use <see cref="GeneralContour.GetPixelCoordinates"/> to obtain the image coordinate space
        /// appropriate for rendering without nonlinear transformations.
        /// <see cref="InvalidOperationException"/> is thrown if the <see cref="GeneralContourLineDisplayColorProperties.RenderColor"/> property is not set to <see cref="LineRenderColorConstants.CustomPen"/>.</para>
        /// </exception>
        /// <seealso cref="GeneralContour.RenderProperties"/>
        public int CustomPen
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                int _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_CustomPen(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                // The value is passed to the native side unchanged. Any range check on the pen
                // value, and the error it raises, comes from the native library through
                // ThrowIfError.
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_CustomPen(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// <para> Returns the alpha channel value for the end arrow of the segment's graphic path. </para>
        /// </summary>
        /// <value>
        /// <para> An alpha channel value of the end arrow of the segment's graphic path; must be an integer value between
        /// 0 and 255 inclusive when called with the <see cref="GeneralContour.RenderProperties"/> property. </para>
        /// </value>
        /// <remarks>
        /// <para> In order for this property to be used, <see cref="GeneralContourLineDisplayColorProperties.AdornmentColor"/>
        /// must be set to <see cref="LineRenderColorConstants.CustomPen"/>. For more information, please see <see cref="GeneralContourLineDisplayColorProperties.AdornmentCustomPen"/>. </para>
        /// </remarks>
        /// <exception cref="CvUncheckedException">
        /// <para> <see cref="CalibrationException"/> is thrown if the relationship between the user coordinate space and the image coordinate space
        /// is not linear and the current segment is a <see cref="GeneralContour.RenderProperties"/>.
        /// Remove nonlinear transformations, or use <see cref="GeneralContour.GetPixelCoordinates"/> to obtain the image coordinate space
        /// appropriate for rendering without nonlinear transformations.
        /// <see cref="InvalidOperationException"/> is thrown if the <see cref="GeneralContourRenderPropertyConstants.AdornmentColor"/> property is not set to <see cref="LineRenderColorConstants.CustomPen"/>.</para>
        /// </exception>
        /// <seealso cref="GeneralContour.RenderProperties"/>
        public int EndAdornmentCustomPen
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                int _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndAdornmentCustomPen(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndAdornmentCustomPen(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// <para> Returns the end angle of this arc segment. </para>
        /// </summary>
        /// <value>
        /// <para> The end angle of this arc segment; returned in the unit of angle. </para>
        /// </value>
        public double EndAngle
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndAngle(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Returns the polygon attribute associated with the end node of the segment. </para>
        /// </summary>
        /// <value>
        /// <para> The polygon attribute associated with the end node of the segment. </para>
        /// </value>
        public GeneralContourVertexConstants EndFlags
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                GeneralContourVertexConstants _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndFlags(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate of the end node of the segment.
        /// </summary>
        public double EndX
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndX(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndX(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// Gets or sets the Y coordinate of the end node of the segment.
        /// </summary>
        public double EndY
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndY(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndY(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// <para> Gets a flag that denotes whether the segment pointer is the last pointer in the collection of segments. </para>
        /// </summary>
        /// <value>
        /// <para> True or false indicating whether the segment pointer shows the last line segment of a polygon. </para>
        /// </value>
        public bool IsEnd
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                bool _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsEnd(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Gets a flag that denotes whether the segment pointer is the first pointer in the collection of segments. </para>
        /// </summary>
        /// <value>
        /// <para> True if the segment pointer is the first pointer in the collection; otherwise false. </para>
        /// </value>
        public bool IsFirst
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                bool _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsFirst(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Gets a flag that denotes whether the segment is invalid. </para>
        /// </summary>
        /// <value>
        /// <para> True if the segment is invalid; otherwise false. </para>
        /// </value>
        public bool IsInvalid
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                bool _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsInvalid(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }
        
        /// <summary>
        /// <para> Returns the line segment length in the unit of distance if the distance unit is set,
        /// otherwise returns the length in pixel if the segment is a <see cref="GeneralContour.RenderProperties"/>. </para>
        /// </summary>
        /// <value>
        /// <para> The line segment length in the unit of distance if the distance unit is set, otherwise
        /// the length in pixel if the segment is a <see cref="GeneralContour.RenderProperties"/>. </para>
        /// </value>
        /// <remarks>
        /// <para> If the distance unit is not set, this read-only property return value is in pixel when the
        /// contour that contains this line segment is a <see cref="GeneralContour.RenderProperties"/>; otherwise you must set
        /// the distance unit (using <see cref="Vision.Calibration.SetPixelDistanceUnit"/>) first before accessing the property to
        /// get the segment length in the unit of distance. </para>
        /// </remarks>
        public double Length
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Length(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Returns a <see cref="GeneralContourEllipticalArcSegmentIterator"/> object associated with
        /// the segment. </para>
        /// </summary>
        /// <value>
        /// <para> A <see cref="GeneralContourEllipticalArcSegmentIterator"/> object.  </para>
        /// </value>
        public GeneralContourEllipticalArcSegmentIterator OwnedEllipticalArcSegmentIterator
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                Rbbt.Interop.InstanceData _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_OwnedEllipticalArcSegmentIterator(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                // The arc iterator wrapper is built from the instance data that the native call
                // returned, by the same conversion used for every object-valued result in this
                // class.
                return Rbbt.Interop.Conversion.GetObject<GeneralContourEllipticalArcSegmentIterator>(_OutResult_);
            }
        }
        
        /// <summary>
        /// <para> Returns a <see cref="GeneralContourLineSegmentIterator"/> object, associated with
        /// the segment. </para>
        /// </summary>
        /// <value>
        /// <para> A <see cref="GeneralContourLineSegmentIterator"/> object. </para>
        /// </value>
        public GeneralContourLineSegmentIterator OwnedLineSegmentIterator
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                Rbbt.Interop.InstanceData _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_OwnedLineSegmentIterator(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                // The line iterator wrapper is built from the instance data that the native call
                // returned, by the same conversion used for every object-valued result in this
                // class.
                return Rbbt.Interop.Conversion.GetObject<GeneralContourLineSegmentIterator>(_OutResult_);
            }
        }
        
        /// <summary>
        /// Returns the index of the segment in the collection of segments.
        /// </summary>
        public int Position
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                int _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Position(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Returns the type of segment at the current segment pointer location. </para>
        /// </summary>
        /// <value>
        /// <para> The type of segment at the current segment pointer location based on the
        /// <see cref="GeneralContourSegmentTypeConstants"/> value returned.</para>
        /// </value>
        public GeneralContourSegmentTypeConstants SegmentType
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                GeneralContourSegmentTypeConstants _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_SegmentType(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Returns the alpha channel value for the start arrow of the segment's graphic path. </para>
        /// </summary>
        /// <value>
        /// <para> An alpha channel value between 0 and 255 inclusive for the start arrow of the segment's graphic path. </para>
        /// <para> A value is only returned if the segment is a <see cref="GeneralContour.RenderProperties"/>. </para>
        /// </value>
        /// <remarks>
        /// <para> In order for this property to be used, <see cref="GeneralContourRenderPropertyConstants.AdornmentColor"/>
        /// must be set to <see cref="LineRenderColorConstants.CustomPen"/>. </para>
        /// </remarks>
        /// <exception cref="CvUncheckedException">
        /// <para> <see cref="CalibrationException"/> is thrown if the relationship between the user coordinate space and the image coordinate space
        /// is not linear and the current segment is a <see cref="GeneralContour.RenderProperties"/>.
        /// Remove nonlinear transformations, or use <see cref="GeneralContour.GetPixelCoordinates"/> to obtain the image coordinate space
        /// appropriate for rendering without nonlinear transformations.
        /// <see cref="InvalidOperationException"/> is thrown if the <see cref="GeneralContourRenderPropertyConstants.AdornmentColor"/> property is not set to <see cref="LineRenderColorConstants.CustomPen"/>.</para>
        /// </exception>
        /// <seealso cref="GeneralContour.RenderProperties"/>
        public int StartAdornmentCustomPen
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                int _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartAdornmentCustomPen(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartAdornmentCustomPen(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// <para> Returns the start angle of the arc segment in the unit of angle. </para>
        /// </summary>
        /// <value>
        /// <para> The start angle of the arc segment in the unit of angle, indicating where the arc starts on the ellipse. </para>
        /// <para> It is measured from the point on the ellipse that is on the ray from the center of the ellipse
        /// to the first focus of the ellipse and in the direction of the second focus. </para>
        /// <para> If the orientation of the arc is <see cref="GeneralContourPathArcOrientationConstants.Clockwise"/>,
        /// then the start angle is clockwise from the 0 angle of the ellipse; otherwise the start angle will be
        /// counter-clockwise. </para>
        /// </value>
        public double StartAngle
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartAngle(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// <para> Returns the polygon attribute associated with the start node of the segment. </para>
        /// </summary>
        /// <value>
        /// <para> The polygon attribute associated with the start node of the segment. </para>
        /// </value>
        public GeneralContourVertexConstants StartFlags
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                GeneralContourVertexConstants _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartFlags(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate of the start node of the segment.
        /// </summary>
        public double StartX
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartX(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartX(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        
        /// <summary>
        /// Gets or sets the Y coordinate of the start node of the segment.
        /// </summary>
        public double StartY
        {
            get
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Rbbt.Interop.InstanceData idata;
                double _OutResult_;
                
                idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartY(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                idata.ThrowIfError();
                
                return _OutResult_;
            }
            set
            {
                if(Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                
                InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartY(Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// <para> Copies segment of this contour and returns a copy of contour segment. </para>
        /// </summary>
        /// <returns>
        /// <para> The copied <see cref="GeneralContourSegmentIterator"/> object. </para>
        /// </returns>
        /// <param name="indexOffset">
        /// <para> Index offset of the segment of the original contour to be copied. </para>
        /// <para> A negative integer value is to specify index offset of 'indexOffset' segment
        /// ahead of the original indexed segment. </para>
        /// <para> For example, this.Copy(-1): the copied segment will be one position ahead
        /// on the referenced segment collection. </para>
        /// <para> A positive integer value is to specify index offset of 'indexOffset' segment
        /// after the original indexed segment. </para>
        /// <para> For example, this.Copy(1): the copied segment will be one position after
        /// the original referenced segment in the segment collection. </para>
        /// </param>
        public MivaNix.Implementation.Internal.GeneralContourSegmentIterator Copy(int indexOffset)
        {
            if(Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Rbbt.Interop.InstanceData idata;
            Rbbt.Interop.InstanceData _OutResult_;
            
            // The offset is forwarded unchanged and may be negative. How an offset that reaches
            // past either end of the collection is handled is left to the native call, and any
            // failure it reports is raised through ThrowIfError.
            idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Copy_0_int32_tconst_(Rbbt.Interop.Conversion.ToHandle(this), indexOffset, out _OutResult_);
            idata.ThrowIfError();
            
            // The copy is returned as a new wrapper built from the instance data that the native
            // call produced.
            return Rbbt.Interop.Conversion.GetObject<GeneralContourSegmentIterator>(_OutResult_);
        }
        
        /// <summary>
        /// Sets the segment pointer to the next segment.
        /// </summary>
        public void MoveToNext()
        {
            if(Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // Moving the iterator changes the native state in place. Every property read after
            // this call reflects the newly selected segment.
            InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToNext_(Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <summary>
        /// Sets the segment pointer to the segment at the specified position from the start of the collection.
        /// </summary>
        public void MoveToPosition(int position)
        {
            if(Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // The position is forwarded without any managed range check. An out-of-range position
            // is only rejected if the native call reports an error, which ThrowIfError then
            // raises.
            InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToPosition_0_int32_t(Rbbt.Interop.Conversion.ToHandle(this), position).ThrowIfError();
        }
        
        /// <summary>
        /// Sets the segment pointer to the previous segment.
        /// </summary>
        public void MoveToPrevious()
        {
            if(Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            
            // Moving the iterator changes the native state in place. Every property read after
            // this call reflects the newly selected segment.
            InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToPrevious_(Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        /// <inheritdoc/>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if(Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Rbbt.Interop.InstanceData idata;
            Rbbt.Interop.InstanceData _OutResult_;
            
            idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_GetTypeMeta_const_(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            idata.ThrowIfError();
            
            // The type metadata is returned as a wrapper built from the instance data that the
            // native call produced.
            return Rbbt.Interop.Conversion.GetObject<Meta.TypeMeta>(_OutResult_);
        }
        
        /// <inheritdoc/>
        public override string ToString()
        {
            if(Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Rbbt.Interop.InstanceData idata;
            System.IntPtr _OutResult_;
            
            // The native call returns the text as a raw pointer. It has to be converted into a
            // managed string before it can be returned.
            idata = InteropSupport.MivaNix_Implementation_Internal_GeneralContourSegmentIterator_ToString_(Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            idata.ThrowIfError();
            
            // This conversion turns the pointer returned by the native call into the managed
            // string that ToString gives back to the caller.
            return Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        
        /// <summary>
        /// Provides default hash for underlying interop handle.
        /// </summary>
        /// <returns>Instance address hash.</returns>
        public override int GetHashCode()
        {
            // Hashing a wrapper whose handle is null throws rather than returning a value. Because
            // Equals depends on this method, that exception can also surface from Equals and from
            // the == operator.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native address behind the handle rather than from the
            // managed wrapper. Two wrappers around the same native iterator therefore hash alike,
            // and Equals and the == operator treat them as equal.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Checks equality against another object.
        /// </summary>
        /// <param name="obj">Object to compare against.</param>
        /// <returns>
        /// <c>true</c> if the object is equal, <c>false</c> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument returns false before any hash is computed. Without this check,
            // calling GetHashCode on null would throw a NullReferenceException.
            if (!(obj is GeneralContourSegmentIterator other))
            {
                return false;
            }

            // Equality is decided by native addresses, so two wrappers compare equal exactly when
            // they wrap the same native address. An object of any other class is reported unequal.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// Equality.
        /// </summary>
        /// <param name="a">Object a.</param>
        /// <param name="b">Object b.</param>
        /// <returns>
        /// <c>true</c> if equal, <c>false</c> otherwise.
        /// </returns>
        public static bool operator ==(GeneralContourSegmentIterator a, GeneralContourSegmentIterator b)
        {
            // The cast to object forces a reference comparison with null. Without it, the
            // comparison would call this same overloaded operator again and recurse until the
            // stack overflows.
            if (((object)a) == null)
            {
                // Two null references compare equal here. A null reference and a non-null one
                // compare unequal, and that case returns without ever calling Equals on a null
                // instance.
                return ((object)b == null);
            }
            // Once a is known to be non-null, the comparison goes through Equals. If either
            // wrapper's handle is null, the hash lookup inside Equals throws
            // ObjectDisposedException instead of returning false.
            return a.Equals((object)b);
        }
        
        /// <summary>
        /// Inequality.
        /// </summary>
        /// <param name="a">Object a.</param>
        /// <param name="b">Object b.</param>
        /// <returns>
        /// <c>true</c> if not equal, <c>false</c> otherwise.
        /// </returns>
        public static bool operator !=(GeneralContourSegmentIterator a, GeneralContourSegmentIterator b)
        {
            // Inequality is defined as the negation of ==, so the two operators can never
            // disagree, including when one or both arguments are null.
            return !(a == b);
        }
        
        /// <summary>
        /// These suppressions cover analyzer warnings raised by the native entry-point declarations
        /// in this nested class and by its inheritance depth.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
        [SuppressMessage("Microsoft.Security", "CA2118:ReviewSuppressUnmanagedCodeSecurityUsage")]
        private class InteropSupport
        {
            /// <summary>
            /// Every entry point in this class is loaded from the same native library and named
            /// explicitly. Renaming any of these C# methods therefore does not change which native
            /// export it binds to.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Construct_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Construct_(out Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Attributes")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Attributes(System.IntPtr instance, out GeneralContourSegmentIteratorAttributeConstants _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Container")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Container(System.IntPtr instance, out Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_CustomPen")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_CustomPen(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndAdornmentCustomPen")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndAdornmentCustomPen(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndAngle")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndAngle(System.IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndFlags")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndFlags(System.IntPtr instance, out GeneralContourVertexConstants _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndX")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndX(System.IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndY")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_EndY(System.IntPtr instance, out double _OutResult_);
            
            /// <summary>
            /// The boolean is marshalled as a single byte, which must match the size the native
            /// side writes. The default marshalling for bool is four bytes, and using it would read
            /// the wrong width.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsEnd")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsEnd(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// The boolean is marshalled as a single byte, which must match the size the native
            /// side writes. The default marshalling for bool is four bytes, and using it would read
            /// the wrong width.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsFirst")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsFirst(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            /// <summary>
            /// The boolean is marshalled as a single byte, which must match the size the native
            /// side writes. The default marshalling for bool is four bytes, and using it would read
            /// the wrong width.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsInvalid")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_IsInvalid(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Length")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Length(System.IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_OwnedEllipticalArcSegmentIterator")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_OwnedEllipticalArcSegmentIterator(System.IntPtr instance, out Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_OwnedLineSegmentIterator")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_OwnedLineSegmentIterator(System.IntPtr instance, out Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Position")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_Position(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_SegmentType")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_SegmentType(System.IntPtr instance, out GeneralContourSegmentTypeConstants _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartAdornmentCustomPen")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartAdornmentCustomPen(System.IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartAngle")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartAngle(System.IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartFlags")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartFlags(System.IntPtr instance, out GeneralContourVertexConstants _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartX")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartX(System.IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartY")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Get_StartY(System.IntPtr instance, out double _OutResult_);
            
            /// <summary>
            /// Setters in this class take the new value directly as an argument and return only the
            /// status record, which the caller checks with ThrowIfError.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_CustomPen")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_CustomPen(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndAdornmentCustomPen")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndAdornmentCustomPen(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndX")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndX(System.IntPtr instance, double newVal);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndY")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_EndY(System.IntPtr instance, double newVal);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartAdornmentCustomPen")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartAdornmentCustomPen(System.IntPtr instance, int newVal);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartX")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartX(System.IntPtr instance, double newVal);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartY")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Set_StartY(System.IntPtr instance, double newVal);
            
            /// <summary>
            /// The offset parameter must stay a 32-bit integer so that it matches the int32_t
            /// signature that this entry point's name refers to.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Copy_0_int32_tconst_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_Copy_0_int32_tconst_(System.IntPtr instance, int indexOffset, out Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToNext_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToNext_(System.IntPtr instance);
            
            /// <summary>
            /// The position parameter must stay a 32-bit integer so that it matches the int32_t
            /// signature that this entry point's name refers to.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToPosition_0_int32_t")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToPosition_0_int32_t(System.IntPtr instance, int position);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToPrevious_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_MoveToPrevious_(System.IntPtr instance);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_GetTypeMeta_const_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_GetTypeMeta_const_(System.IntPtr instance, out Rbbt.Interop.InstanceData _OutResult_);
            
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Implementation_Internal_GeneralContourSegmentIterator_ToString_")]
            public static extern Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourSegmentIterator_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
