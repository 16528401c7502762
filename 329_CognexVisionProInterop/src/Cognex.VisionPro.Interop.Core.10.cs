/*
 * Declares runtime-callable wrapper classes for VisionPro COM image objects: a 16-bit greyscale
 * image, its data accessor, a 16-bit pixel-memory handle, a 16-bit root buffer and a 24-bit planar
 * colour image. Each class is marked ComImport with a Guid, so creating one with new asks COM for
 * the object with that class id, and every extern InternalCall member forwards to the matching COM
 * interface slot. Strings cross as BSTRs and Tag values as VARIANTs. A grey image is backed by a
 * CogImage16Root, which SetRoot installs and GetRoot returns. Pixel blocks come back as
 * CogImage16PixelMemory handles from Get16GreyPixelMemory or the root's GetRawPixelMemory. The
 * colour image works the same way, but with three 8-bit roots, one per plane.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
   /// <summary>
   /// ClassInterfaceType.None exposes only the listed interfaces, not a generated class interface.
   /// ComSourceInterfaces names ICogChangeEvent as the event source that ICogChangeEvent_Event
   /// subscribes to, with the name list ended by a double null. SuppressUnmanagedCodeSecurity skips
   /// the runtime's permission stack walk on each call into unmanaged code.
   /// </summary>
   [Guid("BB6D2B5F-A2FC-42A7-A13C-480138043745"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), ClassInterface(ClassInterfaceType.None), ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FCanCreate)]
   public class CogImage16GreyClass : ICogImage16Grey, CogImage16Grey, ICogChangeEvent_Event, ICogImage, ICogImage16GreyData, IPellaRioData, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
   {
      /// <summary>
      /// Gives the image a Width by Height pixel grid; the same DispId is used by the colour
      /// image's Allocate, so late-bound callers reach both by one id.
      /// </summary>
      [DispId(16805892)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Allocate([In] int Width, [In] int Height);
      
      /// <summary>
      /// Hidden from type-library browsers; returns the copy typed as the general ICogImage,
      /// whereas Copy below returns the concrete grey type.
      /// </summary>
      [DispId(16805896)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
      
      /// <summary>
      /// Both space names go across as BSTRs and name the target and source coordinate spaces of
      /// the returned 2D transform.
      /// </summary>
      [DispId(16805908)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogTransform2D GetTransform([In][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
      
      /// <summary>
      /// CopyMode defaults to copying pixels, so a call with no argument duplicates pixel data
      /// along with the image.
      /// </summary>
      [DispId(16805957)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern CogImage16Grey Copy([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
      
      /// <summary>
      /// Replaces the buffer backing this image with the given 16-bit root; GetRoot reads it back
      /// through an out parameter instead of a return value.
      /// </summary>
      [DispId(16805958)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetRoot([In][MarshalAs(UnmanagedType.Interface)] CogImage16Root Root);
      
      [DispId(16805959)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetRoot([MarshalAs(UnmanagedType.Interface)] out CogImage16Root Root);
      
      /// <summary>
      /// Explicit ICogImage members route calls made through an ICogImage reference to that
      /// interface's own slot on the COM object rather than the primary interface's slot, so both
      /// paths must stay declared.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void ICogImage.Allocate(
            [In] int Width, 
            [In] int Height);
      
      
      /// <summary>
      /// Same default CopyMode as the public CopyBase; an optional value in an explicit
      /// implementation applies only when the caller holds an ICogImage reference.
      /// </summary>
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      extern ICogImage ICogImage.CopyBase(
            [In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
      
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      extern ICogTransform2D ICogImage.GetTransform(
            [In, MarshalAs(UnmanagedType.BStr)] string ToSpaceName, 
            [In, MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
      
      
      /// <summary>
      /// Returns a handle to the rectangle starting at X,Y with the given Width and Height;
      /// DataMode is passed through unchanged to choose how the block may be used.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern CogImage16PixelMemory Get16GreyPixelMemory(
            [In] CogImageDataModeConstants DataMode, 
            [In] int X, 
            [In] int Y, 
            [In] int Width, 
            [In] int Height);
      
      /// <summary>
      /// Returns a BSTR converted to a managed string; the member belongs to the ICogObject surface
      /// that every image and root class here repeats.
      /// </summary>
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern string GetLocalComputerName();
      
      /// <summary>
      /// Returns the copy typed only as ICogObject, so callers cast it back to the image interface
      /// they need.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogObject Clone();
      
      /// <summary>
      /// The argument is a single BSTR holding either a ProgID or a class id, and the result comes
      /// back as a raw IUnknown object.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IUnknown)]
      public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
      
      /// <summary>
      /// SpecialName marks this as the by-value Tag property setter; the object is marshalled as a
      /// VARIANT, so only VARIANT-compatible values can be stored.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
      public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
      
      /// <summary>
      /// Writes or reads this object through a CogArchive; Options defaults to persisting
      /// everything.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PreLoad();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PostLoad([In] bool CreatedDuringLoad);
      
      /// <summary>
      /// Public GetClassID serves IPersistStream, while the explicit IPersist.GetClassID below
      /// binds the base interface's slot; both return this class's COM class id.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetClassID([Out] out Guid pClassID);
      
      /// <summary>
      /// Declared with no return value, so the managed caller gets no result from this dirty-state
      /// query.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void IsDirty();
      
      /// <summary>
      /// Reads the object's persisted state from a COM IStream, the stream form that Save writes.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
      
      /// <summary>
      /// fClearDirty follows IPersistStream: a nonzero value asks the object to clear its dirty
      /// state after saving, and zero leaves it unchanged.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
      
      /// <summary>
      /// Reports, as a 64-bit unsigned size, the most bytes Save may need, so a stream can be sized
      /// before saving.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void IPersist.GetClassID(
            [Out] out Guid pClassID);

      /// <summary>
      /// SuspendEventDelivery and ResumeAndFireEvent come from ICogChangeEventConfiguration; the
      /// names pair them as holding back change events and then delivering one.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SuspendEventDelivery();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void ResumeAndFireEvent();
   }
   
   /// <summary>
   /// A lighter wrapper whose only declared member is the 16-bit pixel-memory accessor; it has no
   /// persistence or event interfaces.
   /// </summary>
   [Guid("B6B13920-9391-444E-8E30-4B9CDC443BA8"), ClassInterface(ClassInterfaceType.None), ComImport, SuppressUnmanagedCodeSecurity]
   public class CogImage16GreyDataClass : ICogImage16GreyData, CogImage16GreyData
   {
      /// <summary>
      /// Same signature as the grey image's accessor, so code that only needs pixel access can hold
      /// this data interface instead.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern CogImage16PixelMemory Get16GreyPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height);
   }
   
   /// <summary>
   /// The value is passed unchanged across the COM boundary, so it must not be renumbered.
   /// </summary>
   public enum CogImage16GreyStateIDs
   {
      cogImage16Grey_Encoding = 16805964
   }
   
   /// <summary>
   /// The class declares only Dispose; handles of this type come back from Get16GreyPixelMemory and
   /// GetRawPixelMemory, so callers can end each one explicitly when finished with its pixels.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None), ComImport, Guid("0DA47650-D8F3-4435-B8AB-CE252873DB06"), SuppressUnmanagedCodeSecurity]
   public class CogImage16PixelMemoryClass : ICogImage16PixelMemory, CogImage16PixelMemory
   {
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Dispose();
   }
   
   /// <summary>
   /// Backing buffer for 16-bit grey images; it has persistence and object members but no
   /// change-event interfaces, unlike the image classes.
   /// </summary>
   [Guid("6E2803BE-512F-4850-82DE-62F1FA8953EB"), ComImport, SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
   public class CogImage16RootClass : ICogImage16Root, CogImage16Root, ICogImage16RootBuffer, ICogObject, ICogPersistArchive, IPersistStream, IPersist
   {
      /// <summary>
      /// Unlike the image's accessor, this hands the block back through an out parameter rather
      /// than a return value.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetRawPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [Out, MarshalAs(UnmanagedType.Interface)] out CogImage16PixelMemory PixelMemory);
      
      /// <summary>
      /// Width and Height exist only as explicit ICogImage16RootBuffer getters, so they are
      /// reachable only through a reference of that interface type.
      /// </summary>
      extern int ICogImage16RootBuffer.Width
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         get;
      }
      
      extern int ICogImage16RootBuffer.Height
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         get;
      }
      
      /// <summary>
      /// Explicit binding for the buffer interface's slot; it has the same parameters as the public
      /// GetRawPixelMemory above.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void ICogImage16RootBuffer.GetRawPixelMemory(
            [In] CogImageDataModeConstants DataMode, 
            [In] int X, 
            [In] int Y, 
            [In] int Width, 
            [In] int Height, 
            [Out, MarshalAs(UnmanagedType.Interface)] out CogImage16PixelMemory PixelMemory);
      
      
      /// <summary>
      /// Scan0 is a 64-bit integer, so a buffer address fits in 32-bit and 64-bit processes alike;
      /// Stride is the distance between row starts, and Disposable is handed over together with the
      /// buffer description.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Initialize([In] int Width, [In] int Height, [In] long Scan0, [In] int Stride, [In, MarshalAs(UnmanagedType.Interface)] IDisposable Disposable);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      public virtual extern string GetLocalComputerName();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogObject Clone();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IUnknown)]
      public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
      
      [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
      public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
      
      /// <summary>
      /// Same archive and stream persistence surface as the grey image, declared again because each
      /// ComImport class must bind its own slots.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PreLoad();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PostLoad([In] bool CreatedDuringLoad);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetClassID([Out] out Guid pClassID);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void IsDirty();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void IPersist.GetClassID([Out] out Guid pClassID);
   }
   
   /// <summary>
   /// Colour counterpart of the 16-bit grey image, with the same event source and the same
   /// persistence interfaces.
   /// </summary>
   [ComImport, Guid("7D27E5C0-822C-4E40-9083-87226F114970"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
   public class CogImage24PlanarColorClass : ICogImage24PlanarColor, CogImage24PlanarColor, ICogChangeEvent_Event, ICogImage, ICogImage24PlanarColorData, IPellaRioData, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
   {
      /// <summary>
      /// Uses the same DispId as the grey image's Allocate; the grid size applies to all three
      /// planes.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(16805892)]
      public virtual extern void Allocate([In] int Width, [In] int Height);
      
      [DispId(16805896), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
      
      [DispId(16805908)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogTransform2D GetTransform([In][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
      
      /// <summary>
      /// Reads one pixel as three bytes, one per plane; three 8-bit planes are what make the 24
      /// bits per pixel.
      /// </summary>
      [DispId(16805927)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetPixel([In] int X, [In] int Y, [Out] out byte ValPlane0, [Out] out byte ValPlane1, [Out] out byte ValPlane2);
      
      /// <summary>
      /// Writes the three plane bytes at X,Y in one call, in the same plane order that GetPixel
      /// returns.
      /// </summary>
      [DispId(16805928)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetPixel([In] int X, [In] int Y, [In] byte ValuePlane0, [In] byte ValuePlane1, [In] byte ValuePlane2);
      
      /// <summary>
      /// CopyMode defaults to copying pixels and returns the concrete colour type, unlike CopyBase.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(16805929)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern CogImage24PlanarColor Copy([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
      
      /// <summary>
      /// Each plane is backed by its own 8-bit root, so the three roots are set together; GetRoots
      /// returns them in the same order.
      /// </summary>
      [DispId(16805930), MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SetRoots([In][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root0, [In][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root1, [In][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root2);
      
      [DispId(16805931)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetRoots([MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root0, [MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root1, [MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root2);
      
      /// <summary>
      /// Returns one plane, chosen by WhichPlane, as an 8-bit grey image.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(16805939)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogImage8Grey GetPlane([In] CogImagePlaneConstants WhichPlane);
      
      /// <summary>
      /// Explicit ICogImage bindings repeat the public members so that calls made through the base
      /// image interface reach its own slots.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void ICogImage.Allocate(
            [In] int Width, 
            [In] int Height);
      
      [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [return: MarshalAs(UnmanagedType.Interface)]
      extern ICogImage ICogImage.CopyBase(
            [In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      extern ICogTransform2D ICogImage.GetTransform(
            [In, MarshalAs(UnmanagedType.BStr)] string ToSpaceName, 
            [In, MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
      
      /// <summary>
      /// Fetches the same rectangle from all three planes at once and returns one 8-bit memory
      /// handle per plane, in plane order 0 to 2.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Get24PlanarColorPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [Out, MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory0, [Out, MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory1, [Out, MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory2);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      public virtual extern string GetLocalComputerName();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      public virtual extern ICogObject Clone();
      
      [return: MarshalAs(UnmanagedType.IUnknown)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
      
      /// <summary>
      /// Tag setter taking a VARIANT, as on the other classes.
      /// </summary>
      [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PreLoad();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void PostLoad([In] bool CreatedDuringLoad);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetClassID([Out] out Guid pClassID);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void IsDirty();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
      
      /// <summary>
      /// Nonzero fClearDirty clears the dirty state after writing to the stream, and zero leaves it
      /// unchanged.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
      
      /// <summary>
      /// Explicit binding of the IPersist slot, alongside the public GetClassID that serves
      /// IPersistStream.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      extern void IPersist.GetClassID([Out] out Guid pClassID);

      /// <summary>
      /// Same suspend-and-resume pair as the grey image, used for batching change notifications
      /// from this colour image.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void SuspendEventDelivery();
      
      [MethodImpl(MethodImplOptions.InternalCall)]
      public virtual extern void ResumeAndFireEvent();
   }
}
