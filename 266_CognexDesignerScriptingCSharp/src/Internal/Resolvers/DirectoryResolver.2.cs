/*
 * Resolves a reference name to a file in one fixed directory, returning the combined path when
 * that file exists and an empty string otherwise.
 */
using System.IO;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Application;
using Cognex.Designer.Core.Application.Models;
using Cognex.Designer.Core.Scripting;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics;


namespace Cognex.Designer.Scripting.CSharp.Internal.Resolvers
{
    internal class DirectoryResolver : IReferenceResolver
    {
        private readonly string _dir;

        public DirectoryResolver(string directory)
        {
            this._dir = directory;
        }

        public string ResolveReference(string reference)
        {
            // Path.Combine returns the reference unchanged when it is rooted, so an absolute
            // reference is checked as given.
            var path = Path.Combine(this._dir, reference);
            if (File.Exists(path))
            {
                return path;
            }

            return string.Empty;
        }
    }
}
