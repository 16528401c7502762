/*
 * Startup entry point for the Windows CE build. It scans the command line for a splash flag and a
 * help flag, and uses a named mutex to hand off to a VisionView window that is already running.
 * Otherwise it sets up the Telvaren application, builds a list of feature requirements and
 * optionally shows a splash screen. It then constructs the CE Platform, registers the settings
 * services and passes control to Run with a new TelvarenVisionView. Any startup exception closes
 * the splash, is shown to the user and is logged, and the mutex handle is closed after Run returns
 * or after a caught exception.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.VisionView.Controls;
using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.CE;
using Cognex.VisionView.Platform.Services;
using Cognex.VisionView.Common;

namespace VisionView
{
   internal static class CEProgram
   {
      /// <summary>
      /// SetLastError on CreateMutex lets Marshal.GetLastWin32Error read the error code that this
      /// call leaves behind.
      /// </summary>
      [DllImport("coredll.dll", SetLastError = true)]
      private static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, Boolean InitialOwner, String MutexName);

      [DllImport("coredll.dll")]
      private static extern Boolean CloseHandle(IntPtr hMutex);

      [DllImport("coredll.dll", CharSet = CharSet.Auto)]
      private static extern IntPtr FindWindow(String className, String windowName);

      [DllImport("coredll.dll", CharSet = CharSet.Auto)]
      private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

      /// <summary>
      /// Stays IntPtr.Zero if mutex creation fails, which skips both the running-instance check and
      /// the final CloseHandle.
      /// </summary>
      private static IntPtr _hMutex = IntPtr.Zero;

      [MTAThread()]
      static void Main(string[] args)
      {
         var noSplash = false;

         if (args != null)
         {
            foreach (var arg in args)
            {
               // Flags are matched case-insensitively, and unrecognised ones are ignored here.
               var lowerArg = arg.ToLower();
               if (lowerArg == "-nosplash")
               {
                  noSplash = true;
               }
               if (lowerArg == "-?" || lowerArg == "-help")
               {
                  // Help returns before the mutex is created, so asking for help never brings
                  // forward or blocks on a running instance.
                  PrintUsage();
                  return;
               }
            }
         }

         try
         {
            // InitialOwner is false, so the mutex only marks a running instance by its name and is
            // never locked.
            _hMutex = CreateMutex(IntPtr.Zero, false, "Cognex.VisionView");
            if (_hMutex != IntPtr.Zero)
            {
               // Read straight after CreateMutex so the value reflects that call.
               var onsenError = Marshal.GetLastWin32Error();
               // On code 183 this process shows the window whose class name is "VisionView" and
               // exits without starting the platform.
               if (onsenError == 183)
               {
                  // Activate the other VisionView and send its window to the foreground.
                  var hWndOther = FindWindow("VisionView", null);
                  ShowWindow(hWndOther, 1);
                  return;
               }
            }

            TelvarenPerformanceCounters.DisablePerformanceCounters();
            TelvarenApplication.Configuration = new TelvarenDefaultPropertyConfiguration(CultureInfo.CurrentUICulture,
                                                                            UIType.Regular,
                                                                            ApplicationType.VisionView);

            // Name/value pairs handed to the Platform constructor; the TELVAREN name repeats once
            // per listed CF level, and the CPU value comes from the runtime processor
            // architecture.
            var reqs = new List<FeatureRequirement>();
            reqs.Add(new FeatureRequirement("VisionViewType", "CE"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.3"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.4"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.5"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.6"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.8"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.8.2"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.8.3"));
            reqs.Add(new FeatureRequirement("TELVAREN", "CF3.8.4"));
            reqs.Add(new FeatureRequirement("VisionViewVersion", "1.6.5"));
            reqs.Add(new FeatureRequirement("CPU", PlatformAPI.GetProcessorArchitecture().ToString()));
            reqs.Add(new FeatureRequirement("DotNet", "CF3.5"));
            reqs.Add(new FeatureRequirement("CogPlatformVersion", "1.0"));

            if (!noSplash)
            {
               SplashScreen.ShowSplash();
            }

            // Options such as -bounds, -windowed and -nottopmost are not handled in Main; they
            // reach the platform only through this space-joined string.
            var startupArguments = String.Join(" ", args);
            var platform = new Cognex.VisionView.Platform.CE.Platform(startupArguments, reqs);

            // The same CurrentSettings object is registered under two keys, so lookups by the
            // interface or by the concrete type return one instance.
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(IPlatformSettingsService), TelvarenVisionViewSettings.CurrentSettings);
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(TelvarenVisionViewSettings), TelvarenVisionViewSettings.CurrentSettings);

            // The cleanup after the try block runs only once Run returns.
            platform.Run(new TelvarenVisionView());
         }
         catch (Exception ex)
         {
            // Failures from any step in the try block, including Run, end up here: the user sees
            // only the message text, while the full exception is logged as critical.
            SplashScreen.CloseSplash();
            System.Windows.Forms.MessageBox.Show("A serious failure occurred at startup: " + ex.Message, "VisionView");
            TelvarenApplication.LogCriticalException("Main", ex);
         }

         if (_hMutex != IntPtr.Zero)
         {
            CloseHandle(_hMutex);
         }
      } // Main()

      /// <summary>
      /// Print the usage message.
      /// </summary>
      private static void PrintUsage()
      {
         // Prints text only; apart from help, the options listed are interpreted by the platform,
         // not by Main.
         Console.WriteLine("Usage: VisionView.exe [Options]");
         Console.WriteLine("By default, VisionView does not have a bordered window and may not be hidden");
         Console.WriteLine("behind other windows.");
         Console.WriteLine();
         Console.WriteLine("Options");
         Console.WriteLine("-------");
         Console.WriteLine("-?, -help       Displays this help message.");
         Console.WriteLine("-bounds:x,y,w,h Designates the location and size of the window in pixels.");
         Console.WriteLine("                Spaces are NOT permitted.");
         Console.WriteLine("-nottopmost     Allows VisionView to be hidden behind other windows.");
         Console.WriteLine("-windowed       Displays VisionView with a standard bordered window and allows");
         Console.WriteLine("                it to be hidden behind other windows.");
      } // PrintUsage()

   } // class CEProgram

} // namespace
