using Cognex.Designer.Sequences;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
   #pragma warning disable 1591

   /// <summary>
   /// This pin works only when the context of a VisionPro Tool block toolset
   /// </summary>
   internal class ToolBlockPin : Pin
   {
      /// <summary>
      /// Correspond to the input or output image terminal name we want to process
      /// </summary>
      public string TerminalName { get; set; }

      /// <summary>
      /// The image that the pin is processing
      /// </summary>
      public ICogImage Image  { get; set; }
      }
}
