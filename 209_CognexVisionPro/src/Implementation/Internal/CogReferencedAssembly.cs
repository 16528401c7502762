/*
 * Records where a referenced assembly lives as a file name plus one of three directory kinds: the
 * .NET Framework folder for the running runtime and bitness, a VisionPro ReferencedAssemblies
 * folder found through environment variables, or an explicit custom folder. Only custom
 * directories are stored; the other two kinds are recomputed by the static path properties each
 * time DirectoryPath is read. Paths keep their %VARIABLE% tokens, and the Expanded members expand
 * them and then normalize with RegularizePath, which the comparison helpers also use. A separate
 * extension tests whether a SerializationInfo holds a named entry.
 */
using System.IO;
using System.Reflection;
#region Using directives
using System.Runtime.Serialization;
using System;
using System.Security.Permissions;
#endregion
  namespace Cognex.VisionPro.Implementation.Internal
  {
    #region Class CogReferencedAssembly (public)
    /// <summary>
    /// This class's sole purpose is as an assembly walker that displays
    /// information about the assemblies that the walked assembly has
    /// dependencies on.  It is not meant for other use.
    /// </summary>
    /// 
    ///<supplement name="VisionPro Foundation.NET" version="6.0.0">
    ///
    ///<!--padding-->
    ///<header span="3,1"/>
    ///
    ///</supplement>
    [Serializable]
    public class CogReferencedAssembly : CogSerializableObjectBase
    {
      private string _name;
      /// <summary>
      /// Set only for the Custom kind and stays null otherwise, because the other kinds derive
      /// their directory on demand.
      /// </summary>
      private string _dirPath;
      #region Constructors
      /// <summary>
      /// Chooses which branch DirectoryPath takes.
      /// </summary>
      CogReferencedAssemblyPathConstants _pathEnum;
      public CogReferencedAssembly(string name, string dirPath,
        CogReferencedAssemblyPathConstants pathEnum)
      {
        if( name == null )
        {
          throw new ArgumentNullException("Assembly name must not be NULL.");
        }

        // A directory is required only for Custom; for System and VisionPro any dirPath passed in
        // is ignored.
        if( dirPath == null && pathEnum==CogReferencedAssemblyPathConstants.Custom )
        {
          throw new ArgumentNullException("Assembly dirPath must not be NULL.");
        }
        _name = name;
        _pathEnum = pathEnum;
        // Stored normalized, so " C:/Libs/ " becomes "C:\Libs".
        if( pathEnum == CogReferencedAssemblyPathConstants.Custom )
          _dirPath = RegularizePath(dirPath);
      }
      #endregion
      public CogReferencedAssembly(Assembly assembly)
      {
        if( assembly == null )
        {
          throw new ArgumentNullException("Assembly must not be NULL.");
        }
        // Takes the text after the last backslash, so "C:\App\Foo.dll" gives "Foo.dll".
        _name = LocationToName(assembly.Location);
        // The VisionPro test runs before the Microsoft test, so an assembly that matched both
        // would be classed as VisionPro.
        if(CogTypeResolveUtils.IsVisionProAssembly(assembly.FullName))
        {
          _pathEnum = CogReferencedAssemblyPathConstants.VisionPro;
          return;
        }
        else if(CogTypeResolveUtils.IsMicrosoftAssembly(assembly.FullName))
        {
          _pathEnum = CogReferencedAssemblyPathConstants.System;
          return;
        }
        _pathEnum = CogReferencedAssemblyPathConstants.Custom;
        // For "C:\App\Foo.dll" this stores "C:\App".
        _dirPath = RegularizePath(LocationToDir(assembly.Location));
      }    

      public CogReferencedAssembly(SerializationInfo info, StreamingContext context) : base(info,context)
      {
      }
      #region Public properties
      public string Name
      {
        get
        {
          return _name;
        }
      }
      public string DirectoryPath
      {
        get
        {
          // Any value outside the three known kinds falls through to an empty string.
          switch(_pathEnum)
          {
          case CogReferencedAssemblyPathConstants.System:
            return SystemPath;
          case CogReferencedAssemblyPathConstants.VisionPro:
            return VisionProPath;
          case CogReferencedAssemblyPathConstants.Custom:
            return _dirPath;
          }

          return String.Empty;
        }
      }
      public string FullName
      {
        get
        {
          // The result still holds unexpanded tokens, e.g.
          // "%VPRO_ROOT%\ReferencedAssemblies\Foo.dll".
          return Path.Combine(DirectoryPath,_name);
        }
      }
      public string ExpandedDirectoryPath
      {
        get
        {
          // Expansion comes before normalization so that separators inside the substituted
          // variable values are normalized too.
          return RegularizePath(
            Environment.ExpandEnvironmentVariables(DirectoryPath));
        }
      }
      public string ExpandedFullName
      {
        get
        {
          return Path.Combine(ExpandedDirectoryPath,_name);
        }
      }
      public CogReferencedAssemblyPathConstants DirectoryPathType
      {
        get
        {
          return _pathEnum;
        }
      }
      #endregion
      #region Public static properties

      public static string SystemPath
      {
        get
        {
          // The core library's runtime version string, e.g. "v4.0.30319", names the framework
          // folder, giving "%SYSTEMROOT%\Microsoft.NET\Framework64\v4.0.30319" in a 64-bit
          // process.
          string dotNetVersion = Assembly.GetAssembly(typeof(Object)).ImageRuntimeVersion;
          // A pointer size of 8 bytes means the process runs as 64-bit, which selects the
          // Framework64 folder.
          bool is64BitProcess = (IntPtr.Size == 8);
          if(is64BitProcess == false)
          {
            return @"%SYSTEMROOT%\Microsoft.NET\Framework\" + dotNetVersion;
          }
          else
          {
            return @"%SYSTEMROOT%\Microsoft.NET\Framework64\" + dotNetVersion;
          }
        }
      }
      public static string VisionProPath
      {
        get
        {
          // Three candidates are tried in order: VPRO_ROOT\ReferencedAssemblies, VPRO_ROOT\exe or
          // exe_x64\ReferencedAssemblies, then ROOT_VX\exe or exe_x64\ReferencedAssemblies.
          // Existence is checked on the expanded path, but the token form is returned.
          string vProRoot = System.Environment.GetEnvironmentVariable("VPRO_ROOT");

          string dynamicsProjectDirName;
          bool is64BitProcess = (IntPtr.Size == 8);
          if (is64BitProcess == false)
          {
            dynamicsProjectDirName = "exe";
          }
          else
          {
            dynamicsProjectDirName = @"exe_x64";
          }

          if (vProRoot != null)
          {
            string referencedAssembliesDir = Path.Combine("%VPRO_ROOT%",@"ReferencedAssemblies");

            if (Directory.Exists(System.Environment.ExpandEnvironmentVariables(referencedAssembliesDir)))
            {
              return referencedAssembliesDir;
            }
            else
            {
              referencedAssembliesDir = Path.Combine(
                "%VPRO_ROOT%", dynamicsProjectDirName + @"\ReferencedAssemblies");
              if (Directory.Exists(System.Environment.ExpandEnvironmentVariables(referencedAssembliesDir)))
              {
                return referencedAssembliesDir;
              }
            }
          }

          string vxRoot = System.Environment.GetEnvironmentVariable("ROOT_VX");
          if (vxRoot != null)
          {
            string referencedAssembliesDir = Path.Combine(
              "%ROOT_VX%", dynamicsProjectDirName + @"\ReferencedAssemblies");
            if (Directory.Exists(System.Environment.ExpandEnvironmentVariables(referencedAssembliesDir)))
            {
              return referencedAssembliesDir;
            }
          }

          // ApplicationException means neither variable is set; DirectoryNotFoundException means a
          // variable was set but no candidate folder exists.
          if ((vProRoot == null) && (vxRoot == null))
            throw new ApplicationException("VPRO_ROOT environment variable not found");
          else
            throw new DirectoryNotFoundException("The directory (" +
            Path.Combine("%VPRO_ROOT%", @"ReferencedAssemblies") + ") does not exist.");
        }
      }
      public static string ExpandedSystemPath
      {
        get
        {
          return RegularizePath(Environment.ExpandEnvironmentVariables(SystemPath));
        }
      }
      public static string ExpandedVisionProPath
      {
        get
        {
          return RegularizePath(Environment.ExpandEnvironmentVariables(VisionProPath));
        }
      }
      #endregion
      #region Public static methods

      /// <summary>
      /// Compares case-insensitively after expanding and normalizing both sides, so
      /// "%SYSTEMROOT%/Microsoft.NET/Framework/v4.0.30319/" matches the expanded system path.
      /// </summary>
      public static bool EqualsSystemPath(string path)
      {
        string path2 = RegularizePath(Environment.ExpandEnvironmentVariables(path));
        return (String.Compare(ExpandedSystemPath,path2,true) == 0);
      }
      /// <summary>
      /// Can throw whatever VisionProPath throws when no VisionPro folder is found.
      /// </summary>
      public static bool EqualsVisionProPath(string path)
      {
        string path2 = RegularizePath(Environment.ExpandEnvironmentVariables(path));
        return (String.Compare(ExpandedVisionProPath,path2,true) == 0);
      }

      /// <summary>
      /// Converts '/' to '\', trims surrounding whitespace, then strips every trailing separator,
      /// so "C:\" becomes "C:". A null path throws NullReferenceException.
      /// </summary>
      public static string RegularizePath(string path)
      {
        string temp = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        return temp.Trim().TrimEnd(Path.DirectorySeparatorChar);
      }
      /// <summary>
      /// Returns true only if fullname points to a valid .NET assembly.
      /// Returns false if it is not a valid .NET assembly.
      /// </summary>
      public static bool IsValidAssembly(string fullName)
      {
        // GetAssemblyName reads the file's assembly metadata without loading it, and any failure,
        // such as a missing file or a native DLL, yields false.
        try
        {
          AssemblyName assemblyName = AssemblyName.GetAssemblyName(fullName);
        }
        catch
        {
          return false;
        }
        return true;
      }
      #endregion
      #region Private methods
      /// <summary>
      /// Splits only on backslash; with no backslash, or one only at index 0, the whole location is
      /// returned unchanged.
      /// </summary>
      private static string LocationToDir(string location)
      {
        int idx = location.LastIndexOf('\\');
        if(idx > 0)
          return location.Substring(0,idx);
        else
          return location;
      }    
      /// <summary>
      /// Uses the same backslash rule as LocationToDir, so a location without one is returned whole
      /// as the name.
      /// </summary>
      private static string LocationToName(string location)
      {
        int idx = location.LastIndexOf('\\');
        if(idx > 0)
          return location.Substring(idx+1);
        else
          return location;
      }
      #endregion
    }
    #endregion
    #region Class CogSerializationExtensions (public)
    /// <exclude/>
    public static class CogSerializationExtensions
    {
      /// <summary>
      /// Checks if given SerializationInfo contains value with given name.
      /// This is more sofisticated improvement from GetValue(name, typeof(object)) since
      /// it distinguishes between name is not found (then it returns false) and
      /// value actually exists but it is null since object is reference type.
      /// </summary>
      static public bool ContainsName(this SerializationInfo info, String name)
      {
        // A linear scan that uses exact, case-sensitive matching on entry names.
        SerializationInfoEnumerator iter = info.GetEnumerator();
        while(iter.MoveNext())
          if(iter.Current.Name == name)
            return true;
        return false;
      }
    }
    #endregion
  }
