/*
 * Wraps a native COM font-model object in a managed class that creates the object lazily,
 * serializes it, reports changes and disposes it. It also declares a family of exceptions for
 * character font and verification errors, and a serializable pixel holder that infers pixel width
 * from its stored array. The first call to CogOCFontModel._com creates the native object from the
 * static __factory. That pointer is what serialization, GetImpl and disposal then work with, so
 * the disposed check in _com guards every later native call. CreatorClass goes the other way: it
 * wraps an existing native pointer in a managed instance and returns a GCHandle to it.
 */
using Cognex.VisionPro;
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal {

   [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
   public partial class ccComFactory : System.IDisposable {
      /// <summary>
      /// Unmanaged class-factory pointer owned by this wrapper; DestroyFactory and both Dispose
      /// branches go through ReleaseFactory.
      /// </summary>
      private unsafe global::IClassFactory* _ClassFactory;
      /// <summary>
      /// Pointer to the COM interface GUID that goes with the factory.
      /// </summary>
      private unsafe global::_GUID* _ComIID;

      private void
      DestroyFactory() {
         ReleaseFactory();
      }

      /// <summary>
      /// On .NET Framework this attribute lets catch blocks in the method receive corrupted-state
      /// exceptions, such as access violations from native code.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
      protected virtual void
      Dispose(
         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
         bool disposing) {
         // Both branches call ReleaseFactory, so the factory is let go whether disposal comes from
         // Dispose() or from a path that passes false.
         if (disposing) {
            ReleaseFactory();
         }
         else {
            ReleaseFactory();
         }
      }

      public void
      Dispose() {
         this.Dispose(true);
         // Finalization is suppressed only after the release has run; if ReleaseFactory throws,
         // the object stays registered for finalization.
         System.GC.SuppressFinalize(this);
      }
   }
}
namespace Cognex.VisionPro.Implementation.Internal {

   [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
   [System.Serializable()]
   internal class CogPersistedPixelData : System.Runtime.Serialization.ISerializable {
      /// <summary>
      /// Width and height are stored separately from the pixel array, so their product, not the
      /// array length, gives the pixel count.
      /// </summary>
      int _width;
      int _height;
      /// <summary>
      /// Typed as System.Array so the element type can vary; VarType derives the bytes per pixel
      /// from it.
      /// </summary>
      System.Array _pixels;
      /// <summary>
      /// Serialization constructor; its key names must match those written by GetObjectData.
      /// SerializationInfo throws SerializationException when a key is absent.
      /// </summary>
      protected CogPersistedPixelData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {
         _width = info.GetInt32("Width");
         _height = info.GetInt32("Height");
         _pixels = (System.Array)info.GetValue("PixelData", typeof(System.Array));
      }

      /// <summary>
      /// Maps the stored bytes per pixel to an unsigned VARIANT type: 1 byte gives VT_UI1, 2 gives
      /// VT_UI2 and 4 gives VT_UI4.
      /// </summary>
      public System.Runtime.InteropServices.VarEnum VarType {
         get {
   int pixCount = _height*_width;
   // A zero width or height returns VT_UI1 before _pixels is read, so an empty image needs no
   // array at all.
   if (pixCount != 0)
   {
       // Bytes per pixel come from the array's byte count over pixel count. For example, a 10 by
       // 20 image whose array holds 800 bytes gives
       // 800 / 200 = 4 and reports VT_UI4.
       int size = _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType())/pixCount;
       // Integer division truncates, so an array that is not an exact multiple of the pixel count
       // still lands on a whole size. Fewer bytes than pixels gives 0, which is treated like
       // one byte.
       switch (size)
       {
       case 0:
       case 1:
           return VarEnum.VT_UI1;
       case 2:
           return VarEnum.VT_UI2;
       // Sizes that match no case fall out of the switch to the throw below; for example, 200
       // pixels in a 600-byte array give size 3.
       case 4:
           return VarEnum.VT_UI4;
       }
   }
   else
   {
       return VarEnum.VT_UI1;
   }

   // Reached for a computed size of 3 or of 5 and up, for example an array of 8-byte elements with
   // one element per pixel.
   throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
         }
      }

      /// <summary>
      /// Writes the three keys that the protected constructor reads back; renaming one breaks
      /// deserialization of earlier streams.
      /// </summary>
      public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {
         info.AddValue("Width", _width);
         info.AddValue("Height", _height);
         info.AddValue("PixelData", _pixels);
      }

      /// <summary>
      /// Same mapping as the switch in VarType, but it takes the pixel size directly; a negative
      /// value also throws.
      /// </summary>
      protected VarEnum VarTypeFromPixelSize(int psz) {
         switch (psz)
   {
   case 0:
   case 1:
       return(VarEnum.VT_UI1);
   case 2:
       return(VarEnum.VT_UI2);
   case 4:
       return(VarEnum.VT_UI4);
   }
   throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
      }
   }
}

namespace Cognex.VisionPro.Exceptions {
   /// <summary>
   /// The exception that is thrown when the character font is not compiled.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the character font is not compiled.")]
   public class CogOCFontNotCompiledException : CogException {

      /// <summary>
      /// Serialization constructor, needed so this serializable exception can be rebuilt from a
      /// stream; every exception class below has the same four constructors.
      /// </summary>
      protected CogOCFontNotCompiledException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      /// <summary>
      /// Keeps the causing exception as InnerException so callers can trace the underlying failure.
      /// </summary>
      public CogOCFontNotCompiledException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCFontNotCompiledException(string message) : base(message) {
      }
      /// <summary>
      /// Parameterless form, leaving the message to the base class default.
      /// </summary>
      public CogOCFontNotCompiledException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when more than one CogOCFontModel has the same Name and Instance properties.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when more than one CogOCFontModel has the same Name and Instan" +
   "ce properties.")]
   public class CogOCFontDuplicateNameInstanceException : CogException {

      /// <summary>
      /// Rebuilds the exception from SerializationInfo through the base class.
      /// </summary>
      protected CogOCFontDuplicateNameInstanceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCFontDuplicateNameInstanceException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCFontDuplicateNameInstanceException(string message) : base(message) {
      }
      public CogOCFontDuplicateNameInstanceException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when <see cref="Cognex.VisionPro.OC.CogOCFont.FontModels"/> is null or empty.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.OC.CogOCFont.FontModels" +
   "\"/> is null or empty.")]
   public class CogOCFontNoModelsException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCFontNoModelsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCFontNoModelsException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCFontNoModelsException(string message) : base(message) {
      }
      public CogOCFontNoModelsException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when a nonblank CogOCFontModel has a null Image property.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when a nonblank CogOCFontModel has a null Image propert" +
   "y.")]
   public class CogOCFontNoModelImageException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCFontNoModelImageException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCFontNoModelImageException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCFontNoModelImageException(string message) : base(message) {
      }
      public CogOCFontNoModelImageException() {
      }
   }
   /// <summary>
   /// The exception thrown when an error occurs reading or writing a NORBELOR font archive.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when an error occurs reading or writing a NORBELOR font archive" +
   ".")]
   public class CogOCFontNORBELORArchiveErrorException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCFontNORBELORArchiveErrorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCFontNORBELORArchiveErrorException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCFontNORBELORArchiveErrorException(string message) : base(message) {
      }
      public CogOCFontNORBELORArchiveErrorException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when at least one of the nonblank font
   /// models has a height or a width less than 3 pixels.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when at least one of the nonblank font models has a hei" +
   "ght or a width less than 3 pixels.")]
   public class CogOCFontModelImageTooSmallException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCFontModelImageTooSmallException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCFontModelImageTooSmallException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCFontModelImageTooSmallException(string message) : base(message) {
      }
      public CogOCFontModelImageTooSmallException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when <see cref="Cognex.VisionPro.OC.CogOCVPattern.Font"/> is null.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the <see cref=\"P:Cognex.VisionPro.OC.CogOCVPattern.F" +
   "ont\"/> property is null.")]
   public class CogOCVNoFontException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVNoFontException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVNoFontException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVNoFontException(string message) : base(message) {
      }
      public CogOCVNoFontException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when <see cref="Cognex.VisionPro.OC.CogOCVPattern.CharacterPositions"/> collection is empty.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the <see cref=\"P:Cognex.VisionPro.OC.CogOCVPatte" +
   "rn.CharacterPositions\"/> collection is empty.")]
   public class CogOCVNoCharacterPositionsException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVNoCharacterPositionsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVNoCharacterPositionsException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVNoCharacterPositionsException(string message) : base(message) {
      }
      public CogOCVNoCharacterPositionsException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when one of the character positions has a font model name and instance that is not a member of the font.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when one of the character positions has a font model na" +
   "me and instance that is not a member of the font.")]
   public class CogOCVInvalidFontModelException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVInvalidFontModelException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVInvalidFontModelException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVInvalidFontModelException(string message) : base(message) {
      }
      public CogOCVInvalidFontModelException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when no font model was found (i.e. the Status property is set to 'Failed').
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when no font model was found (i.e. the <see cref=\"P:" +
   "Cognex.VisionPro.OC.CogOCVResult.Status\"/> propert is set to \'Failed\').")]
   public class CogOCVNoFontModelFoundException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVNoFontModelFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVNoFontModelFoundException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVNoFontModelFoundException(string message) : base(message) {
      }
      public CogOCVNoFontModelFoundException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when at least one of the character positions has no font models listed for verification.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when at least one of the character positions has no fon" +
   "t models listed for verification.")]
   public class CogOCVNoFontModelsException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVNoFontModelsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVNoFontModelsException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVNoFontModelsException(string message) : base(message) {
      }
      public CogOCVNoFontModelsException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when the pattern position is not valid because of one of the following reasons: (1) Its selected
   /// space name is not a valid space of the input image's space tree, (2) Its selected space name is a nonqualified space name and
   /// more than one instance of it exists in the input image's space tree, or (3) Its selected space name is not a legal space name.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the pattern position is not valid because of one o" +
   "f the following reasons: (1) Its selected space name is not a valid space of the" +
   " input image\'s space tree, (2) Its selected space name is a nonqualified space n" +
   "ame and more than one instance of it exists in the input image\'s space tree, or" +
   " (3) Its selected space name is not a legal space name.")]
   public class CogOCVInvalidPatternPositionException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVInvalidPatternPositionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVInvalidPatternPositionException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVInvalidPatternPositionException(string message) : base(message) {
      }
      public CogOCVInvalidPatternPositionException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when the OCV pattern does not contain any nonblank models.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the OCV pattern does not contain any nonblank mode" +
   "ls.")]
   public class CogOCVNoNormalModelsException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCVNoNormalModelsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCVNoNormalModelsException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCVNoNormalModelsException(string message) : base(message) {
      }
      public CogOCVNoNormalModelsException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when the collection is empty.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the collection is empty.")]
   public class CogOCArrangerNoCharacterPositionsException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCArrangerNoCharacterPositionsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCArrangerNoCharacterPositionsException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCArrangerNoCharacterPositionsException(string message) : base(message) {
      }
      public CogOCArrangerNoCharacterPositionsException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when one of the character positions has a font model name and instance that is not a member of the font.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when one of the character positions has a font model na" +
   "me and instance that is not a member of the font.")]
   public class CogOCArrangerInvalidFontModelException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCArrangerInvalidFontModelException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCArrangerInvalidFontModelException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCArrangerInvalidFontModelException(string message) : base(message) {
      }
      public CogOCArrangerInvalidFontModelException() {
      }
   }
   /// <summary>
   /// The exception that is thrown when <see cref="Cognex.VisionPro.OC.CogOCVPattern.Font"/> is null.
   /// </summary>
   [System.Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the <see cref=\"P:Cognex.VisionPro.OC.CogOCVPattern.F" +
   "ont\"/> property is null.")]
   public class CogOCArrangerNoFontException : CogException {

      /// <summary>
      /// Serialization constructor delegating to CogException.
      /// </summary>
      protected CogOCArrangerNoFontException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) {
      }
      public CogOCArrangerNoFontException(string message, System.Exception innerException) : base(message, innerException) {
      }
      public CogOCArrangerNoFontException(string message) : base(message) {
      }
      public CogOCArrangerNoFontException() {
      }
   }
}
namespace Cognex.VisionPro.OC {

   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Provides access to the properties of an optical character font model.  This can be a normal font model which is used to inspect for the presence of a character or a blank font model which is used to inspect for the absence of any character.")]
   [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexOC.merged.xml' path='//interface[@name=""ICogOCFontModel""]/CONTENT' />")]
   [System.Serializable()]
   public partial class CogOCFontModel : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent {
      /// <summary>
      /// One factory shared by every instance; _com calls its CreateInstance whenever an instance
      /// has no native object yet.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      /// <summary>
      /// Excluded from formatter serialization because a raw pointer has no meaning in another
      /// process; state travels through GetObjectData instead.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      [System.NonSerializedAttribute()]
      protected unsafe global::ICogOCFontModel_Disp* __com;
      /// <summary>
      /// Once true, _com throws ObjectDisposedException, and so does every member that goes through
      /// it.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      protected bool __disposed;
      /// <summary>
      /// Static creator shared by the class, of the type that CreatorClass implements.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

      /// <summary>
      /// The disposed check runs first so that a disposed wrapper never creates a new native
      /// object. After that, a missing pointer is filled lazily: the result of
      /// __factory.CreateInstance is handed to attachCom before __com is returned.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      internal virtual unsafe global::ICogOCFontModel_Disp* _com() {
         if (this.__disposed)
         {
            throw new System.ObjectDisposedException("CogOCFontModel");
         }

         if (this.__com == null)
         {
            attachCom((global::ICogOCFontModel_Disp*)__factory.CreateInstance());
         }

         return this.__com;
      }

      /// <summary>
      /// Runs during deserialization: __com is still null here, so _com creates a fresh native
      /// object from the factory before the stream data is passed along with it.
      /// </summary>
      private unsafe CogOCFontModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         global::Module1.je((global::IUnknown*)this._com(), info, context);
         // Keeps this wrapper reachable until the native call has returned, so a finalizer cannot
         // release the pointer while it is still in use.
         GC.KeepAlive(this);
      }

      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogOCFontModel() {
      }

      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
      public CogOCFontModel(System.IntPtr impl) {
         SetImpl(impl);
      }

      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
         return new System.IntPtr(this._com());
      }

      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      new private void
      Dispose3() {
         this.Dispose2();
      }

      void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         // Forwards the interface call to the protected virtual method so derived classes can add
         // their own data by overriding it.
         GetObjectData(info, context);
      }

      protected virtual unsafe void
      GetObjectData(
         System.Runtime.Serialization.SerializationInfo info,
         System.Runtime.Serialization.StreamingContext context) {
         global::Module1.jd((global::IUnknown*)this._com(), info, context);
         // HasChanged is cleared only when the context includes Persistence, as when saving to a
         // file. A context holding only Clone or CrossAppDomain copies the object but leaves it
         // marked as changed.
         if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0) {
            ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
         }

         // Same keep-alive as in the constructor, holding the wrapper and its pointer until the
         // native call ends.
         GC.KeepAlive(this);
      }

      System.Object System.ICloneable.Clone() {
         // Routes ICloneable through the virtual Clone so an override in a derived class is used.
         return Clone();
      }

      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual System.Object Clone() {
         // Builds the copy through a constructor that takes an existing instance.
         return new CogOCFontModel(this);
      }

      /// <summary>
      /// Built on first request and then shared by every instance of the type.
      /// </summary>
      static StateFlagsCollection _stateFlags;

      /// <summary>
      /// Synchronized on a static method locks on the type, so two threads racing on the null check
      /// cannot both build the collection.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      static StateFlagsCollection getStateFlags() {
         if (_stateFlags == null)
         {
            _stateFlags = new StateFlagsCollection(typeof(CogOCFontModel));
         }
         return _stateFlags;
      }

      StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags {
         get {
            return getStateFlags();
         }
      }

      /// <summary>
      /// Base bit for the change flags; each flag shifts it by its own index, so flags can be ORed
      /// together. For example, SfImage is 1 &lt;&lt; 5 = 32 and SfBlankHeight is 1 &lt;&lt; 10 =
      /// 1024.
      /// </summary>
      private const long Sf0 = 1L;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Name may have changed.")]
      public const long SfName = Sf0<<0;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Instance may have changed.")]
      public const long SfInstance = Sf0<<1;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Description may have changed.")]
      public const long SfDescription = Sf0<<2;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Type may have changed.")]
      public const long SfType = Sf0<<3;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Origin may have changed.")]
      public const long SfOrigin = Sf0<<4;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Image may have changed.")]
      public const long SfImage = Sf0<<5;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageMask may have changed.")]
      public const long SfImageMask = Sf0<<6;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageMaskOffsetX may have changed.")]
      public const long SfImageMaskOffsetX = Sf0<<7;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageMaskOffsetY may have changed.")]
      public const long SfImageMaskOffsetY = Sf0<<8;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by BlankWidth may have changed.")]
      public const long SfBlankWidth = Sf0<<9;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by BlankHeight may have changed.")]
      public const long SfBlankHeight = Sf0<<10;
      private static System.Int64 forceInit;
      /// <summary>
      /// Multicast delegate holding the Changed subscribers; it is null when there are none.
      /// </summary>
      private Cognex.VisionPro.CogChangedEventHandler _changedHandler;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
         // Add and remove are synchronized on the instance, so concurrent subscriptions cannot
         // lose each other's Delegate.Combine results.
         [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            _changedHandler = (Cognex.VisionPro.CogChangedEventHandler)System.Delegate.Combine(_changedHandler, value);
         }
         [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            _changedHandler = (Cognex.VisionPro.CogChangedEventHandler)System.Delegate.Remove(_changedHandler, value);
         }
      }

      [System.Runtime.CompilerServices.SpecialName]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
         // Copying to a local first means a remove that runs after the null check cannot leave a
         // null delegate to invoke.
         Cognex.VisionPro.CogChangedEventHandler handler = _changedHandler;
         if (handler != null) {
            handler(value0, value1);
         }
      }

      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
      protected virtual void
      Dispose(
         [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
         bool disposing) {
         // True goes through Dispose3 and false calls Dispose2 directly, so both paths reach
         // Dispose2.
         if (disposing) {
            Dispose3();
         }
         else {
            Dispose2();
         }
      }

      /// <summary>
      /// Sealed, so derived classes change disposal by overriding Dispose(bool); finalization is
      /// suppressed after cleanup.
      /// </summary>
      public sealed override void Dispose() {
         this.Dispose(true);
         System.GC.SuppressFinalize(this);
      }
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
      protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
         /// <summary>
         /// Wraps the given native pointer in a new managed instance and returns a normal GCHandle
         /// to it as an IntPtr. The handle keeps the wrapper reachable until whoever receives it
         /// calls Free; until then the wrapper cannot be collected.
         /// </summary>
         public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
            return (System.IntPtr)GCHandle.Alloc(new CogOCFontModel(impl));
         }
      }
   }
}
