namespace Cognex.Designer.Scripting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.ServiceLocator;

    /// <summary>
    /// This keeps the script text as lines and derives its external object references by parsing.
    /// Any change to the lines through ScriptLines or ScriptText rebuilds those references.
    /// </summary>
    public abstract class Script
    {
        #region [================[ Fields ]================]

        /// <summary>
        /// Stores all references that this <see cref="Script"/> makes to external
        /// objects.
        /// </summary>
        private readonly List<ScriptObjectReference> _references;

        /// <summary>
        /// Contains lines of this script.
        /// </summary>
        private string[] _scriptLines;

        /// <summary>
        /// Stores the encrypted script.
        /// </summary>
        private string _encryptedScript;

        #endregion

        #region [================[ Constructors ]================]

        /// <summary>
        /// Creates a new instance from a script string.
        /// </summary>
        /// <param name="text">
        /// The text of the script.
        /// </param>
        protected Script(string text)
        {
            // The list must exist before ScriptText is assigned, because that setter parses the
            // text and fills the list.
            _references = new List<ScriptObjectReference>();

            ScriptText = text;
        }

        #endregion

        #region [================[ Properties ]================]

        /// <summary>
        /// Gets or sets this script object's underlying script lines.
        /// </summary>
        public string[] ScriptLines
        {
            get { return _scriptLines; }
            set
            {
                // This compares references, not contents. Assigning the same array again after
                // changing it in place does not parse the references again.
                if (_scriptLines == value)
                {
                    return;
                }

                _scriptLines = value;

                ParseArguments();
            }
        }

        /// <summary>
        /// Gets or sets this script object's text.
        /// </summary>
        public string ScriptText
        {
            get { return string.Join(Environment.NewLine, _scriptLines); }
            // The text is split only on Environment.NewLine. A bare "\n" in text built with "\r\n"
            // stays inside one line. A null value throws here.
            set { ScriptLines = value.Split(new[] { Environment.NewLine }, StringSplitOptions.None); }
        }

        public string EncryptedScript
        {
            get { return _encryptedScript; }
            set { _encryptedScript = value; }
        }

        /// <summary>
        /// Gets or sets an array of references that this script has made to external
        /// objects (settings, signals, etc...).
        /// </summary>
        public ScriptObjectReference[] References
        {
            // A copy is returned, so changing the array does not change this script's list.
            get { return _references.ToArray(); }
            set
            {
                // The old references are disconnected before the given ones replace them. The
                // given ones are not checked against the script text.
                foreach (var reference in _references)
                {
                    reference.Disconnect();
                }

                _references.Clear();
                _references.AddRange(value);
            }
        }

        #endregion

        #region [================[ Methods ]================]

        /// <summary>
        /// Removes <see cref="ScriptText"/> by replacing it with an empty string. This
        /// will <b>not</b> clear <see cref="References"/>.
        /// </summary>
        public void RemoveScriptTextWithoutUpdatingReferences()
        {
            // This skips the ScriptLines setter, so References keep the line and index positions
            // of the old text.
            _scriptLines = new []{ string.Empty };
        }

        /// <summary>
        /// Disconnects and clears the references that this script has made to external
        /// objects (<see cref="References"/>).
        /// </summary>
        public void Clean()
        {
            foreach (var reference in _references)
            {
                reference.Disconnect();
            }

            _references.Clear();
        }

        /// <summary>
        /// Will perform a rename operation in script for a single <see cref="Signal"/> or
        /// <see cref="Setting"/>.
        /// </summary>
        /// <param name="oldName">The old name of the object.</param>
        /// <param name="newName">The new name of the object.</param>
        public void Rename(string oldName, string newName)
        {
            // A single pair is wrapped in a case-insensitive dictionary, so names that differ only
            // in case still match.
            Rename(new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                { { oldName, newName } });
        }

        /// <summary>
        /// Will perform a rename operation in the script by fixing the semantic
        /// references that this script has made to registers.
        /// </summary>
        /// <param name="renameData">
        /// A <see cref="IDictionary{TKey,TValue}"/> containing pairs of
        /// current/original names for the object and the key as the new name.
        /// </param>
        public void Rename(IDictionary<string, string> renameData)
        {
            var newScriptLines = ScriptLines.ToArray();

            foreach (var scriptObjectReference in _references)
            {
                string newName;
                // References whose name is not in renameData stay unchanged.
                if (!renameData.TryGetValue(scriptObjectReference.OriginalName, out newName))
                {
                    continue;
                }

                // Replace on the line in question
                newScriptLines[scriptObjectReference.LineNumber] =
                    newScriptLines[scriptObjectReference.LineNumber]
                        .Remove(scriptObjectReference.StartIndex,
                            scriptObjectReference.OriginalName.Length + 1)
                        .Insert(scriptObjectReference.StartIndex,
                            $"${newName}");
            }

            // newScriptLines is a fresh copy, so the setter's same-instance check fails and the
            // references are parsed again from the new text.
            ScriptLines = newScriptLines;
            ParseArguments();
        }

        public void RefreshObjectNames()
        {
            // Names are matched by exact case here. The single-name Rename overload matches them
            // without regard to case.
            var updatedNames = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var obj in _references)
            {
                if (obj.Handle != null &&
                    !obj.Handle.Name.Equals(obj.OriginalName, StringComparison.Ordinal))
                {
                    // When several references share one original name, the first handle name found
                    // wins.
                    if (!updatedNames.ContainsKey(obj.OriginalName))
                    {
                        updatedNames.Add(obj.OriginalName, obj.Handle.Name);
                    }
                }
            }
            Rename(updatedNames);
        }

        /// <summary>
        /// Recursive helper method which visits each node in the supplied semantic
        /// tree, looking for valid references made to registers in script.
        /// </summary>
        /// <param name="node">
        /// The current node in which this method should examine for references made
        /// to registers in script.
        /// </param>
        private void RecurseScriptTree(IScriptSyntaxNode node)
        {
            if (ScriptObjectReferenceHelpers.IsValidName(node.Text))
            {
                var segmentType = SyntaxSegmentType.Tag;
                // The next non-whitespace character may be on a later line. An opening parenthesis
                // marks the name as a call rather than a tag.
                if (GetCharacterAtPosition(node) == '(') // If method
                {
                    segmentType = SyntaxSegmentType.Func;
                }

                // The stored name has all leading '$' characters removed. StartIndex still points
                // at the '$'.
                var reference = ScriptObjectReferenceHelpers.Create(Locator.Current.GetInstance<IRegister>(), node.Text.TrimStart(new[] { '$' }), node.LineNumber, node.CharPosition, segmentType);
                _references.Add(reference);
            }

            foreach (var childNode in node.Children)
            {
                RecurseScriptTree(childNode);
            }
        }

        /// <summary>
        /// Finds the first non-whitespace character following the text of the node.
        /// </summary>
        private char GetCharacterAtPosition(IScriptSyntaxNode node)
        {
            // The search starts just after the node's text on its own line.
            int charPos = node.CharPosition + node.Text.Length;
            char result;

            for(int rowSeeker = node.LineNumber; rowSeeker < this._scriptLines.Length; rowSeeker++)
            {
                for(int colSeeker = charPos; colSeeker < this._scriptLines[rowSeeker].Length; colSeeker++)
                {
                    result = this._scriptLines[rowSeeker][colSeeker];

                    if(!char.IsWhiteSpace(result))
                    {
                        return result;
                    }
                }

                // Later lines are searched from their first column.
                charPos = 0;
            }

            // If only whitespace follows the name, '\0' is returned and the name stays a tag.
            return '\0';
        }

        /// <summary>
        /// Parses the script in order to update references and create new
        /// ones.
        /// </summary>
        private void ParseArguments()
        {
            // Clears the references associated to this script.
            foreach (var reference in _references)
            {
                reference.Disconnect();
            }

            _references.Clear();

            var root = ParseScript(); // Parse out the root node.

            RecurseScriptTree(root); // Pass it off to the recursive helper.

            // Remove references that another reference takes priority over.
            var argumentsToRemove = _references
                .Where(_ => _references.Any(other => ScriptObjectReferenceHelpers.HasPriorityOver(other, _)))
                .ToList();

            // Clean out any references with the same line number, start index and
            // name if they exist already.
            for (int i = 0; i < _references.Count; i++)
            {
                // Only later duplicates are marked, so the first reference at a given position and
                // name is kept.
                for (int j = i + 1; j < _references.Count; j++)
                {
                    var first = _references[i];
                    var second = _references[j];
                    if (first.StartIndex == second.StartIndex &&
                        first.LineNumber == second.LineNumber &&
                        first.OriginalName == second.OriginalName)
                    {
                        argumentsToRemove.Add(second);
                    }
                }
            }

            // One reference may be marked by both the priority rule and the duplicate check, so it
            // can be disconnected more than once.
            foreach (var obj in argumentsToRemove)
            {
                obj.Disconnect();
                _references.Remove(obj);
            }

            // Order by descending start index so replacements keep earlier indexes valid.
            _references.Sort((r1, r2) => r2 == null ? 1 : r2.StartIndex.CompareTo(r1.StartIndex));
        }

        /// <summary>
        /// Parses the specific <see cref="EncryptedScript"/> syntax tree for the external
        /// object.
        /// </summary>
        /// <returns>
        /// An <see cref="IScriptSyntaxNode"/> representing the parsed structure of
        /// the script. If <see cref="EncryptedScript"/> returns <c>null</c> or an empty string,
        /// then <see cref="IScriptSyntaxNode.Empty"/>
        /// is returned. If whitespace is returned, then an
        /// <see cref="IScriptSyntaxNode2"/> is returned where no children are
        /// available.
        /// </returns>
        protected abstract IScriptSyntaxNode ParseScript();


        #endregion

    }
}
