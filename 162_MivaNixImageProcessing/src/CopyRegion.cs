using System;
using Rbbt = Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing {
	/// <summary>
	/// This step evaluates a user-defined region from an input
	/// image and writes the region to a region in the destination
	/// image.
	/// 
	/// When the <see cref="CopyRegion"/> step completes processing
	/// a region, it also optionally copies the region depth data
	/// (if present in the input image) to the destination image, and
	/// suppresses next-step processing for the rest of the image.
	/// 
	/// You specify how the region is handled in the destination image
	/// as either a rectangular region or the Boolean region of a PatMax
	/// IDProbe result context.  You can also optionally specify that a
	/// rectangle bounding the evaluated region is filled
	/// with a value, and/or the evaluated region itself is filled with a
	/// value. For filling the
	/// bounding rectangle and filling the evaluated region. The value
	/// specified for filling an evaluated region can also optionally
	/// fill the destination depth data, but this capability is available
	/// only when the designated input region is a Boolean (and not rectangular).
	/// 
	/// You can also specify that <see cref="CopyRegion"/> uses the merged space tree
	/// from the IDProbe result context when processing a Boolean
	/// region in the destination image.
	/// 
	/// The processing speed of <see cref="CopyRegion"/> depends on the
	/// region mode and attributes you select, how you process the
	/// image, and the settings of the parameters requiring more
	/// sophisticated processing (such as rotation and using the merged
	/// space tree if available for Boolean regions).
	/// 
	/// To get the best performance in your application, you can call
	/// the <see cref="ComputeDestinationRegion(MivaNix.IImage,MivaNix.IRegion)"/> method.
	/// There is enough information provided by this method to allow
	/// you to pre-allocate an image for the output of the step.
	/// 
	/// There are two overloaded
	/// <see cref="Execute(MivaNix.IImage,MivaNix.IRegion)"/> methods, which return
	/// a <see cref="CopyRegionResult"/> object.
	/// </summary>
	public sealed class CopyRegion : MivaNix.ChangedEventShareableBase, Cognex.Rbbt.IObject {
		/// <summary>
		/// A null handle marks this instance as disposed. Every member except the constructors and
		/// the equality operators checks this field first and throws
		/// ObjectDisposedException("Handle").
		/// </summary>
		Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// If true fills the user-defined region with the replacement value.
		/// </summary>
		public const long SfFillRegion = 1;

		/// <summary>
		/// The value to fill the user-defined region with.
		/// </summary>
		public const long SfFillRegionValue = 2;

		/// <summary>
		/// If true fills the bounding box of the region with the replacement value.
		/// </summary>
		public const long SfFillBoundingBox = 4;

		/// <summary>
		/// If <see cref="FillBoundingBox"/> is true this value is used to fill the bounding box.
		/// </summary>
		public const long SfFillBoundingBoxValue = 8;

		/// <summary>
		/// Indicates what type of region is to be copied from the input image.
		/// </summary>
		public const long SfRegionMode = 16;

		/// <summary>
		/// If TRUE aligns the center of the rotation of an input image.
		/// </summary>
		public const long SfImageAlignmentEnabled = 32;

		/// <summary>
		/// The horizontal alignment displacement from the center of the region
		/// in the input image to the center of rotation of the input image.
		/// </summary>
		public const long SfInputImageAlignmentX = 64;

		/// <summary>
		/// The vertical alignment displacement from the center of the region
		/// in the input image to the center of rotation of the input image.
		/// </summary>
		public const long SfInputImageAlignmentY = 128;

		/// <summary>
		/// The horizontal alignment displacement from the center of the region
		/// in the destination image to the center of rotation of the destination
		/// image..
		/// </summary>
		public const long SfDestinationImageAlignmentX = 256;

		/// <summary>
		/// The vertical alignment displacement from the center of the region
		/// in the destination image to the center of rotation of the destination
		/// image..
		/// </summary>
		public const long SfDestinationImageAlignmentY = 512;

		/// <summary>
		/// The speed at which you want to evaluate the input image.
		/// </summary>
		public const long SfSpaceTreeMode = 1024;

		/// <summary>
		/// If the space tree mode is set to <see cref="CopyRegionSpaceTreeModeConstants.UseIDProbeSpaceTree"/>
		/// this string identifies the process in the interactive database.
		/// </summary>
		public const long SfMergedSpaceTreeName = 2048;

		/// <summary>
		/// Used to fill region plane 0 with the value in <see cref="SfFillRegionValue"/>.
		/// </summary>
		public const long SfFillRegionPlane0Value = 4096;

		/// <summary>
		/// Used to fill region plane 1 with the value in <see cref="SfFillRegionValue"/>.
		/// </summary>
		public const long SfFillRegionPlane1Value = 8192;

		/// <summary>
		/// Used to fill region plane 2 with the value in <see cref="SfFillRegionValue"/>.
		/// </summary>
		public const long SfFillRegionPlane2Value = 16384;

		/// <summary>
		/// Used to fill bounding box plane 0 with the value in <see cref="SfFillBoundingBoxValue"/>.
		/// </summary>
		public const long SfFillBoundingBoxPlane0Value = 32768;

		/// <summary>
		/// Used to fill bounding box plane 1 with the value in <see cref="SfFillBoundingBoxValue"/>.
		/// </summary>
		public const long SfFillBoundingBoxPlane1Value = 65536;

		/// <summary>
		/// Used to fill bounding box plane 2 with the value in <see cref="SfFillBoundingBoxValue"/>.
		/// </summary>
		public const long SfFillBoundingBoxPlane2Value = 131072;

		/// <summary>
		/// The default type for the user-defined region's destination image.
		/// </summary>
		public const long SfDefaultOutputImageType = 262144;

		/// <summary>
		/// Gets the underlying interop handle.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle {
			get { return _interopHandle; }
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CopyRegion () {
			// ThrowIfError runs before the handle is wrapped, so a failed native construction
			// throws and leaves no wrapper holding a bad result.
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_Construct_(out var _OutResult_).ThrowIfError();
			// This is the only place the public constructor sets the handle. The null checks in
			// every member treat a null handle as disposed.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}

		/// <summary>
		/// This wraps an existing native object without creating a new one. The caller supplies the
		/// handle, and a null handle makes every member throw ObjectDisposedException.
		/// </summary>
		internal CopyRegion (Cognex.Rbbt.Interop.InteropHandle handle) {
			_interopHandle = handle;
		}

		/// <summary>
		/// Raised whenever a property of this class changes, 
		/// including all dependent properties..
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed {
			add {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// Changed subscribes through the shared event manager using event index 0. The
				// index pairs subscribe with unsubscribe for this event and must be the same in
				// both accessors.
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// This uses the same index 0 as add. Removing a handler that was never added is
				// passed to the event manager as is.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}

		/// <summary>
		/// The default type for the user-defined region's destination image.
		/// </summary>
		public CopyRegionOutputImageTypeConstants DefaultOutputImageType {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_DefaultOutputImageType(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_DefaultOutputImageType(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The horizontal alignment displacement from the center of the region
		/// in the destination image to the center of rotation of the destination
		/// image..
		/// </summary>
		public double DestinationImageAlignmentX {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_DestinationImageAlignmentX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_DestinationImageAlignmentX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The vertical alignment displacement from the center of the region
		/// in the destination image to the center of rotation of the destination
		/// image..
		/// </summary>
		public double DestinationImageAlignmentY {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_DestinationImageAlignmentY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_DestinationImageAlignmentY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// If true fills the bounding box of the region with the
		/// replacement value. Default: False.
		/// </summary>
		public bool FillBoundingBox {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBox(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBox(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Used to fill region plane 0 with the value in <see cref="FillBoundingBoxValue"/>.
		/// </summary>
		public int FillBoundingBoxPlane0Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxPlane0Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxPlane0Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Used to fill region plane 1 with the value in <see cref="FillBoundingBoxValue"/>.
		/// </summary>
		public int FillBoundingBoxPlane1Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxPlane1Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxPlane1Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Used to fill region plane 2 with the value in <see cref="FillBoundingBoxValue"/>.
		/// </summary>
		public int FillBoundingBoxPlane2Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxPlane2Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxPlane2Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// If the bounding box is to be filled by <see cref="FillBoundingBox"/>
		/// then this value will be used to fill the destination bounding
		/// box. Default: 0.
		/// </summary>
		public int FillBoundingBoxValue {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// If true fills the user-defined region with the replacement value.
		/// </summary>
		public bool FillRegion {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillRegion(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillRegion(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Used to fill region plane 0 with the value in <see cref="FillRegionValue"/>.
		/// </summary>
		public int FillRegionPlane0Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillRegionPlane0Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillRegionPlane0Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Used to fill region plane 1 with the value in <see cref="FillRegionValue"/>.
		/// </summary>
		public int FillRegionPlane1Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillRegionPlane1Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillRegionPlane1Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Used to fill region plane 2 with the value in <see cref="FillRegionValue"/>.
		/// </summary>
		public int FillRegionPlane2Value {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillRegionPlane2Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillRegionPlane2Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The value to fill the user-defined region with.
		/// </summary>
		public int FillRegionValue {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_FillRegionValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_FillRegionValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// If TRUE aligns the center of the rotation of an input image.
		/// </summary>
		public bool ImageAlignmentEnabled {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_ImageAlignmentEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_ImageAlignmentEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The horizontal alignment displacement from the center of the region
		/// in the input image to the center of rotation of the input image.
		/// </summary>
		public double InputImageAlignmentX {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_InputImageAlignmentX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_InputImageAlignmentX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The vertical alignment displacement from the center of the region
		/// in the input image to the center of rotation of the input image.
		/// </summary>
		public double InputImageAlignmentY {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_InputImageAlignmentY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_InputImageAlignmentY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// If the space tree mode is set to <see cref="CopyRegionSpaceTreeModeConstants.UseIDProbeSpaceTree"/>
		/// this string identifies the process in the interactive database.
		/// Default: "BoolRegion".
		/// </summary>
		public string MergedSpaceTreeName {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_MergedSpaceTreeName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				// The native side returns a pointer, and GetString turns it into a managed string.
				// The setter sends the value as UTF-8, as declared on its P/Invoke signature.
				return Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The string is marshalled as UTF-8 (LPUTF8Str). How a null or empty name is
				// treated is decided on the native side.
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_MergedSpaceTreeName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Indicates what type of region is to be copied from the input image.
		/// Default: <see cref="RegionModeConstants.Rectangle"/>.
		/// </summary>
		public RegionModeConstants RegionMode {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_RegionMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_RegionMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The speed at which you want to evaluate the input image.
		/// Default: <see cref="CopyRegionSpaceTreeModeConstants.Optimal"/>.
		/// </summary>
		public CopyRegionSpaceTreeModeConstants SpaceTreeMode {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_SpaceTreeMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Set_SpaceTreeMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Gets the current value of the changed event suspension counter.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// This is read-only here. Only SuspendChangedEvent and ResumeAndRaiseChangedEvent
				// change the counter.
				InteropSupport.MivaNix_ImageProcessing_CopyRegion_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Returns a <see cref="CopyRegionResult"/> object based on
		/// the inputImage and region.
		/// </summary>
		/// <param name="inputImage">The input image.</param>
		/// <param name="region">The user-defined region describing the
		/// type of image to copy.</param>
		/// <returns>A <see cref="CopyRegionResult"/> object.</returns>
		public MivaNix.ImageProcessing.CopyRegionResult ComputeDestinationRegion (MivaNix.IImage inputImage, MivaNix.IRegion region) {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// This computes the destination region without copying pixels. Its result can be used
			// to pre-allocate an image before calling Execute.
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_ComputeDestinationRegion_0_const_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), out var _OutResult_).ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.CopyRegionResult>(_OutResult_);
		}

		/// <summary>
		/// Returns a <see cref="CopyRegionResult"/> object based on
		/// the inputImage, the region and destinationImage.
		/// </summary>
		/// <param name="inputImage">The input image.</param>
		/// <param name="region">The user-defined region describing the
		/// type of image to copy.</param>
		/// <param name="destinationImage">Provide information on the type of image desired.</param>
		/// <returns>A <see cref="CopyRegionResult"/> object.</returns>
		public MivaNix.ImageProcessing.CopyRegionResult ComputeDestinationRegion (MivaNix.IImage inputImage, MivaNix.IRegion region, MivaNix.IImage destinationImage) {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// This overload also takes a destination image so the result can reflect the image
			// type wanted. It uses a native entry point separate from the two-argument form.
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_ComputeDestinationRegion_0_const_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr__2_const_MivaNix_IImage_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), Cognex.Rbbt.Interop.Conversion.ToHandle(destinationImage), out var _OutResult_).ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.CopyRegionResult>(_OutResult_);
		}

		/// <summary>
		/// Copies a specified region from an input image to a destination
		/// (output) image.
		/// </summary>
		/// <param name="inputImage">The input image.</param>
		/// <param name="region">A region defining what to copy.</param>
		/// <returns>Returns a <see cref="CopyRegionResult"/> object containing
		/// the <see cref="ImageResult"/> image which contains the copied region.</returns>
		public MivaNix.ImageProcessing.CopyRegionResult Execute (MivaNix.IImage inputImage, MivaNix.IRegion region) {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_Execute_0_const_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), out var _OutResult_).ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.CopyRegionResult>(_OutResult_);
		}

		/// <summary>
		/// Copies a specified region from an input image to the user-defined region of a destination
		/// (output) image.
		/// </summary>
		/// <param name="inputImage">The input image.</param>
		/// <param name="region">The user-defined region defining what to copy.</param>
		/// <param name="destinationImage">A non-<see langword="null"/> image that was provided which holds
		/// the results.</param>
		/// <returns>Returns a <see cref="CopyRegionResult"/> object containing
		/// the region information of the <see cref="ImageResult"/> image which contains the copied region.</returns>
		public MivaNix.ImageProcessing.CopyRegionResult Execute (MivaNix.IImage inputImage, MivaNix.IRegion region, MivaNix.IImage destinationImage) {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// This overload writes into the caller's destination image. Its native entry point
			// takes the destination as a shared pointer rather than a const reference, unlike the
			// matching ComputeDestinationRegion overload.
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_Execute_0_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr__2_std_shared_ptr_MivaNix_IImage_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), Cognex.Rbbt.Interop.Conversion.ToHandle(destinationImage), out var _OutResult_).ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.CopyRegionResult>(_OutResult_);
		}

		/// <summary>
		/// Decrements the changed event suspension counter.
		/// If the counter reaches zero and the changed event is not pending,
		/// raises the changed event with the last supplied arguments.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent () {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Calls must be paired with SuspendChangedEvent. Each resume decrements the counter,
			// and the event is raised only once the counter returns to zero.
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Increments the changed event suspension counter.
		/// </summary>
		public override void SuspendChangedEvent () {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			// Each call increments the counter. Changed events stay held back until a matching
			// number of ResumeAndRaiseChangedEvent calls have been made.
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Gets meta information about dynamic type of the object.
		/// </summary>
		/// <returns>TypeMeta object containing relevant information.</returns>
		public override MivaNix.Meta.TypeMeta GetTypeMeta () {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the current object.</returns>
		public override string ToString () {
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_CopyRegion_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
			return Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// Determines the hash code for the current object.
		/// </summary>
		/// <returns>The hash code for the object.</returns>
		public override int GetHashCode () {
			// Unlike the other members, this checks Handle rather than _interopHandle. The
			// property returns the same field, so a disposed instance still throws the same
			// exception.
			if (Handle == null) throw new ObjectDisposedException("Handle");

			// The hash comes from the native address alone. Two wrappers over the same native
			// object therefore share a hash and compare equal, while two native objects with
			// identical settings do not. The address must not change while the object is a key in
			// a hash-based collection.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Tests whether the Interop handle of this object matches the handle
		/// of the other object.
		/// </summary>
		/// <param name="obj">The object to compare to this object.</param>
		/// <returns>true if the handles indicate that the interop objects are the same.
		/// Otherwise return false.</returns>
		/// <exception cref="ObjectDisposedException">Thrown if this instance has
		/// been disposed.</exception>
		public override bool Equals (object obj) {
			// A null argument returns false before any handle is read. A null obj therefore never
			// throws, even on a disposed instance.
			if (!(obj is CopyRegion other))
				return false;

			// Equality compares native addresses, so only another CopyRegion around the same
			// native object compares equal. Because GetHashCode is called on this instance, a
			// disposed instance throws ObjectDisposedException here instead of returning false.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Determines whether two interop classes are equal.
		/// </summary>
		/// <param name="a">The first instance to compare.</param>
		/// <param name="b">The second instance to compare.</param>
		/// <returns>true if equal; false if not equal.</returns>
		public static bool operator == (CopyRegion a, CopyRegion b) {
			// Two null references are equal and a null compared with a non-null is unequal,
			// without calling Equals. This keeps the operator from dereferencing a null left
			// operand.
			if (ReferenceEquals(a, null))
				return ReferenceEquals(b, null);

			// This defers to the address-based Equals. It throws if a is disposed, and it calls
			// GetHashCode on b, so a disposed b throws as well.
			return a.Equals(b);
		}

		/// <summary>
		/// Determines whether two interop classes are not equal.
		/// </summary>
		/// <param name="a">The first instance to compare.</param>
		/// <param name="b">The second instance to compare.</param>
		/// <returns>false if equal; true if not equal.</returns>
		public static bool operator != (CopyRegion a, CopyRegion b) {
			// This is defined as the negation of ==, so it inherits the null rules and the
			// disposed-instance exceptions of that operator.
			return !(a == b);
		}

		/// <summary>
		/// Every import returns InstanceData, which the callers check with ThrowIfError. A native
		/// failure therefore becomes a managed exception instead of a silently ignored result.
		/// </summary>
		class InteropSupport {
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_DefaultOutputImageType(nint instance, out CopyRegionOutputImageTypeConstants _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_DestinationImageAlignmentX(nint instance, out double _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_DestinationImageAlignmentY(nint instance, out double _OutResult_);

			/// <summary>
			/// The bool is marshalled as a single byte (I1) to match the native one-byte boolean.
			/// The default four-byte marshalling would misread the value.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBox(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxPlane0Value(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxPlane1Value(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxPlane2Value(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillBoundingBoxValue(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillRegion(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillRegionPlane0Value(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillRegionPlane1Value(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillRegionPlane2Value(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_FillRegionValue(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_ImageAlignmentEnabled(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_InputImageAlignmentX(nint instance, out double _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_InputImageAlignmentY(nint instance, out double _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_MergedSpaceTreeName(nint instance, out nint _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_RegionMode(nint instance, out RegionModeConstants _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_SpaceTreeMode(nint instance, out CopyRegionSpaceTreeModeConstants _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Get_ChangedEventSuspended(nint instance, out int _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_DefaultOutputImageType(nint instance, CopyRegionOutputImageTypeConstants newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_DestinationImageAlignmentX(nint instance, double newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_DestinationImageAlignmentY(nint instance, double newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBox(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxPlane0Value(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxPlane1Value(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxPlane2Value(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillBoundingBoxValue(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillRegion(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillRegionPlane0Value(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillRegionPlane1Value(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillRegionPlane2Value(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_FillRegionValue(nint instance, int newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_ImageAlignmentEnabled(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_InputImageAlignmentX(nint instance, double newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_InputImageAlignmentY(nint instance, double newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_MergedSpaceTreeName(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_RegionMode(nint instance, RegionModeConstants newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Set_SpaceTreeMode(nint instance, CopyRegionSpaceTreeModeConstants newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_ComputeDestinationRegion_0_const_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr_(nint instance, nint inputImage, nint region, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_ComputeDestinationRegion_0_const_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr__2_const_MivaNix_IImage_ref_(nint instance, nint inputImage, nint region, nint destinationImage, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Execute_0_const_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr_(nint instance, nint inputImage, nint region, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Execute_0_MivaNix_IImage_ptr__1_const_MivaNix_IRegion_ptr__2_std_shared_ptr_MivaNix_IImage_(nint instance, nint inputImage, nint region, nint destinationImage, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_ResumeAndRaiseChangedEvent_(nint instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_SuspendChangedEvent_(nint instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_GetTypeMeta_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_ToString_(nint instance, out nint _OutResult_);

			/// <summary>
			/// These entry points return the flag values from the native library. The const fields
			/// above hard-code the same values, so the two must stay in agreement.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillRegion(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillRegionValue(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillBoundingBox(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillBoundingBoxValue(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfRegionMode(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfImageAlignmentEnabled(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfInputImageAlignmentX(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfInputImageAlignmentY(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfDestinationImageAlignmentX(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfDestinationImageAlignmentY(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfSpaceTreeMode(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfMergedSpaceTreeName(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillRegionPlane0Value(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillRegionPlane1Value(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillRegionPlane2Value(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillBoundingBoxPlane0Value(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillBoundingBoxPlane1Value(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfFillBoundingBoxPlane2Value(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_Member_Get_SfDefaultOutputImageType(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_ChangedEvent_Subscribe(nint instance, long subscriberId, CopyRegionChangedEventCallback callback,
			                                                                                                                         nint releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_CopyRegion_ChangedEvent_Unsubscribe(nint instance, long subscriberId);

			/// <summary>
			/// arg0 is marked Out for marshalling and is converted to ChangedEventArgs in the
			/// handler's callback.
			/// </summary>
			public delegate void CopyRegionChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
				CopyRegionChangedEventCallback callback;

				public ChangedEvent () {
					// The callback is kept in a field of this handler, not created per call. The
					// delegate passed to native code must stay reachable for as long as the
					// subscription lives, or the garbage collector could reclaim it while native
					// code can still call it.
					callback = ((sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0)));
				}

				protected override void Subscribe (nint eventSource, long subscriberId, nint releaseGCHandleFP) {
					// The same callback instance is passed on every subscription. subscriberId
					// distinguishes the subscriptions on the native side, and releaseGCHandleFP is
					// handed through unchanged so that native code can release the managed handle
					// when it drops the subscriber.
					MivaNix_ImageProcessing_CopyRegion_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe (nint eventOwner, long subscriberId) {
					// Unsubscribing is keyed by the owner and subscriberId alone. The callback is
					// not passed, so the id must match the one used when subscribing.
					MivaNix_ImageProcessing_CopyRegion_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}

			}
		}
	}
}
