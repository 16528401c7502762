/*
 * Keeps a script as an array of lines and, whenever a different array is assigned, parses it and
 * rebuilds the list of object references found in the syntax tree. Each reference is marked as a
 * function call or a tag, depending on the character that follows it. Renaming edits the lines in
 * place at each matching reference's recorded line and start index, then reassigns the lines so
 * the references are found again. Subclasses supply the parser through ParseScript, and the base
 * type disconnects every reference before discarding it.
 */
namespace Cognex.Designer.Scripting.JavaScript.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.ServiceLocator;

    internal abstract class Script
    {
        /// <summary>
        /// After each refresh this list is sorted by descending StartIndex. Rename can then edit
        /// one line right to left, so an edit never shifts the position of a reference still
        /// waiting to be edited.
        /// </summary>
        private readonly List<ScriptObjectReference> references = new List<ScriptObjectReference>();

        private string[] scriptLines;

        private string encryptedScript;

        protected Script(string text)
        {
            // Going through ScriptText means the subclass's ParseScript override runs here, before
            // the subclass constructor body has executed.
            this.ScriptText = text;
        }

        internal string[] ScriptLines
        {
            get
            {
                return this.scriptLines;
            }

            set
            {
                // This compares array references, so reassigning the same array after changing its
                // elements does not trigger a reparse.
                if (this.scriptLines != value)
                {
                    this.scriptLines = value;
                    this.RefreshScriptReferences();
                }
            }
        }

        internal string ScriptText
        {
            get
            {
                return string.Join(Environment.NewLine, this.scriptLines);
            }

            set
            {
                // StringSplitOptions.None keeps empty lines, so line indices stay aligned and the
                // getter's Join rebuilds the same text.
                this.ScriptLines = value.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            }
        }

        internal string EncryptedScript
        {
            get
            {
                return this.encryptedScript;
            }

            set
            {
                this.encryptedScript = value;
            }
        }

        internal ScriptObjectReference[] References
        {
            get
            {
                return this.references.ToArray();
            }

            set
            {
                // The setter takes the given references as they are and does not parse the script
                // again.
                foreach (var scriptObjectReference in this.references)
                {
                    scriptObjectReference.Disconnect();
                }

                this.references.Clear();
                this.references.AddRange(value);
            }
        }

        protected abstract IScriptSyntaxNode ParseScript();

        internal void RemoveScriptTextWithoutUpdatingReferences()
        {
            // The current references are kept, even though their line and index positions no
            // longer point into any text.
            this.scriptLines = new string[] { string.Empty };
        }

        internal void Clean()
        {
            foreach (var item in this.references)
            {
                item.Disconnect();
            }

            this.references.Clear();
        }

        internal void Rename(string oldName, string newName)
        {
            // The old name is matched case-insensitively.
            this.Rename(new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { oldName, newName } });
        }

        internal void Rename(IDictionary<string, string> renameData)
        {
            var replacements = this.ScriptLines.ToArray();

            foreach (var reference in this.references)
            {
                if (renameData.TryGetValue(reference.OriginalName, out var newName))
                {
                    // This removes the name plus the one character at StartIndex and writes a dot
                    // and the new name in their place. For example, in "a = x.Cam;" with
                    // StartIndex 5 and "Cam" renamed to "Lens", the characters 5 to 8 are replaced
                    // and the line becomes "a = x.Lens;".
                    replacements[reference.LineNumber] = replacements[reference.LineNumber]
                        .Remove(reference.StartIndex, reference.OriginalName.Length + 1)
                        .Insert(reference.StartIndex, "." + newName);
                }
            }

            // A fresh array always fails the reference check in the setter, so the references are
            // rebuilt from the edited lines.
            this.ScriptLines = replacements;
            this.RefreshScriptReferences();
        }

        internal void RefreshObjectNames()
        {
            // Names are matched with Ordinal comparison. When several references share an original
            // name, the first one in the list decides the new name.
            var names = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var scriptObjectReference in this.references)
            {
                if (scriptObjectReference.Handle != null
                    && !scriptObjectReference.Handle.Name.Equals(scriptObjectReference.OriginalName, StringComparison.Ordinal)
                    && !names.ContainsKey(scriptObjectReference.OriginalName))
                {
                    names.Add(scriptObjectReference.OriginalName, scriptObjectReference.Handle.Name);
                }
            }

            this.Rename(names);
        }

        private void DiscoverReferences(IScriptSyntaxNode node)
        {
            // Children are visited even when the node itself matches, so nested names are also
            // found.
            if (ScriptObjectReferenceHelpers.IsValidName(node.Text))
            {
                var nextCharacter = this.FindNextCharacter(node);
                var usage = SyntaxSegmentType.Tag;
                // For example, on the line "foo (x)" the next non-whitespace character after "foo"
                // is '(', so the usage is Func. A name followed by anything else is a Tag.
                if (nextCharacter == '(')
                {
                    usage = SyntaxSegmentType.Func;
                }

                var objectReference = ScriptObjectReferenceHelpers.Create(
                    Locator
                        .Current
                        .GetInstance<IRegister>(),
                    node.Text.TrimStart('$'),
                    node.LineNumber,
                    node.CharPosition,
                    usage);
                this.references.Add(objectReference);
            }

            foreach (var child in node.Children)
            {
                this.DiscoverReferences(child);
            }
        }

        private char FindNextCharacter(IScriptSyntaxNode node)
        {
            // The scan starts just past the node's full text, including any leading '$'. It goes
            // on to each later line from index 0.
            var targetIndex = node.CharPosition + node.Text.Length;
            var nextCharacter = ' ';
            var scriptLineIndex = node.LineNumber;

            for (var startIndex = scriptLineIndex; startIndex < this.scriptLines.Length; startIndex++)
            {
                for (; targetIndex < this.scriptLines[startIndex].Length; targetIndex++)
                {
                    nextCharacter = this.scriptLines[startIndex][targetIndex];
                    if (!char.IsWhiteSpace(nextCharacter))
                    {
                        return nextCharacter;
                    }
                }

                targetIndex = 0;
            }

            // The method returns '\0' when only whitespace remains to the end of the script, which
            // leaves the usage as Tag.
            return '\0';
        }

        private void RefreshScriptReferences()
        {
            foreach (var scriptObjectReference in this.references)
            {
                scriptObjectReference.Disconnect();
            }

            this.references.Clear();

            // re-discover references
            this.DiscoverReferences(this.ParseScript());

            // Drop references overridden by others and duplicates at the same position
            var removedReferences = this.references
                .Where(r => this.references.Any(other => ScriptObjectReferenceHelpers.HasPriorityOver(other, r)))
                .ToList();
            // Among references with the same line, start index and name, only the earliest in the
            // list survives.
            for (var first = 0; first < this.references.Count; first++)
            {
                for (var second = first + 1; second < this.references.Count; second++)
                {
                    var firstReference = this.references[first];
                    var secondReference = this.references[second];
                    if (firstReference.StartIndex == secondReference.StartIndex
                        && firstReference.LineNumber == secondReference.LineNumber
                        && firstReference.OriginalName == secondReference.OriginalName)
                    {
                        removedReferences.Add(secondReference);
                    }
                }
            }

            foreach (var removedReference in removedReferences)
            {
                removedReference.Disconnect();
                this.references.Remove(removedReference);
            }

            this.references.Sort((r1, r2) => r2.StartIndex.CompareTo(r1.StartIndex));
        }
    }
}
