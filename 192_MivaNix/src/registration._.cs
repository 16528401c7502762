using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
	/// <summary>
	/// 本类用于注册本程序集中所有类型和可调用.
	/// </summary>
	[InitOnLoad]
	public static class Registration_
	{
		private static bool registrationComplete_;
		private static object registrationLock_;

		/// <summary>
		/// CharSet.Unicode binds to the wide-character Win32 entry points, so paths with non-ASCII
		/// characters pass through unchanged.
		/// </summary>
		[DllImport("kernel32.dll",CharSet = CharSet.Unicode)]
		private static extern bool SetDllDirectory(
			string directory
		);
		/// <summary>
		/// With SetLastError = true, the error code is kept for Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll",CharSet = CharSet.Unicode,SetLastError = true)]
		private static extern IntPtr LoadLibrary(
			string filename
		);
		[DllImport("kernel32.dll")]
		private static extern uint GetLastError();
		[DllImport("kernel32.dll")]
		private static extern int FormatMessage(
			FormatMessageFlags dwFlags,
			IntPtr lpSource,
			int dwMessageId,
			uint dwLanguageId,
			out StringBuilder msgOut,
			int nSize,
			IntPtr Arguments
		);
		[DllImport("kernel32.dll")]
		private static extern int FormatMessage(
			FormatMessageFlags dwFlags,
			IntPtr lpSource,
			int dwMessageId,
			uint dwLanguageId,
			StringBuilder msgOut,
			int nSize,
			IntPtr Arguments
		);
		/// <summary>
		/// These values match the Win32 FORMAT_MESSAGE_* flags, and they are combined bitwise.
		/// </summary>
		private enum FormatMessageFlags : uint
		{
			ALLOCATE_BUFFER = 0x00000100,
			IGNORE_INSERTS = 0x00000200,
			FROM_SYSTEM = 0x00001000,
			ARGUMENT_ARRAY = 0x00002000,
			FROM_HMODULE = 0x00000800,
			FROM_STRING = 0x00000400
		}

		/// <summary>
		/// The runtime probes "libdl" with platform prefixes and suffixes to find the loader
		/// library.
		/// </summary>
		[DllImport("libdl")]
		private static extern IntPtr dlopen(
			string filename,
			int flags
		);
		[DllImport("libdl")]
		private static extern string dlerror();
		[DllImport("libdl", EntryPoint = "dlerror")]
		private static extern IntPtr dlerrorPtr();
		/// <summary>
		/// This is the value of RTLD_NOW in the dlfcn.h header, which dlopen takes as its mode.
		/// </summary>
		private const int RTLD_NOW = 2;

		private static bool Loaded
		{
			get
			{
				return true;
			}
		}
		private static void LoadLibrariesWindows()
		{
			// The DLL directory must be set before either LoadLibrary call, because both pass a
			// bare file name. It points the Windows loader at the folder holding this assembly, so
			// the native engine libraries are found next to the managed one, whatever the current
			// directory or PATH holds.
			if(!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
			{
				// SetDllDirectory returns false when the directory cannot be set. No library load
				// is attempted after that.
				throw new Exception("Failed to set Dll Load Directory");
			}
			// Rttr is loaded before ffi, and a failure stops before ffi is tried. The returned
			// module handle is not kept or freed, so the library stays loaded for the life of the
			// process.
			if(LoadLibrary("MivaNix.Core.Rttr.dll") == IntPtr.Zero)
			{
				// This is read right after the failing call. SetLastError = true makes the
				// marshaller save the Win32 error, and any later P/Invoke on this thread could
				// overwrite it.
				string errorMessage = GetLastErrorString();
				throw new Exception("Failed to load \"MivaNix.Core.Rttr.dll\". " + errorMessage);
			}
			// This runs only after Rttr loaded.
			if(LoadLibrary("MivaNix.Core.ffi.dll") == IntPtr.Zero)
			{
				string errorMessage = GetLastErrorString();
				throw new Exception("Failed to load \"MivaNix.Core.ffi.dll\". " + errorMessage);
			}
		}
		private static string GetLastErrorString()
		{
			// This reads the error saved by the marshaller for the last SetLastError = true call.
			// Here that is the LoadLibrary that just failed.
			int errorCode = Marshal.GetLastWin32Error();
			// Zero means no error was recorded. The thrown message then ends with ". " and no
			// detail.
			if(errorCode == 0)
				return string.Empty;
			// The capacity, 256, is also passed as nSize below.
			StringBuilder outputString = new StringBuilder(256);
			FormatMessage(
				FormatMessageFlags.FROM_SYSTEM|
				FormatMessageFlags.IGNORE_INSERTS,
				IntPtr.Zero, errorCode, 0, outputString, outputString.Capacity, IntPtr.Zero
			);
			// System messages end with a line break. Trim keeps it from landing inside the
			// exception text.
			return outputString.ToString().Trim();
		}
		private static void LoadLibrariesLinux()
		{
			// RTLD_NOW resolves every undefined symbol while loading, so a missing dependency or
			// symbol fails here with a message, not later at the first native call. A bare file
			// name is searched on the usual loader paths, not in the folder of this assembly.
			if(dlopen("libCognex.Vision.Core.Rttr.so", RTLD_NOW) == IntPtr.Zero)
			{
				// dlerror reports the most recent dl failure on this thread, so it has to be read
				// before any other dl call.
				string errorMessage = Marshal.PtrToStringAnsi(dlerrorPtr());
				// The native loader's own text follows the file name, which helps tell a missing
				// file from a missing dependency.
				throw new Exception("Failed to load \"libCognex.Vision.Core.Rttr.so\". " + errorMessage);
			}
			// This runs only if the Rttr library loaded; the order matches the Windows path.
			if(dlopen("libCognex.Vision.Core.ffi.so", RTLD_NOW) == IntPtr.Zero)
			{
				string errorMessage = Marshal.PtrToStringAnsi(dlerrorPtr());
				throw new Exception("Failed to load \"libCognex.Vision.Core.ffi.so\". " + errorMessage);
			}
		}
		/// <summary>
		/// The runtime runs this static constructor once per AppDomain, before any member of the
		/// class is used. It loads the native libraries first and only then registers types, so
		/// every factory below can wrap native handles. If anything here throws, the runtime wraps
		/// it in a TypeInitializationException, and the class cannot be used for the rest of the
		/// process.
		/// </summary>
		static Registration_()
		{
			// Static fields are set here, because the static constructor is the first code to run
			// for the class.
			registrationComplete_ = false;
			registrationLock_ = new object();
			// The flag is always false at this point, since it was just assigned.
			if (!registrationComplete_)
			{
				// This lock serialises entry into the registration block.
				lock (registrationLock_)
				{
					// The flag is checked again inside the lock, so the block runs at most once
					// even if two threads pass the first check.
					if (!registrationComplete_)
					{
						// Every platform other than Windows takes the dlopen path below.
						if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
						{
							LoadLibrariesWindows();
						}
						else
						{
							// Linux file names use the lib prefix and the .so suffix, unlike the
							// Windows .dll names.
							LoadLibrariesLinux();
						}
						// register class MivaNix.ShareableBase with name Cognex::Vision::ShareableBase
						TypeSystem.RegisterType("Cognex::Vision::ShareableBase", typeof(MivaNix.ShareableBase));
						// register interface MivaNix.IChangedEvent with name Cognex::Vision::IChangedEvent
						TypeSystem.RegisterType("Cognex::Vision::IChangedEvent", typeof(MivaNix.IChangedEvent));
						// register class MivaNix.ChangedEventShareableBase with name Cognex::Vision::ChangedEventShareableBase
						TypeSystem.RegisterType("Cognex::Vision::ChangedEventShareableBase", typeof(MivaNix.ChangedEventShareableBase));
						// register class MivaNix.Implementation.CollectionOfstring with name Cognex::Vision::Implementation::CollectionOfstring
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfstring", typeof(MivaNix.Implementation.CollectionOfstring));
						// register class MivaNix.StringCollection with name Cognex::Vision::StringCollection
						TypeSystem.RegisterFactory("Cognex::Vision::StringCollection", typeof(MivaNix.StringCollection), handle => new MivaNix.StringCollection(handle));
						// register class MivaNix.Implementation.CollectionOfvariant with name Cognex::Vision::Implementation::CollectionOfvariant
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfvariant", typeof(MivaNix.Implementation.CollectionOfvariant));
						// register class MivaNix.VariantCollection with name Cognex::Vision::VariantCollection
						TypeSystem.RegisterFactory("Cognex::Vision::VariantCollection", typeof(MivaNix.VariantCollection), handle => new MivaNix.VariantCollection(handle));
						// register class MivaNix.EventArgs with name Cognex::Vision::EventArgs
						TypeSystem.RegisterType("Cognex::Vision::EventArgs", typeof(MivaNix.EventArgs));
						// register class MivaNix.ChangedEventArgs with name Cognex::Vision::ChangedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::ChangedEventArgs", typeof(MivaNix.ChangedEventArgs), handle => new MivaNix.ChangedEventArgs(handle));
						// register interface MivaNix.Implementation.ITrackingCollectionTrackedItem with name Cognex::Vision::Implementation::ITrackingCollectionTrackedItem
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ITrackingCollectionTrackedItem", typeof(MivaNix.Implementation.ITrackingCollectionTrackedItem));
						// register class MivaNix.CancelEventArgs with name Cognex::Vision::CancelEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::CancelEventArgs", typeof(MivaNix.CancelEventArgs), handle => new MivaNix.CancelEventArgs(handle));
						// register class MivaNix.CancelChangingStringEventArgs with name Cognex::Vision::CancelChangingStringEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::CancelChangingStringEventArgs", typeof(MivaNix.CancelChangingStringEventArgs), handle => new MivaNix.CancelChangingStringEventArgs(handle));
						// register class MivaNix.VisionException with name Cognex::Vision::VisionException
						TypeSystem.RegisterType("Cognex::Vision::VisionException", typeof(MivaNix.VisionException));
						// register class MivaNix.Implementation.TrackedItemBase with name Cognex::Vision::Implementation::TrackedItemBase
						TypeSystem.RegisterType("Cognex::Vision::Implementation::TrackedItemBase", typeof(MivaNix.Implementation.TrackedItemBase));
						// register interface MivaNix.ITool with name Cognex::Vision::ITool
						TypeSystem.RegisterType("Cognex::Vision::ITool", typeof(MivaNix.ITool));
						// register class MivaNix.Implementation.ToolPin with name Cognex::Vision::Implementation::ToolPin
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::ToolPin", typeof(MivaNix.Implementation.ToolPin), handle => new MivaNix.Implementation.ToolPin(handle));
						// register class MivaNix.Implementation.CollectionOfToolPinPtr with name Cognex::Vision::Implementation::CollectionOfToolPinPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfToolPinPtr", typeof(MivaNix.Implementation.CollectionOfToolPinPtr));
						// register class MivaNix.Implementation.ToolPinCollection with name Cognex::Vision::Implementation::ToolPinCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::ToolPinCollection", typeof(MivaNix.Implementation.ToolPinCollection), handle => new MivaNix.Implementation.ToolPinCollection(handle));
						// register interface MivaNix.Implementation.ILinkManager with name Cognex::Vision::Implementation::ILinkManager
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ILinkManager", typeof(MivaNix.Implementation.ILinkManager));
						// register class MivaNix.Implementation.TrackingCollectionOfToolPinPtr with name Cognex::Vision::Implementation::TrackingCollectionOfToolPinPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::TrackingCollectionOfToolPinPtr", typeof(MivaNix.Implementation.TrackingCollectionOfToolPinPtr));
						// register class MivaNix.Implementation.ToolPinTrackingCollection with name Cognex::Vision::Implementation::ToolPinTrackingCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::ToolPinTrackingCollection", typeof(MivaNix.Implementation.ToolPinTrackingCollection), handle => new MivaNix.Implementation.ToolPinTrackingCollection(handle));
						// register interface MivaNix.IRunStatus with name Cognex::Vision::IRunStatus
						TypeSystem.RegisterType("Cognex::Vision::IRunStatus", typeof(MivaNix.IRunStatus));
						// register class MivaNix.Record with name Cognex::Vision::Record
						TypeSystem.RegisterFactory("Cognex::Vision::Record", typeof(MivaNix.Record), handle => new MivaNix.Record(handle));
						// register interface MivaNix.IRecordConstructor with name Cognex::Vision::IRecordConstructor
						TypeSystem.RegisterType("Cognex::Vision::IRecordConstructor", typeof(MivaNix.IRecordConstructor));
						// register class MivaNix.Implementation.KeyedCollectionOfRecordPtr with name Cognex::Vision::Implementation::KeyedCollectionOfRecordPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::KeyedCollectionOfRecordPtr", typeof(MivaNix.Implementation.KeyedCollectionOfRecordPtr));
						// register class MivaNix.RecordCollection with name Cognex::Vision::RecordCollection
						TypeSystem.RegisterFactory("Cognex::Vision::RecordCollection", typeof(MivaNix.RecordCollection), handle => new MivaNix.RecordCollection(handle));
						// register class MivaNix.Implementation.ToolBase with name Cognex::Vision::Implementation::ToolBase
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ToolBase", typeof(MivaNix.Implementation.ToolBase));
						// register class MivaNix.Implementation.RunStatus with name Cognex::Vision::Implementation::RunStatus
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::RunStatus", typeof(MivaNix.Implementation.RunStatus), handle => new MivaNix.Implementation.RunStatus(handle));
						// register class MivaNix.Implementation.Internal.TestHelpers.TestHelperTool with name Cognex::Vision::Implementation::Internal::TestHelpers::TestHelperTool
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::TestHelpers::TestHelperTool", typeof(MivaNix.Implementation.Internal.TestHelpers.TestHelperTool), handle => new MivaNix.Implementation.Internal.TestHelpers.TestHelperTool(handle));
						// register class MivaNix.Implementation.Internal.MultiPropertyWatcher with name Cognex::Vision::Implementation::Internal::MultiPropertyWatcher
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::MultiPropertyWatcher", typeof(MivaNix.Implementation.Internal.MultiPropertyWatcher), handle => new MivaNix.Implementation.Internal.MultiPropertyWatcher(handle));
						// register class MivaNix.PropertyWatcher with name Cognex::Vision::PropertyWatcher
						TypeSystem.RegisterFactory("Cognex::Vision::PropertyWatcher", typeof(MivaNix.PropertyWatcher), handle => new MivaNix.PropertyWatcher(handle));
						// register interface MivaNix.IDiamondGraphicShape with name Cognex::Vision::IDiamondGraphicShape
						TypeSystem.RegisterType("Cognex::Vision::IDiamondGraphicShape", typeof(MivaNix.IDiamondGraphicShape));
						// register interface MivaNix.IGraphic with name Cognex::Vision::IGraphic
						TypeSystem.RegisterType("Cognex::Vision::IGraphic", typeof(MivaNix.IGraphic));
						// register class MivaNix.Color32 with name Cognex::Vision::Color32
						TypeSystem.RegisterType("Cognex::Vision::Color32", typeof(MivaNix.Color32));
						// register interface MivaNix.IGraphicInteractive with name Cognex::Vision::IGraphicInteractive
						TypeSystem.RegisterType("Cognex::Vision::IGraphicInteractive", typeof(MivaNix.IGraphicInteractive));
						// register class MivaNix.DraggingEventArgs with name Cognex::Vision::DraggingEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::DraggingEventArgs", typeof(MivaNix.DraggingEventArgs), handle => new MivaNix.DraggingEventArgs(handle));
						// register interface MivaNix.IGraphicParentChild with name Cognex::Vision::IGraphicParentChild
						TypeSystem.RegisterType("Cognex::Vision::IGraphicParentChild", typeof(MivaNix.IGraphicParentChild));
						// register class MivaNix.GraphicChildren with name Cognex::Vision::GraphicChildren
						TypeSystem.RegisterFactory("Cognex::Vision::GraphicChildren", typeof(MivaNix.GraphicChildren), handle => new MivaNix.GraphicChildren(handle));
						// register interface MivaNix.ITransform2D with name Cognex::Vision::ITransform2D
						TypeSystem.RegisterType("Cognex::Vision::ITransform2D", typeof(MivaNix.ITransform2D));
						// register class MivaNix.Transform2DLinear with name Cognex::Vision::Transform2DLinear
						TypeSystem.RegisterFactory("Cognex::Vision::Transform2DLinear", typeof(MivaNix.Transform2DLinear), handle => new MivaNix.Transform2DLinear(handle));
						// register class MivaNix.Vect2 with name Cognex::Vision::Vect2
						TypeSystem.RegisterFactory("Cognex::Vision::Vect2", typeof(MivaNix.Vect2), handle => new MivaNix.Vect2(handle));
						// register class MivaNix.Implementation.CollectionOfVect2Ptr with name Cognex::Vision::Implementation::CollectionOfVect2Ptr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfVect2Ptr", typeof(MivaNix.Implementation.CollectionOfVect2Ptr));
						// register class MivaNix.Vect2Collection with name Cognex::Vision::Vect2Collection
						TypeSystem.RegisterFactory("Cognex::Vision::Vect2Collection", typeof(MivaNix.Vect2Collection), handle => new MivaNix.Vect2Collection(handle));
						// register class MivaNix.GraphicInteractiveBase with name Cognex::Vision::GraphicInteractiveBase
						TypeSystem.RegisterType("Cognex::Vision::GraphicInteractiveBase", typeof(MivaNix.GraphicInteractiveBase));
						// register interface MivaNix.IShape with name Cognex::Vision::IShape
						TypeSystem.RegisterType("Cognex::Vision::IShape", typeof(MivaNix.IShape));
						// register interface MivaNix.IRegion with name Cognex::Vision::IRegion
						TypeSystem.RegisterType("Cognex::Vision::IRegion", typeof(MivaNix.IRegion));
						// register class MivaNix.Rectangle with name Cognex::Vision::Rectangle
						TypeSystem.RegisterFactory("Cognex::Vision::Rectangle", typeof(MivaNix.Rectangle), handle => new MivaNix.Rectangle(handle));
						// register interface MivaNix.IImage with name Cognex::Vision::IImage
						TypeSystem.RegisterType("Cognex::Vision::IImage", typeof(MivaNix.IImage));
						// register class MivaNix.CoordinateSpaceTree with name Cognex::Vision::CoordinateSpaceTree
						TypeSystem.RegisterFactory("Cognex::Vision::CoordinateSpaceTree", typeof(MivaNix.CoordinateSpaceTree), handle => new MivaNix.CoordinateSpaceTree(handle));
						// register class MivaNix.NameChangeEventArgs with name Cognex::Vision::NameChangeEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::NameChangeEventArgs", typeof(MivaNix.NameChangeEventArgs), handle => new MivaNix.NameChangeEventArgs(handle));
						// register class MivaNix.SpaceAddEventArgs with name Cognex::Vision::SpaceAddEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::SpaceAddEventArgs", typeof(MivaNix.SpaceAddEventArgs), handle => new MivaNix.SpaceAddEventArgs(handle));
						// register class MivaNix.SubtreeDeleteEventArgs with name Cognex::Vision::SubtreeDeleteEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::SubtreeDeleteEventArgs", typeof(MivaNix.SubtreeDeleteEventArgs), handle => new MivaNix.SubtreeDeleteEventArgs(handle));
						// register class MivaNix.SubtreeMoveEventArgs with name Cognex::Vision::SubtreeMoveEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::SubtreeMoveEventArgs", typeof(MivaNix.SubtreeMoveEventArgs), handle => new MivaNix.SubtreeMoveEventArgs(handle));
						// register class MivaNix.TransformChangeEventArgs with name Cognex::Vision::TransformChangeEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::TransformChangeEventArgs", typeof(MivaNix.TransformChangeEventArgs), handle => new MivaNix.TransformChangeEventArgs(handle));
						// register class MivaNix.TreeAddEventArgs with name Cognex::Vision::TreeAddEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::TreeAddEventArgs", typeof(MivaNix.TreeAddEventArgs), handle => new MivaNix.TreeAddEventArgs(handle));
						// register class MivaNix.RectangleAffine with name Cognex::Vision::RectangleAffine
						TypeSystem.RegisterFactory("Cognex::Vision::RectangleAffine", typeof(MivaNix.RectangleAffine), handle => new MivaNix.RectangleAffine(handle));
						// register interface MivaNix.IGraphicHighlight with name Cognex::Vision::IGraphicHighlight
						TypeSystem.RegisterType("Cognex::Vision::IGraphicHighlight", typeof(MivaNix.IGraphicHighlight));
						// register class MivaNix.Implementation.Internal.GeneralContour with name Cognex::Vision::Implementation::Internal::GeneralContour
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::GeneralContour", typeof(MivaNix.Implementation.Internal.GeneralContour), handle => new MivaNix.Implementation.Internal.GeneralContour(handle));
						// register interface MivaNix.IGraphicMultiPen with name Cognex::Vision::IGraphicMultiPen
						TypeSystem.RegisterType("Cognex::Vision::IGraphicMultiPen", typeof(MivaNix.IGraphicMultiPen));
						// register class MivaNix.Implementation.Internal.GeneralContourSegmentIterator with name Cognex::Vision::Implementation::Internal::GeneralContourSegmentIterator
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::GeneralContourSegmentIterator", typeof(MivaNix.Implementation.Internal.GeneralContourSegmentIterator), handle => new MivaNix.Implementation.Internal.GeneralContourSegmentIterator(handle));
						// register class MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator with name Cognex::Vision::Implementation::Internal::GeneralContourEllipticalArcSegmentIterator
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::GeneralContourEllipticalArcSegmentIterator", typeof(MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator), handle => new MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator(handle));
						// register class MivaNix.EllipticalArc with name Cognex::Vision::EllipticalArc
						TypeSystem.RegisterFactory("Cognex::Vision::EllipticalArc", typeof(MivaNix.EllipticalArc), handle => new MivaNix.EllipticalArc(handle));
						// register class MivaNix.Ellipse with name Cognex::Vision::Ellipse
						TypeSystem.RegisterFactory("Cognex::Vision::Ellipse", typeof(MivaNix.Ellipse), handle => new MivaNix.Ellipse(handle));
						// register class MivaNix.Implementation.Internal.GeneralContourLineSegmentIterator with name Cognex::Vision::Implementation::Internal::GeneralContourLineSegmentIterator
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::GeneralContourLineSegmentIterator", typeof(MivaNix.Implementation.Internal.GeneralContourLineSegmentIterator), handle => new MivaNix.Implementation.Internal.GeneralContourLineSegmentIterator(handle));
						// register class MivaNix.LineSegment with name Cognex::Vision::LineSegment
						TypeSystem.RegisterFactory("Cognex::Vision::LineSegment", typeof(MivaNix.LineSegment), handle => new MivaNix.LineSegment(handle));
						// register class MivaNix.Line with name Cognex::Vision::Line
						TypeSystem.RegisterFactory("Cognex::Vision::Line", typeof(MivaNix.Line), handle => new MivaNix.Line(handle));
						// register class MivaNix.Implementation.Internal.SegmentAddedEventArgs with name Cognex::Vision::Implementation::Internal::SegmentAddedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::SegmentAddedEventArgs", typeof(MivaNix.Implementation.Internal.SegmentAddedEventArgs), handle => new MivaNix.Implementation.Internal.SegmentAddedEventArgs(handle));
						// register class MivaNix.Implementation.Internal.SegmentsChangedEventArgs with name Cognex::Vision::Implementation::Internal::SegmentsChangedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::SegmentsChangedEventArgs", typeof(MivaNix.Implementation.Internal.SegmentsChangedEventArgs), handle => new MivaNix.Implementation.Internal.SegmentsChangedEventArgs(handle));
						// register class MivaNix.Implementation.Internal.SegmentsRemovedEventArgs with name Cognex::Vision::Implementation::Internal::SegmentsRemovedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::SegmentsRemovedEventArgs", typeof(MivaNix.Implementation.Internal.SegmentsRemovedEventArgs), handle => new MivaNix.Implementation.Internal.SegmentsRemovedEventArgs(handle));
						// register class MivaNix.Implementation.Internal.GraphicMultiPen with name Cognex::Vision::Implementation::Internal::GraphicMultiPen
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::GraphicMultiPen", typeof(MivaNix.Implementation.Internal.GraphicMultiPen), handle => new MivaNix.Implementation.Internal.GraphicMultiPen(handle));
						// register interface MivaNix.IImage16PixelMemory with name Cognex::Vision::IImage16PixelMemory
						TypeSystem.RegisterType("Cognex::Vision::IImage16PixelMemory", typeof(MivaNix.IImage16PixelMemory));
						// register class MivaNix.Implementation.Internal.Image16PixelMemory with name Cognex::Vision::Implementation::Internal::Image16PixelMemory
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::Image16PixelMemory", typeof(MivaNix.Implementation.Internal.Image16PixelMemory), handle => new MivaNix.Implementation.Internal.Image16PixelMemory(handle));
						// register interface MivaNix.IImage8PixelMemory with name Cognex::Vision::IImage8PixelMemory
						TypeSystem.RegisterType("Cognex::Vision::IImage8PixelMemory", typeof(MivaNix.IImage8PixelMemory));
						// register class MivaNix.Implementation.Internal.Image8PixelMemory with name Cognex::Vision::Implementation::Internal::Image8PixelMemory
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::Internal::Image8PixelMemory", typeof(MivaNix.Implementation.Internal.Image8PixelMemory), handle => new MivaNix.Implementation.Internal.Image8PixelMemory(handle));
						// register interface MivaNix.Implementation.Internal.IPolarizedShape with name Cognex::Vision::Implementation::Internal::IPolarizedShape
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::IPolarizedShape", typeof(MivaNix.Implementation.Internal.IPolarizedShape));
						// register interface MivaNix.Implementation.Internal.IGraphicVisitor with name Cognex::Vision::Implementation::Internal::IGraphicVisitor
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::IGraphicVisitor", typeof(MivaNix.Implementation.Internal.IGraphicVisitor));
						// register class MivaNix.Circle with name Cognex::Vision::Circle
						TypeSystem.RegisterFactory("Cognex::Vision::Circle", typeof(MivaNix.Circle), handle => new MivaNix.Circle(handle));
						// register class MivaNix.CircularArc with name Cognex::Vision::CircularArc
						TypeSystem.RegisterFactory("Cognex::Vision::CircularArc", typeof(MivaNix.CircularArc), handle => new MivaNix.CircularArc(handle));
						// register class MivaNix.CircularAnnulusSection with name Cognex::Vision::CircularAnnulusSection
						TypeSystem.RegisterFactory("Cognex::Vision::CircularAnnulusSection", typeof(MivaNix.CircularAnnulusSection), handle => new MivaNix.CircularAnnulusSection(handle));
						// register class MivaNix.EllipticalAnnulusSection with name Cognex::Vision::EllipticalAnnulusSection
						TypeSystem.RegisterFactory("Cognex::Vision::EllipticalAnnulusSection", typeof(MivaNix.EllipticalAnnulusSection), handle => new MivaNix.EllipticalAnnulusSection(handle));
						// register class MivaNix.Polygon with name Cognex::Vision::Polygon
						TypeSystem.RegisterFactory("Cognex::Vision::Polygon", typeof(MivaNix.Polygon), handle => new MivaNix.Polygon(handle));
						// register class MivaNix.BulkChangedEventArgs with name Cognex::Vision::BulkChangedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::BulkChangedEventArgs", typeof(MivaNix.BulkChangedEventArgs), handle => new MivaNix.BulkChangedEventArgs(handle));
						// register class MivaNix.VertexAddedEventArgs with name Cognex::Vision::VertexAddedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::VertexAddedEventArgs", typeof(MivaNix.VertexAddedEventArgs), handle => new MivaNix.VertexAddedEventArgs(handle));
						// register class MivaNix.VertexChangedEventArgs with name Cognex::Vision::VertexChangedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::VertexChangedEventArgs", typeof(MivaNix.VertexChangedEventArgs), handle => new MivaNix.VertexChangedEventArgs(handle));
						// register class MivaNix.VertexRemovedEventArgs with name Cognex::Vision::VertexRemovedEventArgs
						TypeSystem.RegisterFactory("Cognex::Vision::VertexRemovedEventArgs", typeof(MivaNix.VertexRemovedEventArgs), handle => new MivaNix.VertexRemovedEventArgs(handle));
						// register class MivaNix.GraphicLabel with name Cognex::Vision::GraphicLabel
						TypeSystem.RegisterFactory("Cognex::Vision::GraphicLabel", typeof(MivaNix.GraphicLabel), handle => new MivaNix.GraphicLabel(handle));
						// register class MivaNix.Font with name Cognex::Vision::Font
						TypeSystem.RegisterFactory("Cognex::Vision::Font", typeof(MivaNix.Font), handle => new MivaNix.Font(handle));
						// register class MivaNix.MaskGraphic with name Cognex::Vision::MaskGraphic
						TypeSystem.RegisterFactory("Cognex::Vision::MaskGraphic", typeof(MivaNix.MaskGraphic), handle => new MivaNix.MaskGraphic(handle));
						// register interface MivaNix.IImage8GreyData with name Cognex::Vision::IImage8GreyData
						TypeSystem.RegisterType("Cognex::Vision::IImage8GreyData", typeof(MivaNix.IImage8GreyData));
						// register class MivaNix.Image8Grey with name Cognex::Vision::Image8Grey
						TypeSystem.RegisterFactory("Cognex::Vision::Image8Grey", typeof(MivaNix.Image8Grey), handle => new MivaNix.Image8Grey(handle));
						// register interface MivaNix.IImage8Root with name Cognex::Vision::IImage8Root
						TypeSystem.RegisterType("Cognex::Vision::IImage8Root", typeof(MivaNix.IImage8Root));
						// register class MivaNix.PointMarker with name Cognex::Vision::PointMarker
						TypeSystem.RegisterFactory("Cognex::Vision::PointMarker", typeof(MivaNix.PointMarker), handle => new MivaNix.PointMarker(handle));
						// register class MivaNix.CompositeShape with name Cognex::Vision::CompositeShape
						TypeSystem.RegisterFactory("Cognex::Vision::CompositeShape", typeof(MivaNix.CompositeShape), handle => new MivaNix.CompositeShape(handle));
						// register class MivaNix.CoordinateAxes with name Cognex::Vision::CoordinateAxes
						TypeSystem.RegisterFactory("Cognex::Vision::CoordinateAxes", typeof(MivaNix.CoordinateAxes), handle => new MivaNix.CoordinateAxes(handle));
						// register class MivaNix.Implementation.Internal.ShapeHelper with name Cognex::Vision::Implementation::Internal::ShapeHelper
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::ShapeHelper", typeof(MivaNix.Implementation.Internal.ShapeHelper));
						// register class MivaNix.Implementation.ReadOnlyCollectionOfstring with name Cognex::Vision::Implementation::ReadOnlyCollectionOfstring
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ReadOnlyCollectionOfstring", typeof(MivaNix.Implementation.ReadOnlyCollectionOfstring));
						// register class MivaNix.Implementation.DictionaryOfstring with name Cognex::Vision::Implementation::DictionaryOfstring
						TypeSystem.RegisterType("Cognex::Vision::Implementation::DictionaryOfstring", typeof(MivaNix.Implementation.DictionaryOfstring));
						// register class MivaNix.Implementation.CollectionOfRecordPtr with name Cognex::Vision::Implementation::CollectionOfRecordPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfRecordPtr", typeof(MivaNix.Implementation.CollectionOfRecordPtr));
						// register class MivaNix.Implementation.ReadOnlyCollectionOfIGraphicParentChildPtr with name Cognex::Vision::Implementation::ReadOnlyCollectionOfIGraphicParentChildPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ReadOnlyCollectionOfIGraphicParentChildPtr", typeof(MivaNix.Implementation.ReadOnlyCollectionOfIGraphicParentChildPtr));
						// register class MivaNix.Implementation.CollectionOfIGraphicParentChildPtr with name Cognex::Vision::Implementation::CollectionOfIGraphicParentChildPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfIGraphicParentChildPtr", typeof(MivaNix.Implementation.CollectionOfIGraphicParentChildPtr));
						// register class MivaNix.Implementation.ChangedEventSuspender with name Cognex::Vision::Implementation::ChangedEventSuspender
						TypeSystem.RegisterFactory("Cognex::Vision::Implementation::ChangedEventSuspender", typeof(MivaNix.Implementation.ChangedEventSuspender), handle => new MivaNix.Implementation.ChangedEventSuspender(handle));
						// register class MivaNix.Implementation.CollectionOfbool with name Cognex::Vision::Implementation::CollectionOfbool
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfbool", typeof(MivaNix.Implementation.CollectionOfbool));
						// register class MivaNix.DataBinding with name Cognex::Vision::DataBinding
						TypeSystem.RegisterFactory("Cognex::Vision::DataBinding", typeof(MivaNix.DataBinding), handle => new MivaNix.DataBinding(handle));
						// register class MivaNix.Implementation.CollectionOfDataBindingPtr with name Cognex::Vision::Implementation::CollectionOfDataBindingPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfDataBindingPtr", typeof(MivaNix.Implementation.CollectionOfDataBindingPtr));
						// register class MivaNix.Implementation.ReadOnlyCollectionOfdouble with name Cognex::Vision::Implementation::ReadOnlyCollectionOfdouble
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ReadOnlyCollectionOfdouble", typeof(MivaNix.Implementation.ReadOnlyCollectionOfdouble));
						// register class MivaNix.Implementation.CollectionOfdouble with name Cognex::Vision::Implementation::CollectionOfdouble
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfdouble", typeof(MivaNix.Implementation.CollectionOfdouble));
						// register class MivaNix.Implementation.CollectionOfIGraphicPtr with name Cognex::Vision::Implementation::CollectionOfIGraphicPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfIGraphicPtr", typeof(MivaNix.Implementation.CollectionOfIGraphicPtr));
						// register class MivaNix.Implementation.CollectionOfIGraphicInteractivePtr with name Cognex::Vision::Implementation::CollectionOfIGraphicInteractivePtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfIGraphicInteractivePtr", typeof(MivaNix.Implementation.CollectionOfIGraphicInteractivePtr));
						// register class MivaNix.Implementation.CollectionOfIImagePtr with name Cognex::Vision::Implementation::CollectionOfIImagePtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfIImagePtr", typeof(MivaNix.Implementation.CollectionOfIImagePtr));
						// register class MivaNix.Implementation.CollectionOfImage8GreyPtr with name Cognex::Vision::Implementation::CollectionOfImage8GreyPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfImage8GreyPtr", typeof(MivaNix.Implementation.CollectionOfImage8GreyPtr));
						// register class MivaNix.Implementation.CollectionOfint32_t with name Cognex::Vision::Implementation::CollectionOfint32_t
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfint32_t", typeof(MivaNix.Implementation.CollectionOfint32_t));
						// register class MivaNix.Implementation.CollectionOfint64_t with name Cognex::Vision::Implementation::CollectionOfint64_t
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfint64_t", typeof(MivaNix.Implementation.CollectionOfint64_t));
						// register class MivaNix.Implementation.CollectionOfIRegionPtr with name Cognex::Vision::Implementation::CollectionOfIRegionPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfIRegionPtr", typeof(MivaNix.Implementation.CollectionOfIRegionPtr));
						// register class MivaNix.Implementation.CollectionOfIToolPtr with name Cognex::Vision::Implementation::CollectionOfIToolPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfIToolPtr", typeof(MivaNix.Implementation.CollectionOfIToolPtr));
						// register class MivaNix.Implementation.TrackingCollectionOfIToolPtr with name Cognex::Vision::Implementation::TrackingCollectionOfIToolPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::TrackingCollectionOfIToolPtr", typeof(MivaNix.Implementation.TrackingCollectionOfIToolPtr));
						// register class MivaNix.PelRect with name Cognex::Vision::PelRect
						TypeSystem.RegisterFactory("Cognex::Vision::PelRect", typeof(MivaNix.PelRect), handle => new MivaNix.PelRect(handle));
						// register class MivaNix.Implementation.CollectionOfPelRectPtr with name Cognex::Vision::Implementation::CollectionOfPelRectPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfPelRectPtr", typeof(MivaNix.Implementation.CollectionOfPelRectPtr));
						// register class MivaNix.Implementation.CollectionOfRectanglePtr with name Cognex::Vision::Implementation::CollectionOfRectanglePtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfRectanglePtr", typeof(MivaNix.Implementation.CollectionOfRectanglePtr));
						// register class MivaNix.Implementation.CollectionOfRectangleAffinePtr with name Cognex::Vision::Implementation::CollectionOfRectangleAffinePtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfRectangleAffinePtr", typeof(MivaNix.Implementation.CollectionOfRectangleAffinePtr));
						// register class MivaNix.Implementation.CollectionOfTransform2DLinearPtr with name Cognex::Vision::Implementation::CollectionOfTransform2DLinearPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfTransform2DLinearPtr", typeof(MivaNix.Implementation.CollectionOfTransform2DLinearPtr));
						// register class MivaNix.Transform2DRigid with name Cognex::Vision::Transform2DRigid
						TypeSystem.RegisterFactory("Cognex::Vision::Transform2DRigid", typeof(MivaNix.Transform2DRigid), handle => new MivaNix.Transform2DRigid(handle));
						// register class MivaNix.Implementation.CollectionOfTransform2DRigidPtr with name Cognex::Vision::Implementation::CollectionOfTransform2DRigidPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfTransform2DRigidPtr", typeof(MivaNix.Implementation.CollectionOfTransform2DRigidPtr));
						// register class MivaNix.Implementation.CollectionOfuint16_t with name Cognex::Vision::Implementation::CollectionOfuint16_t
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfuint16_t", typeof(MivaNix.Implementation.CollectionOfuint16_t));
						// register class MivaNix.Implementation.CollectionOfuint8_t with name Cognex::Vision::Implementation::CollectionOfuint8_t
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfuint8_t", typeof(MivaNix.Implementation.CollectionOfuint8_t));
						// register class MivaNix.Implementation.CollectionOfVect2CollectionPtr with name Cognex::Vision::Implementation::CollectionOfVect2CollectionPtr
						TypeSystem.RegisterType("Cognex::Vision::Implementation::CollectionOfVect2CollectionPtr", typeof(MivaNix.Implementation.CollectionOfVect2CollectionPtr));
						// register interface MivaNix.Meta.IMemberMeta with name Cognex::Vision::Meta::IMemberMeta
						TypeSystem.RegisterType("Cognex::Vision::Meta::IMemberMeta", typeof(MivaNix.Meta.IMemberMeta));
						// register class MivaNix.Meta.TypeMeta with name Cognex::Vision::Meta::TypeMeta
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::TypeMeta", typeof(MivaNix.Meta.TypeMeta), handle => new MivaNix.Meta.TypeMeta(handle));
						// register class MivaNix.Meta.Implementation.ReadOnlyCollectionOfTypeMetaPtr with name Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfTypeMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfTypeMetaPtr", typeof(MivaNix.Meta.Implementation.ReadOnlyCollectionOfTypeMetaPtr));
						// register class MivaNix.Meta.TypeMetaReadOnlyCollection with name Cognex::Vision::Meta::TypeMetaReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::TypeMetaReadOnlyCollection", typeof(MivaNix.Meta.TypeMetaReadOnlyCollection), handle => new MivaNix.Meta.TypeMetaReadOnlyCollection(handle));
						// register interface MivaNix.Meta.IPropertyMeta with name Cognex::Vision::Meta::IPropertyMeta
						TypeSystem.RegisterType("Cognex::Vision::Meta::IPropertyMeta", typeof(MivaNix.Meta.IPropertyMeta));
						// register class MivaNix.Meta.FakePropertyMeta with name Cognex::Vision::Meta::FakePropertyMeta
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::FakePropertyMeta", typeof(MivaNix.Meta.FakePropertyMeta), handle => new MivaNix.Meta.FakePropertyMeta(handle));
						// register class MivaNix.Meta.MethodMeta with name Cognex::Vision::Meta::MethodMeta
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::MethodMeta", typeof(MivaNix.Meta.MethodMeta), handle => new MivaNix.Meta.MethodMeta(handle));
						// register class MivaNix.Meta.ParameterMeta with name Cognex::Vision::Meta::ParameterMeta
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::ParameterMeta", typeof(MivaNix.Meta.ParameterMeta), handle => new MivaNix.Meta.ParameterMeta(handle));
						// register class MivaNix.Meta.Implementation.ReadOnlyCollectionOfParameterMetaPtr with name Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfParameterMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfParameterMetaPtr", typeof(MivaNix.Meta.Implementation.ReadOnlyCollectionOfParameterMetaPtr));
						// register class MivaNix.Meta.ParameterMetaReadOnlyCollection with name Cognex::Vision::Meta::ParameterMetaReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::ParameterMetaReadOnlyCollection", typeof(MivaNix.Meta.ParameterMetaReadOnlyCollection), handle => new MivaNix.Meta.ParameterMetaReadOnlyCollection(handle));
						// register class MivaNix.Meta.Implementation.CollectionOfFakePropertyMetaPtr with name Cognex::Vision::Meta::Implementation::CollectionOfFakePropertyMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::CollectionOfFakePropertyMetaPtr", typeof(MivaNix.Meta.Implementation.CollectionOfFakePropertyMetaPtr));
						// register class MivaNix.Meta.FakePropertyMetaCollection with name Cognex::Vision::Meta::FakePropertyMetaCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::FakePropertyMetaCollection", typeof(MivaNix.Meta.FakePropertyMetaCollection), handle => new MivaNix.Meta.FakePropertyMetaCollection(handle));
						// register class MivaNix.Meta.Implementation.ReadOnlyCollectionOfMethodMetaPtr with name Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfMethodMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfMethodMetaPtr", typeof(MivaNix.Meta.Implementation.ReadOnlyCollectionOfMethodMetaPtr));
						// register class MivaNix.Meta.MethodMetaReadOnlyCollection with name Cognex::Vision::Meta::MethodMetaReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::MethodMetaReadOnlyCollection", typeof(MivaNix.Meta.MethodMetaReadOnlyCollection), handle => new MivaNix.Meta.MethodMetaReadOnlyCollection(handle));
						// register class MivaNix.Meta.PropertyMeta with name Cognex::Vision::Meta::PropertyMeta
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::PropertyMeta", typeof(MivaNix.Meta.PropertyMeta), handle => new MivaNix.Meta.PropertyMeta(handle));
						// register class MivaNix.Meta.Implementation.ReadOnlyCollectionOfPropertyMetaPtr with name Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfPropertyMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfPropertyMetaPtr", typeof(MivaNix.Meta.Implementation.ReadOnlyCollectionOfPropertyMetaPtr));
						// register class MivaNix.Meta.PropertyMetaReadOnlyCollection with name Cognex::Vision::Meta::PropertyMetaReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::PropertyMetaReadOnlyCollection", typeof(MivaNix.Meta.PropertyMetaReadOnlyCollection), handle => new MivaNix.Meta.PropertyMetaReadOnlyCollection(handle));
						// register class MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr with name Cognex::Vision::Meta::Implementation::CollectionOfIMemberMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::CollectionOfIMemberMetaPtr", typeof(MivaNix.Meta.Implementation.CollectionOfIMemberMetaPtr));
						// register class MivaNix.Meta.MemberMetaCollection with name Cognex::Vision::Meta::MemberMetaCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::MemberMetaCollection", typeof(MivaNix.Meta.MemberMetaCollection), handle => new MivaNix.Meta.MemberMetaCollection(handle));
						// register class MivaNix.Meta.Implementation.ReadOnlyCollectionOfIMemberMetaPtr with name Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfIMemberMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::ReadOnlyCollectionOfIMemberMetaPtr", typeof(MivaNix.Meta.Implementation.ReadOnlyCollectionOfIMemberMetaPtr));
						// register class MivaNix.Meta.Implementation.CollectionOfMethodMetaPtr with name Cognex::Vision::Meta::Implementation::CollectionOfMethodMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::CollectionOfMethodMetaPtr", typeof(MivaNix.Meta.Implementation.CollectionOfMethodMetaPtr));
						// register class MivaNix.Meta.Implementation.CollectionOfParameterMetaPtr with name Cognex::Vision::Meta::Implementation::CollectionOfParameterMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::CollectionOfParameterMetaPtr", typeof(MivaNix.Meta.Implementation.CollectionOfParameterMetaPtr));
						// register class MivaNix.Meta.Implementation.CollectionOfPropertyMetaPtr with name Cognex::Vision::Meta::Implementation::CollectionOfPropertyMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::CollectionOfPropertyMetaPtr", typeof(MivaNix.Meta.Implementation.CollectionOfPropertyMetaPtr));
						// register class MivaNix.Meta.Implementation.CollectionOfTypeMetaPtr with name Cognex::Vision::Meta::Implementation::CollectionOfTypeMetaPtr
						TypeSystem.RegisterType("Cognex::Vision::Meta::Implementation::CollectionOfTypeMetaPtr", typeof(MivaNix.Meta.Implementation.CollectionOfTypeMetaPtr));
						// register interface MivaNix.Meta.IHaveFakePropertyMeta with name Cognex::Vision::Meta::IHaveFakePropertyMeta
						TypeSystem.RegisterType("Cognex::Vision::Meta::IHaveFakePropertyMeta", typeof(MivaNix.Meta.IHaveFakePropertyMeta));
						// register class MivaNix.Meta.MethodMetaCollection with name Cognex::Vision::Meta::MethodMetaCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::MethodMetaCollection", typeof(MivaNix.Meta.MethodMetaCollection), handle => new MivaNix.Meta.MethodMetaCollection(handle));
						// register class MivaNix.Meta.ParameterMetaCollection with name Cognex::Vision::Meta::ParameterMetaCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::ParameterMetaCollection", typeof(MivaNix.Meta.ParameterMetaCollection), handle => new MivaNix.Meta.ParameterMetaCollection(handle));
						// register class MivaNix.Meta.PropertyMetaCollection with name Cognex::Vision::Meta::PropertyMetaCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::PropertyMetaCollection", typeof(MivaNix.Meta.PropertyMetaCollection), handle => new MivaNix.Meta.PropertyMetaCollection(handle));
						// register class MivaNix.Meta.TypeMetaCollection with name Cognex::Vision::Meta::TypeMetaCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Meta::TypeMetaCollection", typeof(MivaNix.Meta.TypeMetaCollection), handle => new MivaNix.Meta.TypeMetaCollection(handle));
						// register class MivaNix.GraphicParentChildCollection with name Cognex::Vision::GraphicParentChildCollection
						TypeSystem.RegisterFactory("Cognex::Vision::GraphicParentChildCollection", typeof(MivaNix.GraphicParentChildCollection), handle => new MivaNix.GraphicParentChildCollection(handle));
						// register class MivaNix.BoolCollection with name Cognex::Vision::BoolCollection
						TypeSystem.RegisterFactory("Cognex::Vision::BoolCollection", typeof(MivaNix.BoolCollection), handle => new MivaNix.BoolCollection(handle));
						// register class MivaNix.CancelToken with name Cognex::Vision::CancelToken
						TypeSystem.RegisterFactory("Cognex::Vision::CancelToken", typeof(MivaNix.CancelToken), handle => new MivaNix.CancelToken(handle));
						// register class MivaNix.CoordinateSpaceAngle with name Cognex::Vision::CoordinateSpaceAngle
						TypeSystem.RegisterFactory("Cognex::Vision::CoordinateSpaceAngle", typeof(MivaNix.CoordinateSpaceAngle), handle => new MivaNix.CoordinateSpaceAngle(handle));
						// register class MivaNix.DataBindingCollection with name Cognex::Vision::DataBindingCollection
						TypeSystem.RegisterFactory("Cognex::Vision::DataBindingCollection", typeof(MivaNix.DataBindingCollection), handle => new MivaNix.DataBindingCollection(handle));
						// register class MivaNix.DoubleCollection with name Cognex::Vision::DoubleCollection
						TypeSystem.RegisterFactory("Cognex::Vision::DoubleCollection", typeof(MivaNix.DoubleCollection), handle => new MivaNix.DoubleCollection(handle));
						// register class MivaNix.DoubleReadOnlyCollection with name Cognex::Vision::DoubleReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::DoubleReadOnlyCollection", typeof(MivaNix.DoubleReadOnlyCollection), handle => new MivaNix.DoubleReadOnlyCollection(handle));
						// register class MivaNix.FontFamily with name Cognex::Vision::FontFamily
						TypeSystem.RegisterFactory("Cognex::Vision::FontFamily", typeof(MivaNix.FontFamily), handle => new MivaNix.FontFamily(handle));
						// register class MivaNix.GraphicCollection with name Cognex::Vision::GraphicCollection
						TypeSystem.RegisterFactory("Cognex::Vision::GraphicCollection", typeof(MivaNix.GraphicCollection), handle => new MivaNix.GraphicCollection(handle));
						// register class MivaNix.GraphicInteractiveCollection with name Cognex::Vision::GraphicInteractiveCollection
						TypeSystem.RegisterFactory("Cognex::Vision::GraphicInteractiveCollection", typeof(MivaNix.GraphicInteractiveCollection), handle => new MivaNix.GraphicInteractiveCollection(handle));
						// register class MivaNix.GraphicParentChildReadOnlyCollection with name Cognex::Vision::GraphicParentChildReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::GraphicParentChildReadOnlyCollection", typeof(MivaNix.GraphicParentChildReadOnlyCollection), handle => new MivaNix.GraphicParentChildReadOnlyCollection(handle));
						// register interface MivaNix.IImage16GreyData with name Cognex::Vision::IImage16GreyData
						TypeSystem.RegisterType("Cognex::Vision::IImage16GreyData", typeof(MivaNix.IImage16GreyData));
						// register interface MivaNix.IImage16Root with name Cognex::Vision::IImage16Root
						TypeSystem.RegisterType("Cognex::Vision::IImage16Root", typeof(MivaNix.IImage16Root));
						// register interface MivaNix.IImage16RootBuffer with name Cognex::Vision::IImage16RootBuffer
						TypeSystem.RegisterType("Cognex::Vision::IImage16RootBuffer", typeof(MivaNix.IImage16RootBuffer));
						// register interface MivaNix.IImage24PlanarColorData with name Cognex::Vision::IImage24PlanarColorData
						TypeSystem.RegisterType("Cognex::Vision::IImage24PlanarColorData", typeof(MivaNix.IImage24PlanarColorData));
						// register interface MivaNix.IImage8RootBuffer with name Cognex::Vision::IImage8RootBuffer
						TypeSystem.RegisterType("Cognex::Vision::IImage8RootBuffer", typeof(MivaNix.IImage8RootBuffer));
						// register class MivaNix.IImageCollection with name Cognex::Vision::IImageCollection
						TypeSystem.RegisterFactory("Cognex::Vision::IImageCollection", typeof(MivaNix.IImageCollection), handle => new MivaNix.IImageCollection(handle));
						// register class MivaNix.Image16Grey with name Cognex::Vision::Image16Grey
						TypeSystem.RegisterFactory("Cognex::Vision::Image16Grey", typeof(MivaNix.Image16Grey), handle => new MivaNix.Image16Grey(handle));
						// register class MivaNix.Image16Root with name Cognex::Vision::Image16Root
						TypeSystem.RegisterFactory("Cognex::Vision::Image16Root", typeof(MivaNix.Image16Root), handle => new MivaNix.Image16Root(handle));
						// register class MivaNix.Image24PlanarColor with name Cognex::Vision::Image24PlanarColor
						TypeSystem.RegisterFactory("Cognex::Vision::Image24PlanarColor", typeof(MivaNix.Image24PlanarColor), handle => new MivaNix.Image24PlanarColor(handle));
						// register class MivaNix.Image8Root with name Cognex::Vision::Image8Root
						TypeSystem.RegisterFactory("Cognex::Vision::Image8Root", typeof(MivaNix.Image8Root), handle => new MivaNix.Image8Root(handle));
						// register class MivaNix.Image8GreyCollection with name Cognex::Vision::Image8GreyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Image8GreyCollection", typeof(MivaNix.Image8GreyCollection), handle => new MivaNix.Image8GreyCollection(handle));
						// register class MivaNix.Int32Collection with name Cognex::Vision::Int32Collection
						TypeSystem.RegisterFactory("Cognex::Vision::Int32Collection", typeof(MivaNix.Int32Collection), handle => new MivaNix.Int32Collection(handle));
						// register class MivaNix.Int64Collection with name Cognex::Vision::Int64Collection
						TypeSystem.RegisterFactory("Cognex::Vision::Int64Collection", typeof(MivaNix.Int64Collection), handle => new MivaNix.Int64Collection(handle));
						// register interface MivaNix.IOwnedParams with name Cognex::Vision::IOwnedParams
						TypeSystem.RegisterType("Cognex::Vision::IOwnedParams", typeof(MivaNix.IOwnedParams));
						// register class MivaNix.IRegionCollection with name Cognex::Vision::IRegionCollection
						TypeSystem.RegisterFactory("Cognex::Vision::IRegionCollection", typeof(MivaNix.IRegionCollection), handle => new MivaNix.IRegionCollection(handle));
						// register class MivaNix.ObjectBase with name Cognex::Vision::ObjectBase
						TypeSystem.RegisterType("Cognex::Vision::ObjectBase", typeof(MivaNix.ObjectBase));
						// register class MivaNix.PelRectCollection with name Cognex::Vision::PelRectCollection
						TypeSystem.RegisterFactory("Cognex::Vision::PelRectCollection", typeof(MivaNix.PelRectCollection), handle => new MivaNix.PelRectCollection(handle));
						// register class MivaNix.RecordDisplayMethod with name Cognex::Vision::RecordDisplayMethod
						TypeSystem.RegisterFactory("Cognex::Vision::RecordDisplayMethod", typeof(MivaNix.RecordDisplayMethod), handle => new MivaNix.RecordDisplayMethod(handle));
						// register class MivaNix.RectangleAffineCollection with name Cognex::Vision::RectangleAffineCollection
						TypeSystem.RegisterFactory("Cognex::Vision::RectangleAffineCollection", typeof(MivaNix.RectangleAffineCollection), handle => new MivaNix.RectangleAffineCollection(handle));
						// register class MivaNix.RectangleCollection with name Cognex::Vision::RectangleCollection
						TypeSystem.RegisterFactory("Cognex::Vision::RectangleCollection", typeof(MivaNix.RectangleCollection), handle => new MivaNix.RectangleCollection(handle));
						// register class MivaNix.UInt8Collection with name Cognex::Vision::UInt8Collection
						TypeSystem.RegisterFactory("Cognex::Vision::UInt8Collection", typeof(MivaNix.UInt8Collection), handle => new MivaNix.UInt8Collection(handle));
						// register class MivaNix.SimpleColor with name Cognex::Vision::SimpleColor
						TypeSystem.RegisterFactory("Cognex::Vision::SimpleColor", typeof(MivaNix.SimpleColor), handle => new MivaNix.SimpleColor(handle));
						// register class MivaNix.StringDictionary with name Cognex::Vision::StringDictionary
						TypeSystem.RegisterFactory("Cognex::Vision::StringDictionary", typeof(MivaNix.StringDictionary), handle => new MivaNix.StringDictionary(handle));
						// register class MivaNix.StringReadOnlyCollection with name Cognex::Vision::StringReadOnlyCollection
						TypeSystem.RegisterFactory("Cognex::Vision::StringReadOnlyCollection", typeof(MivaNix.StringReadOnlyCollection), handle => new MivaNix.StringReadOnlyCollection(handle));
						// register class MivaNix.ToolCollection with name Cognex::Vision::ToolCollection
						TypeSystem.RegisterFactory("Cognex::Vision::ToolCollection", typeof(MivaNix.ToolCollection), handle => new MivaNix.ToolCollection(handle));
						// register class MivaNix.ToolTrackingCollection with name Cognex::Vision::ToolTrackingCollection
						TypeSystem.RegisterFactory("Cognex::Vision::ToolTrackingCollection", typeof(MivaNix.ToolTrackingCollection), handle => new MivaNix.ToolTrackingCollection(handle));
						// register class MivaNix.Transform2DComposed with name Cognex::Vision::Transform2DComposed
						TypeSystem.RegisterFactory("Cognex::Vision::Transform2DComposed", typeof(MivaNix.Transform2DComposed), handle => new MivaNix.Transform2DComposed(handle));
						// register class MivaNix.Transform2DLinearCollection with name Cognex::Vision::Transform2DLinearCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Transform2DLinearCollection", typeof(MivaNix.Transform2DLinearCollection), handle => new MivaNix.Transform2DLinearCollection(handle));
						// register class MivaNix.Transform2DRigidCollection with name Cognex::Vision::Transform2DRigidCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Transform2DRigidCollection", typeof(MivaNix.Transform2DRigidCollection), handle => new MivaNix.Transform2DRigidCollection(handle));
						// register class MivaNix.UInt16Collection with name Cognex::Vision::UInt16Collection
						TypeSystem.RegisterFactory("Cognex::Vision::UInt16Collection", typeof(MivaNix.UInt16Collection), handle => new MivaNix.UInt16Collection(handle));
						// register class MivaNix.Vect2SetCollection with name Cognex::Vision::Vect2SetCollection
						TypeSystem.RegisterFactory("Cognex::Vision::Vect2SetCollection", typeof(MivaNix.Vect2SetCollection), handle => new MivaNix.Vect2SetCollection(handle));
						// register class MivaNix.GenericException with name Cognex::Vision::GenericException
						TypeSystem.RegisterFactory("Cognex::Vision::GenericException", typeof(MivaNix.GenericException), handle => new MivaNix.GenericException(handle));
						// register class MivaNix.SecurityViolationException with name Cognex::Vision::SecurityViolationException
						TypeSystem.RegisterFactory("Cognex::Vision::SecurityViolationException", typeof(MivaNix.SecurityViolationException), handle => new MivaNix.SecurityViolationException(handle));
						// register class MivaNix.OutOfMemoryException with name Cognex::Vision::OutOfMemoryException
						TypeSystem.RegisterFactory("Cognex::Vision::OutOfMemoryException", typeof(MivaNix.OutOfMemoryException), handle => new MivaNix.OutOfMemoryException(handle));
						// register class MivaNix.TimeoutExpiredException with name Cognex::Vision::TimeoutExpiredException
						TypeSystem.RegisterFactory("Cognex::Vision::TimeoutExpiredException", typeof(MivaNix.TimeoutExpiredException), handle => new MivaNix.TimeoutExpiredException(handle));
						// register class MivaNix.OperatorNotTrainedException with name Cognex::Vision::OperatorNotTrainedException
						TypeSystem.RegisterFactory("Cognex::Vision::OperatorNotTrainedException", typeof(MivaNix.OperatorNotTrainedException), handle => new MivaNix.OperatorNotTrainedException(handle));
						// register class MivaNix.ArgumentNullException with name Cognex::Vision::ArgumentNullException
						TypeSystem.RegisterFactory("Cognex::Vision::ArgumentNullException", typeof(MivaNix.ArgumentNullException), handle => new MivaNix.ArgumentNullException(handle));
						// register class MivaNix.InvalidOperationException with name Cognex::Vision::InvalidOperationException
						TypeSystem.RegisterFactory("Cognex::Vision::InvalidOperationException", typeof(MivaNix.InvalidOperationException), handle => new MivaNix.InvalidOperationException(handle));
						// register class MivaNix.ArgumentException with name Cognex::Vision::ArgumentException
						TypeSystem.RegisterFactory("Cognex::Vision::ArgumentException", typeof(MivaNix.ArgumentException), handle => new MivaNix.ArgumentException(handle));
						// register class MivaNix.ArgumentOutOfRangeException with name Cognex::Vision::ArgumentOutOfRangeException
						TypeSystem.RegisterFactory("Cognex::Vision::ArgumentOutOfRangeException", typeof(MivaNix.ArgumentOutOfRangeException), handle => new MivaNix.ArgumentOutOfRangeException(handle));
						// register class MivaNix.KeyNotFoundException with name Cognex::Vision::KeyNotFoundException
						TypeSystem.RegisterFactory("Cognex::Vision::KeyNotFoundException", typeof(MivaNix.KeyNotFoundException), handle => new MivaNix.KeyNotFoundException(handle));
						// register class MivaNix.InternalErrorException with name Cognex::Vision::InternalErrorException
						TypeSystem.RegisterFactory("Cognex::Vision::InternalErrorException", typeof(MivaNix.InternalErrorException), handle => new MivaNix.InternalErrorException(handle));
						// register class MivaNix.ImageException with name Cognex::Vision::ImageException
						TypeSystem.RegisterFactory("Cognex::Vision::ImageException", typeof(MivaNix.ImageException), handle => new MivaNix.ImageException(handle));
						// register class MivaNix.TransformException with name Cognex::Vision::TransformException
						TypeSystem.RegisterFactory("Cognex::Vision::TransformException", typeof(MivaNix.TransformException), handle => new MivaNix.TransformException(handle));
						// register class MivaNix.NotImplementedException with name Cognex::Vision::NotImplementedException
						TypeSystem.RegisterFactory("Cognex::Vision::NotImplementedException", typeof(MivaNix.NotImplementedException), handle => new MivaNix.NotImplementedException(handle));
						// register class MivaNix.FileOpenException with name Cognex::Vision::FileOpenException
						TypeSystem.RegisterFactory("Cognex::Vision::FileOpenException", typeof(MivaNix.FileOpenException), handle => new MivaNix.FileOpenException(handle));
						// register class MivaNix.FileReadException with name Cognex::Vision::FileReadException
						TypeSystem.RegisterFactory("Cognex::Vision::FileReadException", typeof(MivaNix.FileReadException), handle => new MivaNix.FileReadException(handle));
						// register class MivaNix.FileWriteException with name Cognex::Vision::FileWriteException
						TypeSystem.RegisterFactory("Cognex::Vision::FileWriteException", typeof(MivaNix.FileWriteException), handle => new MivaNix.FileWriteException(handle));
						// register class MivaNix.NoFileOpenException with name Cognex::Vision::NoFileOpenException
						TypeSystem.RegisterFactory("Cognex::Vision::NoFileOpenException", typeof(MivaNix.NoFileOpenException), handle => new MivaNix.NoFileOpenException(handle));
						// register class MivaNix.BadFileFormatException with name Cognex::Vision::BadFileFormatException
						TypeSystem.RegisterFactory("Cognex::Vision::BadFileFormatException", typeof(MivaNix.BadFileFormatException), handle => new MivaNix.BadFileFormatException(handle));
						// register class MivaNix.BadFileModeException with name Cognex::Vision::BadFileModeException
						TypeSystem.RegisterFactory("Cognex::Vision::BadFileModeException", typeof(MivaNix.BadFileModeException), handle => new MivaNix.BadFileModeException(handle));
						// register class MivaNix.SpaceTreeException with name Cognex::Vision::SpaceTreeException
						TypeSystem.RegisterFactory("Cognex::Vision::SpaceTreeException", typeof(MivaNix.SpaceTreeException), handle => new MivaNix.SpaceTreeException(handle));
						// register class MivaNix.ShapeException with name Cognex::Vision::ShapeException
						TypeSystem.RegisterFactory("Cognex::Vision::ShapeException", typeof(MivaNix.ShapeException), handle => new MivaNix.ShapeException(handle));
						// register class MivaNix.OperatorNoInputImageException with name Cognex::Vision::OperatorNoInputImageException
						TypeSystem.RegisterFactory("Cognex::Vision::OperatorNoInputImageException", typeof(MivaNix.OperatorNoInputImageException), handle => new MivaNix.OperatorNoInputImageException(handle));
						// register class MivaNix.OperatorInvalidRegionException with name Cognex::Vision::OperatorInvalidRegionException
						TypeSystem.RegisterFactory("Cognex::Vision::OperatorInvalidRegionException", typeof(MivaNix.OperatorInvalidRegionException), handle => new MivaNix.OperatorInvalidRegionException(handle));
						// register class MivaNix.OperatorNoTrainImageException with name Cognex::Vision::OperatorNoTrainImageException
						TypeSystem.RegisterFactory("Cognex::Vision::OperatorNoTrainImageException", typeof(MivaNix.OperatorNoTrainImageException), handle => new MivaNix.OperatorNoTrainImageException(handle));
						// register class MivaNix.OperatorNoRunParamsException with name Cognex::Vision::OperatorNoRunParamsException
						TypeSystem.RegisterFactory("Cognex::Vision::OperatorNoRunParamsException", typeof(MivaNix.OperatorNoRunParamsException), handle => new MivaNix.OperatorNoRunParamsException(handle));
						// register class MivaNix.OperatorInvalidShapeException with name Cognex::Vision::OperatorInvalidShapeException
						TypeSystem.RegisterFactory("Cognex::Vision::OperatorInvalidShapeException", typeof(MivaNix.OperatorInvalidShapeException), handle => new MivaNix.OperatorInvalidShapeException(handle));
						// register class MivaNix.ToolNoOperatorException with name Cognex::Vision::ToolNoOperatorException
						TypeSystem.RegisterFactory("Cognex::Vision::ToolNoOperatorException", typeof(MivaNix.ToolNoOperatorException), handle => new MivaNix.ToolNoOperatorException(handle));
						// register class MivaNix.ToolNoResultException with name Cognex::Vision::ToolNoResultException
						TypeSystem.RegisterFactory("Cognex::Vision::ToolNoResultException", typeof(MivaNix.ToolNoResultException), handle => new MivaNix.ToolNoResultException(handle));
						// register class MivaNix.NoDataAvailableToProcessException with name Cognex::Vision::NoDataAvailableToProcessException
						TypeSystem.RegisterFactory("Cognex::Vision::NoDataAvailableToProcessException", typeof(MivaNix.NoDataAvailableToProcessException), handle => new MivaNix.NoDataAvailableToProcessException(handle));
						// register class MivaNix.RegionSizeMismatchException with name Cognex::Vision::RegionSizeMismatchException
						TypeSystem.RegisterFactory("Cognex::Vision::RegionSizeMismatchException", typeof(MivaNix.RegionSizeMismatchException), handle => new MivaNix.RegionSizeMismatchException(handle));
						// register class MivaNix.SerializationException with name Cognex::Vision::SerializationException
						TypeSystem.RegisterFactory("Cognex::Vision::SerializationException", typeof(MivaNix.SerializationException), handle => new MivaNix.SerializationException(handle));
						// register class MivaNix.InvalidCastException with name Cognex::Vision::InvalidCastException
						TypeSystem.RegisterFactory("Cognex::Vision::InvalidCastException", typeof(MivaNix.InvalidCastException), handle => new MivaNix.InvalidCastException(handle));
						// register class MivaNix.CompositeException with name Cognex::Vision::CompositeException
						TypeSystem.RegisterFactory("Cognex::Vision::CompositeException", typeof(MivaNix.CompositeException), handle => new MivaNix.CompositeException(handle));
						// register class MivaNix.ScriptException with name Cognex::Vision::ScriptException
						TypeSystem.RegisterFactory("Cognex::Vision::ScriptException", typeof(MivaNix.ScriptException), handle => new MivaNix.ScriptException(handle));
						// register class MivaNix.NotSupportedException with name Cognex::Vision::NotSupportedException
						TypeSystem.RegisterFactory("Cognex::Vision::NotSupportedException", typeof(MivaNix.NotSupportedException), handle => new MivaNix.NotSupportedException(handle));
						// register class MivaNix.ColorConstants with name Cognex::Vision::ColorConstants
						TypeSystem.RegisterType("Cognex::Vision::ColorConstants", typeof(MivaNix.ColorConstants));
						// register class MivaNix.Serializer with name Cognex::Vision::Serializer
						TypeSystem.RegisterFactory("Cognex::Vision::Serializer", typeof(MivaNix.Serializer), handle => new MivaNix.Serializer(handle));
						// register class MivaNix.VisionExceptionCodes with name Cognex::Vision::VisionExceptionCodes
						TypeSystem.RegisterType("Cognex::Vision::VisionExceptionCodes", typeof(MivaNix.VisionExceptionCodes));
						// register class MivaNix.PinModeConstants with name Cognex::Vision::PinModeConstants
						TypeSystem.RegisterType("Cognex::Vision::PinModeConstants", typeof(MivaNix.PinModeConstants));
						// register class MivaNix.LinkStateConstants with name Cognex::Vision::LinkStateConstants
						TypeSystem.RegisterType("Cognex::Vision::LinkStateConstants", typeof(MivaNix.LinkStateConstants));
						// register class MivaNix.ToolResultConstants with name Cognex::Vision::ToolResultConstants
						TypeSystem.RegisterType("Cognex::Vision::ToolResultConstants", typeof(MivaNix.ToolResultConstants));
						// register class MivaNix.RecordUsageConstants with name Cognex::Vision::RecordUsageConstants
						TypeSystem.RegisterType("Cognex::Vision::RecordUsageConstants", typeof(MivaNix.RecordUsageConstants));
						// register class MivaNix.ToolCopyModeConstants with name Cognex::Vision::ToolCopyModeConstants
						TypeSystem.RegisterType("Cognex::Vision::ToolCopyModeConstants", typeof(MivaNix.ToolCopyModeConstants));
						// register class MivaNix.GraphicLineStyleConstants with name Cognex::Vision::GraphicLineStyleConstants
						TypeSystem.RegisterType("Cognex::Vision::GraphicLineStyleConstants", typeof(MivaNix.GraphicLineStyleConstants));
						// register class MivaNix.CopyShapeConstants with name Cognex::Vision::CopyShapeConstants
						TypeSystem.RegisterType("Cognex::Vision::CopyShapeConstants", typeof(MivaNix.CopyShapeConstants));
						// register class MivaNix.GraphicDOFConstants with name Cognex::Vision::GraphicDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::GraphicDOFConstants", typeof(MivaNix.GraphicDOFConstants));
						// register class MivaNix.StandardCursorConstants with name Cognex::Vision::StandardCursorConstants
						TypeSystem.RegisterType("Cognex::Vision::StandardCursorConstants", typeof(MivaNix.StandardCursorConstants));
						// register class MivaNix.RectangleDOFConstants with name Cognex::Vision::RectangleDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::RectangleDOFConstants", typeof(MivaNix.RectangleDOFConstants));
						// register class MivaNix.AddSpaceConstants with name Cognex::Vision::AddSpaceConstants
						TypeSystem.RegisterType("Cognex::Vision::AddSpaceConstants", typeof(MivaNix.AddSpaceConstants));
						// register class MivaNix.SpaceTreePathnameConstants with name Cognex::Vision::SpaceTreePathnameConstants
						TypeSystem.RegisterType("Cognex::Vision::SpaceTreePathnameConstants", typeof(MivaNix.SpaceTreePathnameConstants));
						// register class MivaNix.ImageCopyModeConstants with name Cognex::Vision::ImageCopyModeConstants
						TypeSystem.RegisterType("Cognex::Vision::ImageCopyModeConstants", typeof(MivaNix.ImageCopyModeConstants));
						// register class MivaNix.RectangleAffineDOFConstants with name Cognex::Vision::RectangleAffineDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::RectangleAffineDOFConstants", typeof(MivaNix.RectangleAffineDOFConstants));
						// register class MivaNix.RectangleAffineDirectionAdornmentConstants with name Cognex::Vision::RectangleAffineDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::RectangleAffineDirectionAdornmentConstants", typeof(MivaNix.RectangleAffineDirectionAdornmentConstants));
						// register class MivaNix.Implementation.Internal.GeneralContourDirectionAdornmentConstants with name Cognex::Vision::Implementation::Internal::GeneralContourDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::GeneralContourDirectionAdornmentConstants", typeof(MivaNix.Implementation.Internal.GeneralContourDirectionAdornmentConstants));
						// register class MivaNix.Implementation.Internal.GeneralContourDOFConstants with name Cognex::Vision::Implementation::Internal::GeneralContourDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::GeneralContourDOFConstants", typeof(MivaNix.Implementation.Internal.GeneralContourDOFConstants));
						// register class MivaNix.GraphicMultiPenPenTypeConstants with name Cognex::Vision::GraphicMultiPenPenTypeConstants
						TypeSystem.RegisterType("Cognex::Vision::GraphicMultiPenPenTypeConstants", typeof(MivaNix.GraphicMultiPenPenTypeConstants));
						// register class MivaNix.Implementation.Internal.GeneralContourVertexAdornmentConstants with name Cognex::Vision::Implementation::Internal::GeneralContourVertexAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::GeneralContourVertexAdornmentConstants", typeof(MivaNix.Implementation.Internal.GeneralContourVertexAdornmentConstants));
						// register class MivaNix.Implementation.Internal.GeneralContourSegmentIteratorAttributeConstants with name Cognex::Vision::Implementation::Internal::GeneralContourSegmentIteratorAttributeConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::GeneralContourSegmentIteratorAttributeConstants", typeof(MivaNix.Implementation.Internal.GeneralContourSegmentIteratorAttributeConstants));
						// register class MivaNix.Implementation.Internal.GeneralContourVertexConstants with name Cognex::Vision::Implementation::Internal::GeneralContourVertexConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::GeneralContourVertexConstants", typeof(MivaNix.Implementation.Internal.GeneralContourVertexConstants));
						// register class MivaNix.Implementation.Internal.GeneralContourSegmentTypeConstants with name Cognex::Vision::Implementation::Internal::GeneralContourSegmentTypeConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::Internal::GeneralContourSegmentTypeConstants", typeof(MivaNix.Implementation.Internal.GeneralContourSegmentTypeConstants));
						// register class MivaNix.EllipticalArcDirectionAdornmentConstants with name Cognex::Vision::EllipticalArcDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipticalArcDirectionAdornmentConstants", typeof(MivaNix.EllipticalArcDirectionAdornmentConstants));
						// register class MivaNix.EllipticalArcAdornmentConstants with name Cognex::Vision::EllipticalArcAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipticalArcAdornmentConstants", typeof(MivaNix.EllipticalArcAdornmentConstants));
						// register class MivaNix.EllipticalArcDOFConstants with name Cognex::Vision::EllipticalArcDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipticalArcDOFConstants", typeof(MivaNix.EllipticalArcDOFConstants));
						// register class MivaNix.EllipseDOFConstants with name Cognex::Vision::EllipseDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipseDOFConstants", typeof(MivaNix.EllipseDOFConstants));
						// register class MivaNix.EllipseDirectionAdornmentConstants with name Cognex::Vision::EllipseDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipseDirectionAdornmentConstants", typeof(MivaNix.EllipseDirectionAdornmentConstants));
						// register class MivaNix.LineSegmentAdornmentConstants with name Cognex::Vision::LineSegmentAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::LineSegmentAdornmentConstants", typeof(MivaNix.LineSegmentAdornmentConstants));
						// register class MivaNix.LineSegmentDOFConstants with name Cognex::Vision::LineSegmentDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::LineSegmentDOFConstants", typeof(MivaNix.LineSegmentDOFConstants));
						// register class MivaNix.LineAdornmentConstants with name Cognex::Vision::LineAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::LineAdornmentConstants", typeof(MivaNix.LineAdornmentConstants));
						// register class MivaNix.LineDOFConstants with name Cognex::Vision::LineDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::LineDOFConstants", typeof(MivaNix.LineDOFConstants));
						// register class MivaNix.Implementation.ShapePolarityAdornmentConstants with name Cognex::Vision::Implementation::ShapePolarityAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ShapePolarityAdornmentConstants", typeof(MivaNix.Implementation.ShapePolarityAdornmentConstants));
						// register class MivaNix.Implementation.ShapePolarityConstants with name Cognex::Vision::Implementation::ShapePolarityConstants
						TypeSystem.RegisterType("Cognex::Vision::Implementation::ShapePolarityConstants", typeof(MivaNix.Implementation.ShapePolarityConstants));
						// register class MivaNix.CircleDOFConstants with name Cognex::Vision::CircleDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::CircleDOFConstants", typeof(MivaNix.CircleDOFConstants));
						// register class MivaNix.CircularArcDirectionAdornmentConstants with name Cognex::Vision::CircularArcDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularArcDirectionAdornmentConstants", typeof(MivaNix.CircularArcDirectionAdornmentConstants));
						// register class MivaNix.CircularArcDisplayModeConstants with name Cognex::Vision::CircularArcDisplayModeConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularArcDisplayModeConstants", typeof(MivaNix.CircularArcDisplayModeConstants));
						// register class MivaNix.CircularArcAdornmentConstants with name Cognex::Vision::CircularArcAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularArcAdornmentConstants", typeof(MivaNix.CircularArcAdornmentConstants));
						// register class MivaNix.CircularArcDOFConstants with name Cognex::Vision::CircularArcDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularArcDOFConstants", typeof(MivaNix.CircularArcDOFConstants));
						// register class MivaNix.CircularAnnulusSectionDirectionAdornmentConstants with name Cognex::Vision::CircularAnnulusSectionDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularAnnulusSectionDirectionAdornmentConstants", typeof(MivaNix.CircularAnnulusSectionDirectionAdornmentConstants));
						// register class MivaNix.CircularAnnulusSectionCenterArcAdornmentConstants with name Cognex::Vision::CircularAnnulusSectionCenterArcAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularAnnulusSectionCenterArcAdornmentConstants", typeof(MivaNix.CircularAnnulusSectionCenterArcAdornmentConstants));
						// register class MivaNix.CircularAnnulusSectionDOFConstants with name Cognex::Vision::CircularAnnulusSectionDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::CircularAnnulusSectionDOFConstants", typeof(MivaNix.CircularAnnulusSectionDOFConstants));
						// register class MivaNix.EllipticalAnnulusSectionDirectionAdornmentConstants with name Cognex::Vision::EllipticalAnnulusSectionDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipticalAnnulusSectionDirectionAdornmentConstants", typeof(MivaNix.EllipticalAnnulusSectionDirectionAdornmentConstants));
						// register class MivaNix.EllipticalAnnulusSectionCenterArcAdornmentConstants with name Cognex::Vision::EllipticalAnnulusSectionCenterArcAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipticalAnnulusSectionCenterArcAdornmentConstants", typeof(MivaNix.EllipticalAnnulusSectionCenterArcAdornmentConstants));
						// register class MivaNix.EllipticalAnnulusSectionDOFConstants with name Cognex::Vision::EllipticalAnnulusSectionDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::EllipticalAnnulusSectionDOFConstants", typeof(MivaNix.EllipticalAnnulusSectionDOFConstants));
						// register class MivaNix.PolygonFillConstants with name Cognex::Vision::PolygonFillConstants
						TypeSystem.RegisterType("Cognex::Vision::PolygonFillConstants", typeof(MivaNix.PolygonFillConstants));
						// register class MivaNix.PolygonDOFConstants with name Cognex::Vision::PolygonDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::PolygonDOFConstants", typeof(MivaNix.PolygonDOFConstants));
						// register class MivaNix.PolygonVertexAdornmentConstants with name Cognex::Vision::PolygonVertexAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::PolygonVertexAdornmentConstants", typeof(MivaNix.PolygonVertexAdornmentConstants));
						// register class MivaNix.PolygonVertexColorConstants with name Cognex::Vision::PolygonVertexColorConstants
						TypeSystem.RegisterType("Cognex::Vision::PolygonVertexColorConstants", typeof(MivaNix.PolygonVertexColorConstants));
						// register class MivaNix.GraphicLabelAlignmentConstants with name Cognex::Vision::GraphicLabelAlignmentConstants
						TypeSystem.RegisterType("Cognex::Vision::GraphicLabelAlignmentConstants", typeof(MivaNix.GraphicLabelAlignmentConstants));
						// register class MivaNix.FontStyleConstants with name Cognex::Vision::FontStyleConstants
						TypeSystem.RegisterType("Cognex::Vision::FontStyleConstants", typeof(MivaNix.FontStyleConstants));
						// register class MivaNix.GraphicLabelDOFConstants with name Cognex::Vision::GraphicLabelDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::GraphicLabelDOFConstants", typeof(MivaNix.GraphicLabelDOFConstants));
						// register class MivaNix.ImageDataModeConstants with name Cognex::Vision::ImageDataModeConstants
						TypeSystem.RegisterType("Cognex::Vision::ImageDataModeConstants", typeof(MivaNix.ImageDataModeConstants));
						// register class MivaNix.PointMarkerDOFConstants with name Cognex::Vision::PointMarkerDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::PointMarkerDOFConstants", typeof(MivaNix.PointMarkerDOFConstants));
						// register class MivaNix.PointMarkerGraphicTypeConstants with name Cognex::Vision::PointMarkerGraphicTypeConstants
						TypeSystem.RegisterType("Cognex::Vision::PointMarkerGraphicTypeConstants", typeof(MivaNix.PointMarkerGraphicTypeConstants));
						// register class MivaNix.CompositeShapeCompositionModeConstants with name Cognex::Vision::CompositeShapeCompositionModeConstants
						TypeSystem.RegisterType("Cognex::Vision::CompositeShapeCompositionModeConstants", typeof(MivaNix.CompositeShapeCompositionModeConstants));
						// register class MivaNix.CompositeShapeDOFConstants with name Cognex::Vision::CompositeShapeDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::CompositeShapeDOFConstants", typeof(MivaNix.CompositeShapeDOFConstants));
						// register class MivaNix.CompositeShapeDirectionAdornmentConstants with name Cognex::Vision::CompositeShapeDirectionAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::CompositeShapeDirectionAdornmentConstants", typeof(MivaNix.CompositeShapeDirectionAdornmentConstants));
						// register class MivaNix.CoordinateAxesModeConstants with name Cognex::Vision::CoordinateAxesModeConstants
						TypeSystem.RegisterType("Cognex::Vision::CoordinateAxesModeConstants", typeof(MivaNix.CoordinateAxesModeConstants));
						// register class MivaNix.CoordinateAxesDOFConstants with name Cognex::Vision::CoordinateAxesDOFConstants
						TypeSystem.RegisterType("Cognex::Vision::CoordinateAxesDOFConstants", typeof(MivaNix.CoordinateAxesDOFConstants));
						// register class MivaNix.CoordinateAxesEndPointAdornmentConstants with name Cognex::Vision::CoordinateAxesEndPointAdornmentConstants
						TypeSystem.RegisterType("Cognex::Vision::CoordinateAxesEndPointAdornmentConstants", typeof(MivaNix.CoordinateAxesEndPointAdornmentConstants));
						// register class MivaNix.Meta.InvalidCastConstants with name Cognex::Vision::Meta::InvalidCastConstants
						TypeSystem.RegisterType("Cognex::Vision::Meta::InvalidCastConstants", typeof(MivaNix.Meta.InvalidCastConstants));
						// register class MivaNix.CoordinateSpaceAngleNormalizationModeConstants with name Cognex::Vision::CoordinateSpaceAngleNormalizationModeConstants
						TypeSystem.RegisterType("Cognex::Vision::CoordinateSpaceAngleNormalizationModeConstants", typeof(MivaNix.CoordinateSpaceAngleNormalizationModeConstants));
						// register class MivaNix.Image16EncodingConstants with name Cognex::Vision::Image16EncodingConstants
						TypeSystem.RegisterType("Cognex::Vision::Image16EncodingConstants", typeof(MivaNix.Image16EncodingConstants));
						// register class MivaNix.ImageColorSpaceConstants with name Cognex::Vision::ImageColorSpaceConstants
						TypeSystem.RegisterType("Cognex::Vision::ImageColorSpaceConstants", typeof(MivaNix.ImageColorSpaceConstants));
						// register class MivaNix.ImagePlaneConstants with name Cognex::Vision::ImagePlaneConstants
						TypeSystem.RegisterType("Cognex::Vision::ImagePlaneConstants", typeof(MivaNix.ImagePlaneConstants));
						// register class MivaNix.SerializerOptionsConstants with name Cognex::Vision::SerializerOptionsConstants
						TypeSystem.RegisterType("Cognex::Vision::SerializerOptionsConstants", typeof(MivaNix.SerializerOptionsConstants));
						// register class MivaNix.ImageConvertBayerTypeConstants with name Cognex::Vision::ImageConvertBayerTypeConstants
						TypeSystem.RegisterType("Cognex::Vision::ImageConvertBayerTypeConstants", typeof(MivaNix.ImageConvertBayerTypeConstants));
						// register class MivaNix.RegionModeConstants with name Cognex::Vision::RegionModeConstants
						TypeSystem.RegisterType("Cognex::Vision::RegionModeConstants", typeof(MivaNix.RegionModeConstants));
						// This is set only after every registration has returned, so the flag is
						// true only when the whole table is built. Types added with
						// RegisterFactory get a lambda that builds their managed wrapper from a
						// native handle. Types added with RegisterType get no factory here. Each
						// native name is the managed full name with "." replaced by "::", so a new
						// type must keep that pairing.
						registrationComplete_ = true;
					}
				}
			}
		}
	}
}
