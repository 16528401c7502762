using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace Cognex.VisionPro.DLRuntime{
/// <summary>
/// Nothing in this class runs until a member is touched, so callers must invoke Check before any
/// code that needs Cognex.VisionPro assemblies is jitted.
/// </summary>
internal class CogDLRuntimeCompatibility
{
  // Redirects resolution of Cognex.VisionPro assemblies to the installation found through VPRO_ROOT.
  static CogDLRuntimeCompatibility ()
  {
    // A static constructor runs once per AppDomain, so the handler is attached only once however
    // often Check is called.
    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveVProAssembly);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)] // to ensure jitting does not inline it, thus avoid calling it first in the static ctor
  internal static void Check ()
  {
     // calling this method runs the static constructor, which hooks up the AssemblyResolve handler
     // needed to resolve Cognex.VisionPro; it is kept separate so that jitting a caller does not
     // try to resolve Cognex.VisionPro before the handler is in place.
  }
  static Assembly ResolveVProAssembly(object sender, ResolveEventArgs e)
  {
      // The event supplies a full display name such as "Name, Version=..., Culture=...,
      // PublicKeyToken=..."; only the simple name before the first comma is used to build the file
      // name.
      string[] assemblyName = e.Name.Split(',');
       
      if (assemblyName.Length < 1)
      {
        return null;
      }
      string name = assemblyName[0];
      
      // Returning null leaves any other assembly to the next handler or to the default load
      // failure.
      if (!name.StartsWith("Cognex.VisionPro"))
      {
        return null;
      }
      
      string envVar = Environment.GetEnvironmentVariable("VPRO_ROOT");
      if (null == envVar)
      {
        return null;  // this will throw a FileNotFoundException if we don't
      }

      string newVisionPro;
      string exeDir;
      string referencedAssemblyDir = Path.Combine(envVar, "ReferencedAssemblies");

      // A ReferencedAssemblies folder directly under VPRO_ROOT takes precedence; when it exists,
      // the bitness-specific folders are never searched, even if the file is missing from it.
      if (Directory.Exists(referencedAssemblyDir) == true)
      {
        string actualFile = Path.Combine(referencedAssemblyDir, name + ".dll");
        if (File.Exists(actualFile) == false)
        {
          return null;
        }

        return System.Reflection.Assembly.LoadFrom(actualFile);
      }
      else
      {
        // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the folder chosen matches
        // the bitness of the running process.
        if ( IntPtr.Size == 8 ) // if running a 64 bit process
        {
          // look for 64 bit assemblies
          exeDir = "exe_x64";
        }
        else 
        {
          // running 32 bit
          exeDir = "exe";
        }   
        newVisionPro = Path.Combine(envVar, exeDir, "ReferencedAssemblies", name+".dll");
        if (!File.Exists(newVisionPro))
        {
          return null;  // this will throw a FileNotFoundException if we don't
        }
        return System.Reflection.Assembly.LoadFrom(newVisionPro);
      }
  }
}
}
