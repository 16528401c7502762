// Stands in for NRefactory's project content and C# completion engines (namespaces ICSharpCode.NRefactory.TypeSystem,
// ….CSharp and ….CSharp.Completion) as far as the script editor calls them: a project content that holds its parsed
// files and assembly references (each change gives a new content, as in NRefactory), the compilation made of it, the
// context provider, the completion engine and the parameter (overload) engine. This is an engine's plain stand-in: no
// type system stands behind it, so the completion engine finds the word at the caret but offers no entries, and the
// parameter engine gives no overloads.
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.TypeSystem;

namespace ICSharpCode.NRefactory.TypeSystem
{
    /// <summary>A reference to an assembly that a project content can hold.</summary>
    public interface IAssemblyReference
    {
    }

    /// <summary>The files and references of a project; it never changes: each change gives a new content.</summary>
    public interface IProjectContent
    {
        IEnumerable<IUnresolvedFile> Files { get; }

        IEnumerable<IAssemblyReference> AssemblyReferences { get; }

        IProjectContent AddOrUpdateFiles(params IUnresolvedFile[] newFiles);

        IProjectContent AddAssemblyReferences(params IAssemblyReference[] references);

        IProjectContent RemoveAssemblyReferences(params IAssemblyReference[] references);

        ICompilation CreateCompilation();
    }

    /// <summary>A project content made ready for resolving names.</summary>
    public interface ICompilation
    {
        IProjectContent ProjectContent { get; }
    }
}

namespace ICSharpCode.NRefactory.CSharp
{
    /// <summary>The C# project content: its files keyed by file name, and its assembly references.</summary>
    public class CSharpProjectContent : IProjectContent
    {
        private readonly Dictionary<string, IUnresolvedFile> files;
        private readonly List<IAssemblyReference> references;

        public CSharpProjectContent()
        {
            this.files = new Dictionary<string, IUnresolvedFile>(StringComparer.Ordinal);
            this.references = new List<IAssemblyReference>();
        }

        private CSharpProjectContent(CSharpProjectContent other)
        {
            this.files = new Dictionary<string, IUnresolvedFile>(other.files, StringComparer.Ordinal);
            this.references = new List<IAssemblyReference>(other.references);
        }

        public IEnumerable<IUnresolvedFile> Files => this.files.Values;

        public IEnumerable<IAssemblyReference> AssemblyReferences => this.references;

        /// <summary>A null file is skipped; a file of a name already held replaces the one held.</summary>
        public IProjectContent AddOrUpdateFiles(params IUnresolvedFile[] newFiles)
        {
            var result = new CSharpProjectContent(this);
            foreach (var file in newFiles ?? new IUnresolvedFile[0])
            {
                if (file != null)
                    result.files[file.FileName ?? string.Empty] = file;
            }
            return result;
        }

        public IProjectContent AddAssemblyReferences(params IAssemblyReference[] newReferences)
        {
            var result = new CSharpProjectContent(this);
            result.references.AddRange((newReferences ?? new IAssemblyReference[0]).Where(r => r != null));
            return result;
        }

        public IProjectContent RemoveAssemblyReferences(params IAssemblyReference[] oldReferences)
        {
            var result = new CSharpProjectContent(this);
            foreach (var reference in oldReferences ?? new IAssemblyReference[0])
                result.references.Remove(reference);
            return result;
        }

        public ICompilation CreateCompilation()
        {
            return new SimpleCompilation(this);
        }

        private sealed class SimpleCompilation : ICompilation
        {
            public SimpleCompilation(IProjectContent projectContent)
            {
                this.ProjectContent = projectContent;
            }

            public IProjectContent ProjectContent { get; }
        }
    }
}

namespace ICSharpCode.NRefactory.CSharp.Completion
{
    /// <summary>What the completion engines learn about the document around the caret.</summary>
    public interface ICompletionContextProvider
    {
    }

    public class DefaultCompletionContextProvider : ICompletionContextProvider
    {
        public DefaultCompletionContextProvider(IDocument document, CSharpUnresolvedFile unresolvedFile)
        {
            this.Document = document;
            this.UnresolvedFile = unresolvedFile;
        }

        public IDocument Document { get; }

        public CSharpUnresolvedFile UnresolvedFile { get; }
    }

    /// <summary>What the parameter engine makes its overload lists with; nothing here calls its implementers.</summary>
    public interface IParameterCompletionDataFactory
    {
    }

    /// <summary>The overloads that the parameter engine offers at a call.</summary>
    public interface IParameterDataProvider
    {
        int StartOffset { get; }
    }

    public class CSharpCompletionEngine
    {
        private readonly IDocument document;

        public CSharpCompletionEngine(IDocument document, ICompletionContextProvider completionContextProvider, ICompletionDataFactory factory, IProjectContent content, CSharpTypeResolveContext ctx)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        /// <summary>
        /// The identifier that ends at the offset: its start and length; false when the character before the offset
        /// is no identifier character.
        /// </summary>
        public bool TryGetCompletionWord(int offset, out int startPos, out int wordLength)
        {
            startPos = offset;
            wordLength = 0;
            if (offset <= 0 || offset > this.document.TextLength)
                return false;
            int start = offset;
            while (start > 0 && IsIdentifierPart(this.document.GetCharAt(start - 1)))
                start--;
            if (start == offset)
                return false;
            startPos = start;
            wordLength = offset - start;
            return true;
        }

        /// <summary>No type system stands behind the stand-in: no entries are offered.</summary>
        public IEnumerable<ICompletionData> GetCompletionData(int offset, bool controlSpace)
        {
            return Enumerable.Empty<ICompletionData>();
        }

        private static bool IsIdentifierPart(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }

    public class CSharpParameterCompletionEngine
    {
        private readonly IDocument document;

        public CSharpParameterCompletionEngine(IDocument document, ICompletionContextProvider completionContextProvider, IParameterCompletionDataFactory factory, IProjectContent content, CSharpTypeResolveContext ctx)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        /// <summary>
        /// The one-based index of the argument that the caret is in, for the argument list that starts at startOffset
        /// (just after its opening bracket): the commas outside nested brackets and strings before the caret, plus
        /// one; -1 when the caret is before the list or the list has been closed before the caret.
        /// </summary>
        public int GetCurrentParameterIndex(int startOffset, int caretOffset)
        {
            if (startOffset < 0 || caretOffset < startOffset || caretOffset > this.document.TextLength)
                return -1;
            int depth = 0;
            int index = 1;
            char quote = '\0';
            for (int i = startOffset; i < caretOffset; i++)
            {
                char c = this.document.GetCharAt(i);
                if (quote != '\0')
                {
                    if (c == '\\')
                        i++;
                    else if (c == quote)
                        quote = '\0';
                    continue;
                }
                switch (c)
                {
                    case '"':
                    case '\'':
                        quote = c;
                        break;
                    case '(':
                    case '[':
                    case '{':
                        depth++;
                        break;
                    case ')':
                    case ']':
                    case '}':
                        if (depth == 0)
                            return -1;
                        depth--;
                        break;
                    case ',':
                        if (depth == 0)
                            index++;
                        break;
                }
            }
            return index;
        }

        /// <summary>No type system stands behind the stand-in: no overloads are found.</summary>
        public IParameterDataProvider GetParameterDataProvider(int offset, char completionChar)
        {
            return null;
        }
    }
}
