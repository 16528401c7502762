using System;
using System.Drawing;


namespace MivaNix
{
  /// <summary>
  /// Display and interactively change display of a grayscale image
  /// representing a region mask.
  /// </summary>
  /// <remarks>
  /// This graphic is used as the interactive display
  /// for <a href="RegionMask.html">region masks</a>.
  /// </remarks>
  public sealed class MaskGraphic : GraphicInteractiveBase, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// This holds the only link to the native object. Every member below checks it for null first
    /// and throws ObjectDisposedException, so a cleared handle makes the whole wrapper unusable.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    
    /// <summary>
    /// SfImage, SfOffsetX, SfOffsetY and SfGetMaskColor are distinct powers of two (2^22 through
    /// 2^25). Any combination of them can be OR'd into one long and tested bit by bit without
    /// overlap.
    /// </summary>
    public const long SfImage = 4194304L
    ;
    
    /// <summary>
    /// 8388608 is twice SfImage, so the two flags occupy adjacent bits.
    /// </summary>
    public const long SfOffsetX = 8388608L
    ;
    
    public const long SfOffsetY = 16777216L
    ;
    
    /// <summary>
    /// Each value doubles the previous one, so the next free single bit after this one would be
    /// 67108864.
    /// </summary>
    public const long SfGetMaskColor = 33554432L
    ;

    /// <summary>
    /// Provides access to interop handle.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
    
    /// <summary>
    /// Constructor of class MivaNix.MaskGraphic.
    /// </summary>
    public MaskGraphic()
    {
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      // The native constructor reports failure through the returned InstanceData. The wrapper
      // stores the handle only after ThrowIfError succeeds, so a failed construction never leaves
      // a half-built handle.
      Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Construct_(out _OutResult_);
      _result_.ThrowIfError();
      // The handle is built from the out value after the error check. If the error check were
      // moved after this line, a failed call could wrap an invalid result.
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
      
    }

