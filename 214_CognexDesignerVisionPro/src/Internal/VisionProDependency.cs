/*
 * Registers the Program Files folder for the "VisionPro64" dependency path with DependencyManager
 * once per process. A 32-bit process on a 64-bit OS gets the x86 folder.
 */
using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Internal;
using NLog;

namespace Cognex.Designer.VisionPro.Internal
{
   #pragma warning disable 1591

   /// <summary>
   /// VisionPro dependency information.
   /// </summary>
   public sealed class VisionProDependency
   {
      /// <summary>
      /// ExpandEnvironmentVariables leaves "%ProgramFiles(x86)%" unchanged if that variable is not
      /// defined.
      /// </summary>
      private static readonly string s_programFiles86Path = Environment.ExpandEnvironmentVariables(@"%ProgramFiles(x86)%");
      private static readonly string s_programFilesPath = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%");
      private static readonly Logger logger = Cognex.Designer.Core.SystemLog.GetCurrentClassLogger();
      /// <summary>
      /// Set only after registration completes, so later Register calls return without registering
      /// again.
      /// </summary>
      private static bool s_registered;

      private VisionProDependency()
      {
      }

      /// <summary>
      /// Register VisionPro dependency.
      /// </summary>
      public static void Register()
      {
         if (s_registered)
         {
            return;
         }
         logger.Trace("Registering VisionPro dependency path.");
         // Only the combination of a 64-bit OS and a 32-bit process selects the x86 folder. Every
         // other combination uses the native ProgramFiles folder.
         if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
         {
            DependencyManager.RegisterDependencyPath("VisionPro64", s_programFiles86Path);
         }
         else
         {
            DependencyManager.RegisterDependencyPath("VisionPro64", s_programFilesPath);
         }
         s_registered = true;
      }
   }
   #pragma warning restore 1591

}
