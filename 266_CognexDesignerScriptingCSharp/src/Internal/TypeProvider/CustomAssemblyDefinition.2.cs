/*
 * Captures identity data for an assembly, read either through Mono.Cecil or from a loaded
 * reflection Assembly, into properties set only by the constructors. Two definitions are equal
 * when their full names match or their paths match ignoring case, and every instance hashes to 1,
 * so hashed collections decide by Equals alone.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Mono.Cecil;
using System.IO;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class CustomAssemblyDefinition
    {
        public CustomAssemblyDefinition(AssemblyDefinition ad, string categoryName, bool isExternal)
        {
            CategoryName = categoryName;
            FullName = ad.FullName;
            IsExternal = isExternal;
            // The main module's fully qualified name is its file path, from which the DLL file
            // name is taken below.
            AssemblyPath = ad.MainModule.FullyQualifiedName;
            AssemblyFileName = ad.Name.Name;
            AssemblyDllFileName = Path.GetFileName(this.AssemblyPath);

        }

        public CustomAssemblyDefinition(Assembly res)
        {
            IsExternal = false;
            //hard coded bad
            CategoryName = "Custom";
            FullName = res.FullName;
            AssemblyPath = res.Location;
            AssemblyFileName = res.GetName().Name;
            AssemblyDllFileName = Path.GetFileName(AssemblyPath);

        }

        public string AssemblyDllFileName { get; private set; }

        public string AssemblyDllName
        {
            get
            {
                // External assemblies are referenced by full path, others by file name only, e.g.
                // C:\lib\a.dll gives a.dll when not external.
                return this.IsExternal ? this.AssemblyPath : Path.GetFileName(this.AssemblyPath);
            }
        }

        public string AssemblyFileName { get; private set; }

        public string AssemblyPath { get; private set; }

        public string CategoryName { get; private set; }

        public string FullName { get; private set; }

        public bool IsExternal { get; private set; }

        public bool Equals(CustomAssemblyDefinition cad)
        {
            if (cad == null)
                return false;

            if (cad.FullName == this.FullName)
                return true;

            // The path fallback needs a non-empty path on this instance, so two pathless
            // definitions with different full names differ.
            return !string.IsNullOrEmpty(this.AssemblyPath) && cad.AssemblyPath.Equals(this.AssemblyPath, System.StringComparison.InvariantCultureIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CustomAssemblyDefinition);
        }

        public override int GetHashCode()
        {
            return 1;
        }
    }
}
