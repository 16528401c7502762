/*
 * Turns assembly metadata into one common shape of names, paths and a category. The metadata can
 * come from a Mono.Cecil AssemblyDefinition or from a loaded reflection Assembly. Two instances
 * count as equal when their full names match or their file paths match, ignoring case.
 */
using System;
using System.IO;
using System.Reflection;

using Mono.Cecil;


namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class CustomAssemblyDefinition
    {

        public CustomAssemblyDefinition(AssemblyDefinition ad, string categoryName, bool isExternal)
        {
            // The path is taken from the main module, and the other names are derived from it and
            // from the assembly name.
            FullName = ad.FullName;
            AssemblyPath = ad.MainModule.FullyQualifiedName;
            AssemblyDllFileName = Path.GetFileName(AssemblyPath);
            AssemblyFileName = ad.Name.Name;
            CategoryName = categoryName;
            IsExternal = isExternal;
        }

        public CustomAssemblyDefinition(Assembly res)
        {
            AssemblyPath = res.Location;
            AssemblyFileName = res.GetName().Name;
            AssemblyDllFileName = Path.GetFileName(AssemblyPath);
            // Assemblies built from reflection always get this category and are never marked
            // external.
            CategoryName = "ExternalAssembly";
            FullName = res.FullName;
            IsExternal = false;
        }

        public string AssemblyDllFileName { get; private set; }
        /// <summary>
        /// External assemblies report their full path and others only the file name. For example,
        /// "C:\libs\Foo.dll" gives that whole path when external and "Foo.dll" otherwise.
        /// </summary>
        public string AssemblyDllName => IsExternal ? AssemblyPath : Path.GetFileName(AssemblyPath);
        public string AssemblyFileName { get; private set; }
        public string AssemblyPath { get; private set; }
        public string CategoryName { get; private set; }
        public string FullName { get; private set; }
        public bool IsExternal { get; private set; }

        public bool Equals(CustomAssemblyDefinition cad)
        {
            if (cad == null)
                return false;

            // An empty path on this instance cannot match by path, so in that case only the full
            // name decides.
            return cad.FullName == FullName || (!string.IsNullOrEmpty(AssemblyPath) && cad.AssemblyPath.Equals(AssemblyPath, StringComparison.InvariantCultureIgnoreCase));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CustomAssemblyDefinition);
        }

        public override int GetHashCode()
        {
            // Equality can succeed on either the full name or the path, so no hash built from one
            // field would agree with Equals. A constant makes every instance hash alike and leaves
            // the decision to Equals.
            return 1;
        }
    }
}
