using System;
using System.Runtime.Serialization;
namespace Cognex.VisionPro3D
{
   /// <summary>The exception that is thrown when the image file is not appropiate for 3D rendering.</summary>
   [Serializable()]
   [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The exception that is thrown when the image file is not appropiate for 3D rendering.")]
   public class Cog3DImageRenderException : Cognex.VisionPro.Exceptions.CogException
   {
      /// <summary>The exception that is thrown when the image file is not appropiate for 3D rendering.</summary>
      public Cog3DImageRenderException() : base() { }
      /// <summary>The exception that is thrown when the image file is not appropiate for 3D rendering.</summary>
      public Cog3DImageRenderException(string message) : base(message) { }
      /// <summary>The exception that is thrown when the image file is not appropiate for 3D rendering.</summary>
      public Cog3DImageRenderException(string message, Exception innerException) : base(message, innerException) { }
      /// <summary>The exception that is thrown when the image file is not appropiate for 3D rendering.</summary>
      protected Cog3DImageRenderException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
   }
}
