// Stands in for NRefactory's assembly loaders and XML documentation (namespaces ICSharpCode.NRefactory.TypeSystem and
// ….Documentation): a loader reads an assembly file or module with Mono.Cecil and gives the assembly's name and
// location (no type system is built from it); the XML documentation provider reads a compiler's documentation file
// into its members' texts, keyed by their ids ("T:Namespace.Type", "M:…").
using System;
using System.Collections.Generic;
using System.Xml;
using ICSharpCode.NRefactory.Documentation;
using Mono.Cecil;

namespace ICSharpCode.NRefactory.TypeSystem
{
    public interface IUnresolvedAssembly : IAssemblyReference
    {
        string AssemblyName { get; }

        string Location { get; }
    }

    public abstract class AssemblyLoader
    {
        public IDocumentationProvider DocumentationProvider { get; set; }

        public abstract IUnresolvedAssembly LoadAssemblyFile(string fileName);
    }

    public class CecilLoader : AssemblyLoader
    {
        public override IUnresolvedAssembly LoadAssemblyFile(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));
            using (var module = ModuleDefinition.ReadModule(fileName))
                return this.LoadModule(module);
        }

        public IUnresolvedAssembly LoadModule(ModuleDefinition moduleDefinition)
        {
            if (moduleDefinition == null)
                throw new ArgumentNullException(nameof(moduleDefinition));
            return new LoadedAssembly(moduleDefinition.Assembly?.Name.Name ?? moduleDefinition.Name, moduleDefinition.FileName,
                this.DocumentationProvider);
        }

        private sealed class LoadedAssembly : IUnresolvedAssembly
        {
            public LoadedAssembly(string name, string location, IDocumentationProvider documentation)
            {
                this.AssemblyName = name;
                this.Location = location;
                this.Documentation = documentation;
            }

            public string AssemblyName { get; }

            public string Location { get; }

            public IDocumentationProvider Documentation { get; }
        }
    }
}

namespace ICSharpCode.NRefactory.Documentation
{
    public interface IDocumentationProvider
    {
        DocumentationComment GetDocumentation(string key);
    }

    public class XmlDocumentationProvider : IDocumentationProvider
    {
        private readonly Dictionary<string, string> members = new Dictionary<string, string>(StringComparer.Ordinal);

        public XmlDocumentationProvider(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));
            this.FileName = fileName;
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (var reader = XmlReader.Create(fileName, settings))
            {
                while (reader.ReadToFollowing("member"))
                {
                    string name = reader.GetAttribute("name");
                    string xml = reader.ReadInnerXml();
                    if (name != null)
                        this.members[name] = xml;
                }
            }
        }

        public string FileName { get; }

        /// <summary>The documentation of the member with that id, or null when the file has none.</summary>
        public DocumentationComment GetDocumentation(string key)
        {
            return key != null && this.members.TryGetValue(key, out var xml) ? new DocumentationComment(xml) : null;
        }
    }
}
