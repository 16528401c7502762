/*
 * Entry point for both modes. Main first records which Visual Studio versions are installed by
 * probing their DTE ProgIDs. With no arguments it hides the console and runs MainForm; otherwise
 * it parses flags and works from the command line. Both modes go through callCreateVProTab, which
 * starts an automation instance of the chosen version and hands it to a VProTab that adds or
 * removes the controls. The instance is then quit. The static fields mVSversions, refPath,
 * refPath32 and myMainForm are shared with MainForm, so detection and flag parsing must happen
 * before the form or any install call reads them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using EnvDTE;
using EnvDTE80;
using Microsoft.Win32;

namespace VProTabWizard
{
    static class Program
    {
      /// <summary>
      /// Paths set by -q and -p, which MainForm also reads. When they are null or empty, callers
      /// fall back to VPRO32_ROOT or VPRO_ROOT.
      /// </summary>
      public static string refPath32;
      public static string refPath;
      /// <summary>
      /// Passed to every VProTab that callCreateVProTab creates. It stays null in pure command-line
      /// runs.
      /// </summary>
      public static MainForm myMainForm;
      /// <summary>
      /// Set to false in Main when Console.Clear throws. The Enter prompts are then skipped so
      /// nothing waits for input.
      /// </summary>
      static bool isConsole = true;

      /// <summary>
      /// Maps version keys to display names. The keys are the same three that
      /// getVisualStudioVersion probes, so MainForm can index this with any detected version.
      /// </summary>
      private static Dictionary<string, string> mSupportedVSVersions = new Dictionary<string, string>() {{"12.0", "Visual Studio 2013"},
                                                                                                          {"14.0", "Visual Studio 2015"},
                                                                                                          {"15.0", "Visual Studio 2017"}};
      /// <summary>
      /// Main uses these to hide the console window while the GUI runs and to show it again
      /// afterwards.
      /// </summary>
      [DllImport("user32.dll")]
      static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
      [DllImport("user32.dll")]
      static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

      public static Dictionary<string, string> SupportedVSVersions
      {
        get
        {
          return mSupportedVSVersions;
        }
      }


      /// <summary>
      /// Detected version keys in ascending order, filled at the start of Main. Both the form and
      /// callCreateVProTab read this list.
      /// </summary>
      public static List<string> mVSversions = new List<string>();

      /// <summary>
      /// Prints the help in two pages and waits for Enter between them when a console exists. The
      /// builder is emptied and reused for the second page.
      /// </summary>
      private static void usage()
      {
        System.Text.StringBuilder usage = new System.Text.StringBuilder();
        usage.AppendLine("To start the GUI installer execute CreateVProTab without parameters:");
        usage.AppendLine("");
        usage.AppendLine("\tCreateVProTab.exe");
        usage.AppendLine("");
        usage.AppendLine("To install VisionPro controls for a specific Visual Studio version in command line mode:");
        usage.AppendLine("\t");
        usage.AppendLine("\tCreateVProTab.exe -v<version> [-p<path>] [-q<path>]");
        usage.AppendLine("");
        usage.AppendLine("To uninstall VisionPro controls from all or from a specific Visual Studio version:");
        usage.AppendLine("");
        usage.AppendLine("\tCreateVProTab.exe -u [-v<version>]");
        usage.AppendLine("");
        usage.AppendLine("Parameters:");
        usage.AppendLine("");
        usage.AppendLine("   -v: \tVisual Studio version number. Use");
        usage.AppendLine("                v12.0 for Visual Studio 2013.");
        usage.AppendLine("                v14.0 for Visual Studio 2015.");
        usage.AppendLine("                v15.0 for Visual Studio 2017.");
        usage.AppendLine("           If not used but -p or -q is passed the GUI will start.");
        usage.AppendLine("   -p:     Location of VisionPro binaries (optional).");
        usage.AppendLine("   -q:     Location of 32-bit VisionPro binaries on 64-bit OS (optional).");
        usage.AppendLine("   -u:     Use for uninstall controls from all versions of Visual Studio.");
        usage.AppendLine("           If a -v parameter is added, the utility will only remove");
        usage.AppendLine("           the controls from the specified version.");
        usage.AppendLine("");
        usage.AppendLine("");
        usage.AppendLine("Please press Enter to continue...");
        Console.Write(usage);
        if (isConsole)
        {
          Console.ReadLine();
        }
        usage.Length = 0;
        usage.AppendLine("");
        usage.AppendLine("Examples:");
        usage.AppendLine("");
        usage.AppendLine("Install VisionPro controls for Visual Studio 2015:");
        usage.AppendLine("");
        usage.AppendLine("\tCreateVProTab.exe -v14.0");
        usage.AppendLine("");
        usage.AppendLine("Uninstall from Visual Studio 2015 :");
        usage.AppendLine("");
        usage.AppendLine("\tCreateVProTab.exe -u -v14.0");
        usage.AppendLine("");
        usage.AppendLine("Uninstall from all installed versions of Visual Studio :");
        usage.AppendLine("");
        usage.AppendLine("\tCreateVProTab.exe -u");
        usage.AppendLine("");
        Console.Write(usage);
        usage.Length = 0;
      }

      /// <summary>
      /// A version counts as installed when HKEY_CLASSES_ROOT has its
      /// VisualStudio.DTE.&lt;version&gt; key, which is the same ProgID that callCreateVProTab
      /// later instantiates.
      /// </summary>
      static void getVisualStudioVersion()
      {
        if (Registry.ClassesRoot.OpenSubKey("VisualStudio.DTE.12.0") != null)
        {
          mVSversions.Add("12.0");
        }

        if (Registry.ClassesRoot.OpenSubKey("VisualStudio.DTE.14.0") != null)
        {
          mVSversions.Add("14.0");
        }
        if (Registry.ClassesRoot.OpenSubKey("VisualStudio.DTE.15.0") != null)
        {
          mVSversions.Add("15.0");
        }
      }

      /// <summary>
      /// Returns an empty string on success and error text otherwise, so callers can join the
      /// results of several calls and test for empty. The remove flag chooses RemoveAll over
      /// AddAll.
      /// </summary>
      public static string callCreateVProTab(String devNumber, String refPath, bool remove)
      {
        if (mVSversions.Count < 1)
        {
          // No VS supported version found
          return "ERROR: No supported version of Visual Studio was detected on your machine.";
        }

        // A version not detected here, such as 16.0 or an empty string, is refused before any
        // automation instance starts.
        if (mVSversions.IndexOf(devNumber) <= -1)
        {
          return string.Format("ERROR: Wrong Visual Studio version ({0})!", devNumber);
        }

        VProTab ExtVproTab = new VProTab(myMainForm);
        ExtVproTab.devNumber = devNumber;
        ExtVproTab.refPath = refPath;
        ExtVproTab.remove = remove;
        string result = string.Empty;

        try
        {
          // Register runs before the instance is created. If creation throws, for example because
          // the ProgID is unregistered and GetTypeFromProgID yields null, the catch calls Revoke.
          ExtVproTab.Register();
          VProTab.dteObject = Activator.CreateInstance(Type.GetTypeFromProgID("VisualStudio.DTE." + ExtVproTab.devNumber), true) as EnvDTE.DTE;
          if (VProTab.dteObject == null)
          {
            return "ERROR: Cannot find EnvDTE.";
          }
        }
        catch
        {
          ExtVproTab.Revoke();
          GC.Collect();
          GC.WaitForPendingFinalizers();
          return "ERROR: Cannot find EnvDTE.";
        }

        try
        {
          ExtVproTab.toolboxWindow = VProTab.dteObject.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}");
          if (ExtVproTab.remove)
          {
            result = ExtVproTab.RemoveAll();
          }
          else
          {
            result = ExtVproTab.AddAll();
          }
        }
        finally
        {
          // Once the instance exists, these cleanup steps run even if AddAll or RemoveAll throws.
          // The forced collection and the finalizer wait release leftover COM wrappers before the
          // next version is processed.
          VProTab.dteObject.Quit();
          Marshal.ReleaseComObject(VProTab.dteObject);
          ExtVproTab.Revoke();
          GC.Collect();
          GC.WaitForPendingFinalizers();
        }

        return result;
      }


      [STAThread]
      static void Main(string[] args)
      {
        // Verify Visual Studio version called
        mVSversions.Clear();
        getVisualStudioVersion();

      // Hide the current console window.
      Console.Title = "CreateVProTabConsole";
      try
      {
        // Console.Clear throws when there is no usable console, such as with redirected output.
        // That case switches off the Enter prompts.
        Console.Clear();
      }
      catch (Exception)
      {
        isConsole = false;
      }

      

      // No command line args passes, Launch the GUI
      if (args.Length < 1)
      {
        // The console title set above lets FindWindow locate this window by its caption.
        // ShowWindow 0 hides it while the form runs, and 1 shows it again after Application.Run
        // returns.
        IntPtr handle = FindWindow(null, "CreateVProTabConsole");
        ShowWindow(handle, 0);

        // Start WinForms part of the app.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        myMainForm = new MainForm();
        Application.Run(myMainForm);

        ShowWindow(handle, 1);
      }
      // Iterate through all of the args and run in Command Line mode
      else
      {
        string devNumber = "";
        bool remove = false;
        for (int i = 0; i < args.Length; i++)
        {
          string curParam = args[i];
          // An argument shorter than two characters cannot hold a flag, so the run ends with the
          // help text.
          if (curParam.Length < 2)
          {
            if (isConsole)
            {
              Console.Clear();
            }
            Console.WriteLine("ERROR: Wrong argument(s)!");
            Console.WriteLine("");
            usage();
            return;
          }
          // Flags are matched on their first two characters, ignoring case, and the value follows
          // with no space. For example, -v14.0 gives devNumber 14.0 and -PD:\x gives refPath D:\x.
          // A repeated flag overwrites the earlier value.
          string swParam = curParam.Substring(0, 2).ToLower();
          switch (swParam)
          {
            case "-u":
              {
                remove = true;
                break;
              }
            case "-v":
              {
                devNumber = curParam.Substring(2, curParam.Length - 2);
                break;
              }
            case "-p":
              {
                refPath = curParam.Substring(2, curParam.Length - 2);
                break;
              }
            case "-q":
              {
                refPath32 = curParam.Substring(2, curParam.Length - 2);
                break;
              }
            case "-h":
              {
                if (isConsole)
                {
                  Console.Clear();
                }
                usage();
                return;
              }
            default:
              {
                if (isConsole)
                {
                  Console.Clear();
                }
                Console.WriteLine("ERROR: Wrong argument(s)!");
                Console.WriteLine("");
                usage();
                return;
              }
          }
        }

        // -u without -v uninstalls from every detected version using only the -p path, which may
        // be null. Each version reports its own result.
        if (remove && string.IsNullOrEmpty(devNumber))
        {
          foreach (string val in mVSversions)
          {
            string result = callCreateVProTab(val, refPath, remove);
            if (string.IsNullOrEmpty(result))
            {
              Console.WriteLine("Uninstall was successful (Visual Studio version {0})", val);
            }
            else
            {
              Console.WriteLine(result);
            }
          }
        }
        else if (!remove && (!string.IsNullOrEmpty(refPath)) && string.IsNullOrEmpty(devNumber))
        {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          myMainForm = new MainForm();
          Application.Run(myMainForm);
        }
        else if (mVSversions.IndexOf(devNumber) > -1)
        {
          string allResults = "";
          if (!string.IsNullOrEmpty(refPath))
          {
            allResults = callCreateVProTab(devNumber, refPath, remove);
          }
          else if (Environment.GetEnvironmentVariable("VPRO_ROOT") != null)
          {
            allResults = callCreateVProTab(devNumber, Environment.GetEnvironmentVariable("VPRO_ROOT"), remove);
          }

          if (!string.IsNullOrEmpty(refPath32))
          {
            allResults += callCreateVProTab(devNumber, refPath32, remove);
          }
          else if (Environment.GetEnvironmentVariable("VPRO32_ROOT") != null)
          {
            allResults += callCreateVProTab(devNumber, Environment.GetEnvironmentVariable("VPRO32_ROOT"), remove);
          }

          if (string.IsNullOrEmpty(allResults))
          {
            // Action succeeded
            if (remove)
            {
              Console.WriteLine("Uninstall was successful");
            }
            else
            {
              Console.WriteLine("Install was successful");
            }
          }
          else
          {
            // Display Error returned
            Console.WriteLine(allResults);

            Console.WriteLine("Please press Enter to continue...");
            if (isConsole)
            {
              Console.ReadLine();
            }
          }
        }
        else
        {
          // Reached when -v names a version that was not detected, or when no -v was given outside
          // the cases above. For example, -v16.0 prints Wrong Visual Studio version (16.0).
          Console.WriteLine("ERROR: Wrong Visual Studio version ({0})!", devNumber);
          Console.WriteLine("Please press Enter to continue...");
          if (isConsole)
          {
            Console.ReadLine();
          }
        }
      }
      return;
            
    }
  }
}