    /// <summary>
    /// Constructor of class MivaNix.MaskGraphic
    /// taking an interop handle instead of performing native initialization.
    /// </summary>
    internal MaskGraphic(Cognex.Rbbt.Interop.InteropHandle handle)
    {
      // This constructor does no native work. The caller must pass a handle that already refers to
      // a native MaskGraphic, since nothing here checks its type or whether it is null.
      _interopHandle = handle;
    }
    
  
    /// <summary>
    /// Create a copy of this graphic, copying the attributes selected by the flags.
    /// </summary>
    /// <returns>
    /// The copied graphic.
    /// </returns>
    /// <param name="copyFlags">Copy attributes flags indicating which attributes to copy.</param>
    /// 
    public override MivaNix.IGraphic CopyBase (MivaNix.CopyShapeConstants copyFlags)
    {

      // Every call through the native library first checks for a disposed handle. This turns a
      // use-after-release into a managed exception instead of a native call with an invalid
      // instance pointer.
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_CopyBase_0_MivaNix_CopyShapeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out _OutResult_);
      _result_.ThrowIfError();
      // The returned graphic is a new wrapper resolved through Conversion.GetObject. The copyFlags
      // value selects which attributes the native side copies.
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphic>(_OutResult_);

    }
    /// <summary>
    ///  Calculate the transform that maps points in this object's coordinate
    ///  space to the parent's coordinate space. 
    /// </summary>
    
    /// <returns>
    /// An object implementing ITransform2D
    /// that converts between the coordinate space of this object and the
    /// parent's space.
    /// If this isn't a child in a transform hierarchy or does not know about
    /// its parent, returns an identity transform.
    /// </returns>
    
    /// <remarks>
    /// If this graphic knows about transform by reference it will compute the transform
    /// when this method is called. 
    /// </remarks>
    /// 
    public override MivaNix.ITransform2D GetParentFromChildTransform ()
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_GetParentFromChildTransform_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _result_.ThrowIfError();
      // Per the contract above, an identity transform is returned rather than null when no parent
      // is known.
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);

    }
    /// <summary>
    /// Get the current display color associated with the specified pixel value.
    /// </summary>
    /// 
    public MivaNix.Color32 GetMaskColor (byte maskVal)
    {

      // maskVal is a byte, so every value from 0 to 255 can be queried. No range check is needed
      // on the managed side.
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      MivaNix.Color32 _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_GetMaskColor_0_uint8_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), maskVal, out _OutResult_);
      _result_.ThrowIfError();
      // Color32 is returned by value through the out parameter. Changing the returned struct does
      // not change the graphic; use SetMaskColor for that.
      return _OutResult_;

    }
    /// <summary>
    /// Set the display color for the specified pixel value,
    /// including alpha.
    /// </summary>
    /// 
    public void SetMaskColor (byte maskVal, MivaNix.Color32 colorVal)
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // This sets the color and the alpha together for one pixel value. SetMaskAlpha changes only
      // the alpha, and SetMaskBlueGreenRed changes only the color channels.
      InteropSupport.MivaNix_MaskGraphic_SetMaskColor_0_uint8_t_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), maskVal, colorVal).ThrowIfError();

    }
    /// <summary>
    /// Set the alpha component of the color for the specified pixel value to the 
    /// transparency value.
    /// </summary>
    
    /// <param name="maskVal">Pixel value to set in the mask.</param>
    /// <param name="alphaVal">Transparency to use for display purposes.</param>
    /// 
    public void SetMaskAlpha (byte maskVal, byte alphaVal)
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // Only the alpha component changes. A color set earlier for the same maskVal is kept.
      InteropSupport.MivaNix_MaskGraphic_SetMaskAlpha_0_uint8_t_1_uint8_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), maskVal, alphaVal).ThrowIfError();

    }
    /// <summary>
    /// Set the color for the specified pixel value.
    /// </summary>
    /// <param name="maskVal">Pixel value to set in the mask.</param>
    /// <param name="blueVal">BGR value for blue.</param>
    /// <param name="greenVal">BGR value for green.</param>
    /// <param name="redVal">BGR value for red.</param>
    /// 
    public void SetMaskBlueGreenRed (byte maskVal, byte blueVal, byte greenVal, byte redVal)
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The channels are passed in blue, green, red order to match the native signature. Swapping
      // arguments here would silently swap the displayed colors.
      InteropSupport.MivaNix_MaskGraphic_SetMaskBlueGreenRed_0_uint8_t_1_uint8_t_2_uint8_t_3_uint8_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), maskVal, blueVal, greenVal, redVal).ThrowIfError();

    }
    /// <summary>
    /// Set the color for the specified pixel value.
    /// </summary>
    /// <param name="maskVal">Pixel value to set in the mask.</param>
    /// <param name="blueGreenRedVal">Color structure for the mask's display.</param>
    /// 
    public void SetMaskBlueGreenRed (byte maskVal, MivaNix.Color32 blueGreenRedVal)
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // This overload takes its channels from a Color32. Whether the alpha in blueGreenRedVal is
      // applied is decided natively, since the name refers only to blue, green and red.
      InteropSupport.MivaNix_MaskGraphic_SetMaskBlueGreenRed_0_uint8_t_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), maskVal, blueGreenRedVal).ThrowIfError();

    }
    /// <summary>
    /// Resume this graphic's <a target="fnURL" href="CogMaskGraphic_CogChangedEvent.html">changed event</a>
    /// and raise the event immediately. 
    /// </summary>
    /// 
    public override void ResumeAndRaiseChangedEvent ()
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // This must follow an earlier SuspendChangedEvent. ChangedEventSuspended reports the
      // suspension as an int, so nested suspensions appear to be counted, and each one needs its
      // own resume.
      InteropSupport.MivaNix_MaskGraphic_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();

    }
    /// <summary>
    /// Suspend this graphic's <a target="fnURL" href="CogMaskGraphic_CogChangedEvent.html">changed event</a>.
    /// </summary>
    
    /// <remarks>
    /// A call to this method must be matched by a call to ResumeAndRaiseChangedEvent
    /// at some future time. This allows events to be delayed until a series of changes
    /// have been carried out. To simply resume the changed event and immediately
    /// raise the event, call ResumeAndRaiseChangedEvent.
    /// </remarks>
    /// 
    public override void SuspendChangedEvent ()
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // Pair each call with ResumeAndRaiseChangedEvent. Otherwise Changed handlers stay silent for
      // the life of the graphic.
      InteropSupport.MivaNix_MaskGraphic_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();

    }
    /// <summary>
    /// Get the CogTypeMeta for this Graphic.
    /// </summary>
    /// <returns>The CogTypeMeta object for CogMaskGraphic typedef.</returns>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      Cognex.Rbbt.Interop.InstanceData _OutResult_;
      Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _result_.ThrowIfError();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);

    }
    /// <summary>
    /// 
    /// Returns a textual summary of the value of this instance.
    /// </summary>
    /// 
    public override string ToString ()
    {

      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      string _OutResult_;
      nint _retheapptr_0;
      // Strings come back as a native heap pointer, not as a marshalled string.
      // Conversion.GetString turns that pointer into a managed string.
      Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retheapptr_0);
      _result_.ThrowIfError();
      // The conversion happens only after ThrowIfError, so the pointer is never read when the
      // native call failed.
      _OutResult_ = Cognex.Rbbt.Interop.Conversion.GetString(_retheapptr_0);
      return _OutResult_;

    }
    /// <summary>
    /// 
    /// Provides a hash code corresponding to the internal value of the underlying C++ object.
    /// </summary>
    /// 
    public override int GetHashCode()
    {

      // This reads the Handle property instead of the field. Because Handle returns
      // _interopHandle, both checks cover the same state.
      if (Handle == null) throw new System.ObjectDisposedException("Handle");
      // The hash comes from the native address, not from any managed field. Two wrappers around
      // the same native object therefore hash alike, and a wrapper keeps the same hash for as long
      // as its handle is unchanged.
      return Handle.Address.GetHashCode();

    }
    /// <summary>
    /// 
    /// Tests equality between two instances of this class.
    /// </summary>
    /// 
    /// <param name="obj">Object to compare this instance to.</param>
    /// <returns>
    /// true if the objects are of the same type and refer to the same underlying object; false otherwise
    /// </returns>
    public override bool Equals(object obj)
    {

      // A null argument yields false before any handle is read.
      if (obj == null)
        return false;
      // Equality requires the same type and the same native address. An argument of another type
      // or one whose handle has been released compares unequal.
      if (!(obj is MaskGraphic other) || other.Handle == null)
        return false;
      if (Handle == null) throw new System.ObjectDisposedException("Handle");
      return Handle.Address.Equals(other.Handle.Address);

    }
    /// <summary>
    /// 
    /// Performs an equality test on the instance and another object.
    /// </summary>
    /// 
    public static bool operator ==(MaskGraphic a, MaskGraphic b)
    {
      // Casting to object makes the comparison a reference test instead of a recursive call back
      // into this operator. Two nulls are equal. A null on the left and a non-null on the right
      // are not equal.
      if (((object) a) == null)
        return ((object) b) == null;
      else return a.Equals(b);
    }
    /// <summary>
    /// 
    /// Performs an inequality test on the instance and another object.
    /// </summary>
    /// 
    public static bool operator !=(MaskGraphic a, MaskGraphic b)
    {
      // Inequality is defined as the negation of ==, so both operators always agree, including for
      // null operands.
      return !(a == b);
    }
    /// <summary>
    /// Flags for enabling optional features of the graphic.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public MivaNix.GraphicDOFConstants GraphicDOFEnable
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        // GraphicDOFEnable and GraphicDOFEnableBase go to separate native entry points. Setting
        // one is not shown to change the other.
        MivaNix.GraphicDOFConstants _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_GraphicDOFEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_GraphicDOFEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Image to visualize by this graphic.
    /// </summary>
    ///
    /// <remarks>Image cannot be null once this property is set.</remarks>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public MivaNix.Image8Grey Image
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        // Each read returns a wrapper obtained through Conversion.GetObject. Compare two reads
        // with == or Equals, which go by native address, rather than by reference.
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image8Grey>(_OutResult_);
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // A null value is passed on as whatever handle Conversion.ToHandle gives for null. The
      // remark above says the image cannot be null once it has been set, so the native side
      // decides how that case is handled.
      InteropSupport.MivaNix_MaskGraphic_Set_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    /// <summary>
    /// X offset to apply when rendering the image.
    /// </summary>
    /// 
    /// <remarks>
    /// Offsets in the x and y direction both default to zero.
    /// Using the offset properties avoids the need to transform
    /// the mask image when the <a href="RegionMask.html">RegionMask</a> it contains 
    /// is used with a <a href="RegionMaskTool.html">RegionMaskTool</a>.
    /// </remarks>
    
    
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public int OffsetX
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_OffsetX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The offsets are plain ints and both default to zero. They shift where the image is
      // rendered without transforming the mask image itself.
      InteropSupport.MivaNix_MaskGraphic_Set_OffsetX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Y offset to apply when rendering the image.
    /// </summary>
    /// 
    /// <remarks>
    /// Offsets in the x and y direction both default to zero.
    /// Using the offset properties avoids the need to transform
    /// the mask image when the <a href="RegionMask.html">RegionMask</a> it contains 
    /// is used with a <a href="RegionMaskTool.html">RegionMaskTool</a>.
    /// </remarks>
    
    
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public int OffsetY
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_OffsetY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // OffsetY is set separately from OffsetX. Moving the image diagonally therefore takes two
      // setter calls, and a Changed event can fire between them unless events are suspended.
      InteropSupport.MivaNix_MaskGraphic_Set_OffsetY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Name of the space that outputs are relative to.
    /// </summary>
    /// 
    ///
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override string SelectedSpaceName
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        string _OutResult_;
        nint _retheapptr_0;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_SelectedSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retheapptr_0);
        _result_.ThrowIfError();
        _OutResult_ = Cognex.Rbbt.Interop.Conversion.GetString(_retheapptr_0);
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The string is marshalled as UTF-8 for the native call. Characters outside ASCII therefore
      // reach the native side as multi-byte sequences.
      InteropSupport.MivaNix_MaskGraphic_Set_SelectedSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Child graphics.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.GraphicChildren Children
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Children(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        // The collection is fetched anew on every read, so each access makes a native call.
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.GraphicChildren>(_OutResult_);
      }
    }
    /// <summary>
    /// Value indicating the current drawing color for the graphic
    /// when it's not draggable, and when it's not selected or in monochrome mode.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.Color32 Color
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.Color32 _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Color(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // This is the line color for the plain state. Selected and dragged states use SelectedColor
      // and DragColor instead.
      InteropSupport.MivaNix_MaskGraphic_Set_Color(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current fill color for the graphic.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.Color32 FillColor
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.Color32 _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_FillColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_FillColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current drawing color for the graphic
    /// when the graphic or one of its ancestors is being dragged.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.Color32 DragColor
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.Color32 _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_DragColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_DragColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current dragging line style for the graphic.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.GraphicLineStyleConstants DragLineStyle
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.GraphicLineStyleConstants _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_DragLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_DragLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current dragging line width in screen pixels for the graphic.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override int DragLineWidthInScreenPixels
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_DragLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The width is counted in screen pixels, not image pixels, so it does not scale when the
      // display zooms.
      InteropSupport.MivaNix_MaskGraphic_Set_DragLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Flags for enabling optional features of the graphic.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.GraphicDOFConstants GraphicDOFEnableBase
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.GraphicDOFConstants _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_GraphicDOFEnableBase(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_GraphicDOFEnableBase(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Interactive uses this value to determine if the graphic is
    /// managed by an interactive graphic.   
    /// </summary>
    
    ///
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override bool Interactive
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        bool _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Interactive(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_Interactive(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current line style for the graphic
    /// when it's not draggable, and when it's not selected or in monochrome mode.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.GraphicLineStyleConstants LineStyle
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.GraphicLineStyleConstants _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_LineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_LineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current line width in screen pixels for the graphic
    /// when it's not draggable, and when it's not selected or in monochrome mode.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override int LineWidthInScreenPixels
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_LineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The width is in screen pixels. Zooming the display does not change how thick the line
      // appears.
      InteropSupport.MivaNix_MaskGraphic_Set_LineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Current mouse cursor associated with the graphic.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.StandardCursorConstants MouseCursor
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.StandardCursorConstants _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_MouseCursor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_MouseCursor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Parent and child relationship interface reference.
    /// </summary>
    /// 
    /// <remarks>
    /// This is the parent graphic. Children are chained in a linked list through
    /// the ParentChildNextGraphic property. All coordinates of a graphic are in
    /// the coordinate space of the parent. The root of the graphic hierarchy has
    /// ParentGraphic == null. In the absence of tip chaining, graphics have no
    /// knowledge of the root or its coordinates.
    /// </remarks>
    
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.IGraphicParentChild Parent
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicParentChild>(_OutResult_);
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The parent is passed as a native handle. Conversion.ToHandle decides what is sent for a
      // null value, and the remark above says null marks the root of the graphic hierarchy.
      InteropSupport.MivaNix_MaskGraphic_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    /// <summary>
    /// Interactive uses this flag to draw a selected graphic with selection
    /// handles to indicate that the graphic is selected.
    /// </summary>
    
    ///
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override bool Selected
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        bool _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Selected(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // Setting this changes only a flag. Drawing the selection handles is left to Interactive, as
      // the summary above states.
      InteropSupport.MivaNix_MaskGraphic_Set_Selected(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the color that should be used for the graphic
    /// when it is selected (not draggable) and when it's not in monochrome mode.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.Color32 SelectedColor
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.Color32 _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_SelectedColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_SelectedColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current line style for the graphic
    /// when it is selected (not draggable) and when it's not in monochrome mode.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override MivaNix.GraphicLineStyleConstants SelectedLineStyle
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        MivaNix.GraphicLineStyleConstants _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_SelectedLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_SelectedLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating the current line width in screen pixels for the graphic
    /// when it is selected (not draggable) and when it's not in monochrome mode.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override int SelectedLineWidthInScreenPixels
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_SelectedLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      InteropSupport.MivaNix_MaskGraphic_Set_SelectedLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Text to display as a tooltip in Interactive when the mouse
    /// hovers over this graphic.
    /// </summary>
    /// 
    ///
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override string TipText
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        string _OutResult_;
        nint _retheapptr_0;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_TipText(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retheapptr_0);
        _result_.ThrowIfError();
        _OutResult_ = Cognex.Rbbt.Interop.Conversion.GetString(_retheapptr_0);
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // The tip text is marshalled as UTF-8, the same as SelectedSpaceName.
      InteropSupport.MivaNix_MaskGraphic_Set_TipText(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Value indicating if the graphic should be drawn.
    /// </summary>
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override bool Visible
    {
      get
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        bool _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_Visible(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        return _OutResult_;
      }
      set
      {
        
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
      // This controls drawing only. Event subscriptions and the other properties are kept while
      // the graphic is hidden.
      InteropSupport.MivaNix_MaskGraphic_Set_Visible(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    /// <summary>
    /// Indication if the changed event is suspended.
    /// </summary>
    
    ///
    /// <param name="value">Value of the property.</param>
    /// <returns>Current value of the property.</returns>
    public override int ChangedEventSuspended
    {
      get
      {
        
      // There is no setter. Suspension changes only through SuspendChangedEvent and
      // ResumeAndRaiseChangedEvent.
      if(_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        int _OutResult_;
        Cognex.Rbbt.Interop.InstanceData _result_ = InteropSupport.MivaNix_MaskGraphic_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _result_.ThrowIfError();
        // The value is an int rather than a bool, so it can report more than one outstanding
        // suspension.
        return _OutResult_;
      }
    }
    
    /// <summary>
    /// Event notification when the graphic changes.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The second argument selects the native event channel: 0 for Changed, 1 for Dragging, 2
        // for DraggingStopped. Add and remove must pass the same number, or an unsubscribe will
        // target a different event than the one subscribed.
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The handler is cast to the exact EventHandler type used on subscribe, so EventManager
        // can match it against the registered entry.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, (EventHandler<ChangedEventArgs>)value);
      }
    }
    /// <summary>
    /// Event to notify the client that the mouse has moved to drag
    /// the graphic.  This is typically used when a mouse button has been pressed inside the 
    /// graphic to begin dragging.  
    /// </summary>
    public override event EventHandler<DraggingEventArgs> Dragging
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // Channel 1 is shared by the add and remove accessors of Dragging. DraggingStopped uses
        // the same argument type but its own channel, 2.
        Cognex.Rbbt.Interop.EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(Handle, 1L, value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<DraggingEventArgs>(Handle, 1L, (EventHandler<DraggingEventArgs>)value);
      }
    }
    /// <summary>
    /// Event to indicate to the client that dragging has stopped.  This is typically used when a
    /// mouse up or down event is received.  
    /// </summary>
    public override event EventHandler<DraggingEventArgs> DraggingStopped
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // DraggingStopped reuses DraggingEventArgs. Only the channel number and the InteropSupport
        // handler type keep it apart from Dragging.
        Cognex.Rbbt.Interop.EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 2L, value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<DraggingEventArgs>(Handle, 2L, (EventHandler<DraggingEventArgs>)value);
      }
    }

    /// <summary>
    /// All native entry points live in MivaNix.Core.ffi.dll. Each returns InstanceData that
    /// the callers check with ThrowIfError, and outputs come back through out parameters.
    /// </summary>
    private class InteropSupport
    {
      

      /// <summary>
      /// Each event type gets its own handler class, because the native subscribe functions take
      /// differently typed callback delegates.
      /// </summary>
      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
      {
        private MivaNix.MaskGraphic.InteropSupport.MaskGraphicChangedEventCallback callback;
        
        public ChangedEvent()
        {
          // The delegate is kept in a field rather than passed as a temporary. It stays reachable
          // for as long as this handler object lives, so the garbage collector cannot reclaim it
          // while native code may still call it.
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
          {
            // The sender and the arguments are both converted from native data on every raise. The
            // sender is resolved as a plain object, so handlers receive a wrapper rather than
            // necessarily this instance.
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }
        
        /// <summary>
        /// The native subscribe call receives the callback together with releaseGCHandleFP, a
        /// function pointer the native side can invoke when it drops this subscription. Pairing
        /// them ties the lifetime of the managed handler to the native registration.
        /// </summary>
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          MivaNix.MaskGraphic.InteropSupport.MivaNix_MaskGraphic_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Unsubscribe identifies the registration by owner and subscriberId only. The callback
        /// itself is not passed back.
        /// </summary>
        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          MivaNix.MaskGraphic.InteropSupport.MivaNix_MaskGraphic_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
      public class DraggingEvent : Cognex.Rbbt.Interop.InteropEventHandler<DraggingEventArgs>
      {
        private MivaNix.MaskGraphic.InteropSupport.MaskGraphicDraggingEventCallback callback;
        
        public DraggingEvent()
        {
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
          {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<DraggingEventArgs>(arg0));
          };
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          MivaNix.MaskGraphic.InteropSupport.MivaNix_MaskGraphic_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          MivaNix.MaskGraphic.InteropSupport.MivaNix_MaskGraphic_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
      public class DraggingStoppedEvent : Cognex.Rbbt.Interop.InteropEventHandler<DraggingEventArgs>
      {
        private MivaNix.MaskGraphic.InteropSupport.MaskGraphicDraggingStoppedEventCallback callback;
        
        public DraggingStoppedEvent()
        {
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
          {
            Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<DraggingEventArgs>(arg0));
          };
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          MivaNix.MaskGraphic.InteropSupport.MivaNix_MaskGraphic_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          MivaNix.MaskGraphic.InteropSupport.MivaNix_MaskGraphic_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      
    
/// <summary>
/// The callback parameters are InstanceData values that the native side fills in. The handler turns
/// them back into managed objects through Conversion.GetObject before raising the event.
/// </summary>
public delegate void MaskGraphicChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
      
      
      public delegate void MaskGraphicDraggingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
      
      
      public delegate void MaskGraphicDraggingStoppedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
      


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Construct_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_GraphicDOFEnable")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_GraphicDOFEnable(nint instance, out MivaNix.GraphicDOFConstants _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Image")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Image(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_OffsetX")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_OffsetX(nint instance, out int _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_OffsetY")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_OffsetY(nint instance, out int _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_SelectedSpaceName")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_SelectedSpaceName(nint instance, out nint _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Children")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Children(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Color")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Color(nint instance, out MivaNix.Color32 _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_FillColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_FillColor(nint instance, out MivaNix.Color32 _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_DragColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_DragColor(nint instance, out MivaNix.Color32 _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_DragLineStyle")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_DragLineStyle(nint instance, out MivaNix.GraphicLineStyleConstants _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_DragLineWidthInScreenPixels")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_DragLineWidthInScreenPixels(nint instance, out int _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_GraphicDOFEnableBase")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_GraphicDOFEnableBase(nint instance, out MivaNix.GraphicDOFConstants _OutResult_);
  			


	  /// <summary>
	  /// The bool is marshalled as one byte (I1), matching the width the native side writes. The
	  /// default marshalling would use four bytes.
	  /// </summary>
	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Interactive")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Interactive(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_LineStyle")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_LineStyle(nint instance, out MivaNix.GraphicLineStyleConstants _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_LineWidthInScreenPixels")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_LineWidthInScreenPixels(nint instance, out int _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_MouseCursor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_MouseCursor(nint instance, out MivaNix.StandardCursorConstants _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Parent")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Parent(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Selected")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Selected(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_SelectedColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_SelectedColor(nint instance, out MivaNix.Color32 _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_SelectedLineStyle")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_SelectedLineStyle(nint instance, out MivaNix.GraphicLineStyleConstants _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_SelectedLineWidthInScreenPixels")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_SelectedLineWidthInScreenPixels(nint instance, out int _OutResult_);
  			


	  /// <summary>
	  /// An out nint is used instead of a string so that the caller can convert the result with
	  /// Conversion.GetString.
	  /// </summary>
	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_TipText")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_TipText(nint instance, out nint _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_Visible")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_Visible(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Get_ChangedEventSuspended")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_GraphicDOFEnable")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_GraphicDOFEnable(nint instance, MivaNix.GraphicDOFConstants newVal);
  			


	  /// <summary>
	  /// The image is passed as a raw handle, so the managed wrapper must stay alive until this
	  /// call returns.
	  /// </summary>
	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_Image")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_Image(nint instance, nint newVal);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_OffsetX")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_OffsetX(nint instance, int newVal);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_OffsetY")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_OffsetY(nint instance, int newVal);
  			


	  /// <summary>
	  /// LPUTF8Str converts the string to UTF-8 for this call only, without leaving a native copy
	  /// on the managed side.
	  /// </summary>
	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_SelectedSpaceName")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_SelectedSpaceName(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string newVal);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_Color")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_Color(nint instance, MivaNix.Color32 value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_FillColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_FillColor(nint instance, MivaNix.Color32 value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_DragColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_DragColor(nint instance, MivaNix.Color32 value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_DragLineStyle")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_DragLineStyle(nint instance, MivaNix.GraphicLineStyleConstants value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_DragLineWidthInScreenPixels")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_DragLineWidthInScreenPixels(nint instance, int value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_GraphicDOFEnableBase")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_GraphicDOFEnableBase(nint instance, MivaNix.GraphicDOFConstants value);
  			


	  /// <summary>
	  /// A one-byte bool is used here as in the getter, so the values written and read agree in
	  /// width.
	  /// </summary>
	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_Interactive")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_Interactive(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_LineStyle")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_LineStyle(nint instance, MivaNix.GraphicLineStyleConstants value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_LineWidthInScreenPixels")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_LineWidthInScreenPixels(nint instance, int value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_MouseCursor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_MouseCursor(nint instance, MivaNix.StandardCursorConstants value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_Parent")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_Parent(nint instance, nint value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_Selected")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_Selected(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_SelectedColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_SelectedColor(nint instance, MivaNix.Color32 value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_SelectedLineStyle")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_SelectedLineStyle(nint instance, MivaNix.GraphicLineStyleConstants value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_SelectedLineWidthInScreenPixels")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_SelectedLineWidthInScreenPixels(nint instance, int value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_TipText")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_TipText(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Set_Visible")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Set_Visible(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool value);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_CopyBase_0_MivaNix_CopyShapeConstantsconst_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_CopyBase_0_MivaNix_CopyShapeConstantsconst_(nint instance , MivaNix.CopyShapeConstants copyFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_GetParentFromChildTransform_const_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_GetParentFromChildTransform_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_GetMaskColor_0_uint8_tconst_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_GetMaskColor_0_uint8_tconst_(nint instance , byte maskVal, out MivaNix.Color32 _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_SetMaskColor_0_uint8_t_1_MivaNix_Color32")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_SetMaskColor_0_uint8_t_1_MivaNix_Color32(nint instance , byte maskVal, MivaNix.Color32 colorVal);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_SetMaskAlpha_0_uint8_t_1_uint8_t")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_SetMaskAlpha_0_uint8_t_1_uint8_t(nint instance , byte maskVal, byte alphaVal);
  			


	  /// <summary>
	  /// The four channel bytes are passed in the order maskVal, blue, green, red. This order must
	  /// match the native signature exactly.
	  /// </summary>
	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_SetMaskBlueGreenRed_0_uint8_t_1_uint8_t_2_uint8_t_3_uint8_t")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_SetMaskBlueGreenRed_0_uint8_t_1_uint8_t_2_uint8_t_3_uint8_t(nint instance , byte maskVal, byte blueVal, byte greenVal, byte redVal);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_SetMaskBlueGreenRed_0_uint8_t_1_MivaNix_Color32")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_SetMaskBlueGreenRed_0_uint8_t_1_MivaNix_Color32(nint instance , byte maskVal, MivaNix.Color32 blueGreenRedVal);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_ResumeAndRaiseChangedEvent_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_ResumeAndRaiseChangedEvent_(nint instance );
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_SuspendChangedEvent_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_SuspendChangedEvent_(nint instance );
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_GetTypeMeta_const_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_GetTypeMeta_const_(nint instance , out Cognex.Rbbt.Interop.InstanceData _OutResult_);
  			


	  [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_ToString_")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_ToString_(nint instance , out nint _OutResult_);
  			


						
  			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Member_Get_SfImage")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Member_Get_SfImage(out long _OutResult_);
  		
						
  			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Member_Get_SfOffsetX")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Member_Get_SfOffsetX(out long _OutResult_);
  		
						
  			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Member_Get_SfOffsetY")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Member_Get_SfOffsetY(out long _OutResult_);
  		
						
  			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_Member_Get_SfGetMaskColor")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_Member_Get_SfGetMaskColor(out long _OutResult_);
  		


						
    /// <summary>
    /// The native side keeps the callback and calls it later. The delegate passed in has to outlive
    /// the call, which is why each handler class stores it in a field.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_ChangedEvent_Subscribe")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_ChangedEvent_Subscribe(nint instance , long subscriberId, MivaNix.MaskGraphic.InteropSupport.MaskGraphicChangedEventCallback callback, nint releaseGCHandle);
  		


						
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_ChangedEvent_Unsubscribe")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_ChangedEvent_Unsubscribe(nint instance , long subscriberId);
  		


						
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_DraggingEvent_Subscribe")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_DraggingEvent_Subscribe(nint instance , long subscriberId, MivaNix.MaskGraphic.InteropSupport.MaskGraphicDraggingEventCallback callback, nint releaseGCHandle);
  		


						
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_DraggingEvent_Unsubscribe")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_DraggingEvent_Unsubscribe(nint instance , long subscriberId);
  		


						
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_DraggingStoppedEvent_Subscribe")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_DraggingStoppedEvent_Subscribe(nint instance , long subscriberId, MivaNix.MaskGraphic.InteropSupport.MaskGraphicDraggingStoppedEventCallback callback, nint releaseGCHandle);
  		


						
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_MaskGraphic_DraggingStoppedEvent_Unsubscribe")]
  			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MaskGraphic_DraggingStoppedEvent_Unsubscribe(nint instance , long subscriberId);
  		
  }
}
}
