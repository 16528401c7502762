/*
 * Loads assembly type information through one shared CecilLoader and keeps each loaded assembly in
 * a case-insensitive dictionary keyed by file name without extension. LoadAssembly first checks
 * that cache, then locates the file, attaches an XML documentation provider found by
 * LoadDocumentationProvider, and finally loads and stores the result. The static constructor
 * creates the loader and both dictionaries before either method can run.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.Documentation;
using ICSharpCode.NRefactory.TypeSystem;
using ICSharpCode.NRefactory.CSharp.Resolver;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.CSharp.IDE;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.CSharp;

namespace AssemblyLoading
{
    static class AssemblyCache
    {
        private static readonly CecilLoader loader;
        private static Dictionary<string, IUnresolvedAssembly> assemblies;
        private static Dictionary<string, XmlDocumentationProvider> documentation;

        public static IUnresolvedAssembly LoadAssembly( string assemblyName )
        {
            // The key drops any directory and extension, so "Foo.dll" and "foo" both map to "foo"
            // and return the same cached assembly.
            string key = Path.GetFileNameWithoutExtension( assemblyName );

            if ( assemblies.ContainsKey( key ) )
            {
                return assemblies[key];
            }

            string location = CSharpAssemblyLocator.LocateFile( assemblyName );

            if ( string.IsNullOrEmpty( location ) )
            {
                // A file that cannot be located is not cached, so a later call for the same name
                // searches again.
                return null;
            }

            // The loader is shared, so its documentation provider is replaced before each load to
            // match the assembly being read; it is null when no documentation file exists.
            loader.DocumentationProvider = LoadDocumentationProvider( key );

            IUnresolvedAssembly assembly = loader.LoadAssemblyFile( location );
            assemblies.Add( key, assembly );

            return assembly;
        }

        public static XmlDocumentationProvider LoadDocumentationProvider( string assemblyName )
        {
            if ( documentation.ContainsKey( assemblyName ) )
            {
                return documentation[assemblyName];
            }

            string documentationFile = CSharpAssemblyLocator.LocateFile(
                                                   assemblyName + ResourceStrings.kJOj5yeaNQP5AmmWPJ.nEcOhq8M8P( 0 ) );

            if ( File.Exists( documentationFile ) )
            {
                return new XmlDocumentationProvider( documentationFile );
            }

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        static AssemblyCache()
        {
            loader = new CecilLoader();
            assemblies = new Dictionary<string, IUnresolvedAssembly>( StringComparer.OrdinalIgnoreCase );
            documentation = new Dictionary<string, XmlDocumentationProvider>( StringComparer.OrdinalIgnoreCase );
        }
    }
}
