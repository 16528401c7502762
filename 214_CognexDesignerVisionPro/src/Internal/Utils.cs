/*
 * Builds the folder path for a named VisionPro style under the Program Files directory.
 */
using System;
using System.ComponentModel;
using NLog;

namespace Cognex.Designer.VisionPro.Internal
{
   #pragma warning disable 1591

   internal sealed class Utils
   {
      //
      // static members
      //
      private static readonly Logger logger = Cognex.Designer.Core.SystemLog.GetLogger("Cognex.Designer.VisionPro.Internal.Utils");

      /// <summary>
      /// The private constructor keeps this static-only helper from being instantiated.
      /// </summary>
      private Utils()
      {
      }

      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1801:ReviewUnusedParameters", Justification = "Maintain API")]
      public static string GetVProRef(string name)
      {
         // The name is appended right after "Cognex VisionPro " with no separator. If PROGRAMFILES
         // is unset, the null is concatenated as empty, so the path starts with a backslash.
         var earlierPath = System.Environment.GetEnvironmentVariable("PROGRAMFILES") + @"\Cognex\VisionPro Styles\Cognex VisionPro " + name;
         return earlierPath;
      }
   }
   #pragma warning restore 1591
}
