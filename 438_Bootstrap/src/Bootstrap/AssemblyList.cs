/*
 * Collects six assemblies, each from the static Get member of a per-assembly reference type, into
 * one list built once by the static constructor and exposed as an enumerable.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    internal static class AssemblyList
    {
        /// <summary>
        /// Assigned only in the static constructor, which runs before the first access, so readers
        /// always see the filled list.
        /// </summary>
        public static readonly IEnumerable<System.Reflection.Assembly> ReferencedAssemblies;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssemblyList()
        {
            // Enumeration follows the order of this initializer.
            ReferencedAssemblies = new List<System.Reflection.Assembly>() {
                    Cognex.InSight.EasyBuilder.Editor.AssemblyReference.Get,
                    Cognex.InSight.EasyBuilder.WPF.AssemblyReference.Get,
                    Cognex.InSight.EasyBuilder.ViewModels.AssemblyReference.Get,
                    Cognex.InSight.EasyBuilder.ResourceData.AssemblyReference.Get,
                    Cognex.InSight.IDE.Common.AssemblyReference.Get,
                    Cognex.Designer.Utils.AssemblyReference.Get
                };
        }
    }
}
