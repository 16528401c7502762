/*
 * Keeps a script as an array of lines and re-parses it whenever a different array or new text is
 * assigned. Each parse uses the derived class's ParseScript and collects a ScriptObjectReference
 * for every node whose text is a valid name. Overlapping or duplicate references are disconnected
 * and dropped, and the rest are sorted by start index, highest first. Rename and
 * RefreshObjectNames rewrite the referenced spans in a copy of the lines and assign the copy back,
 * which triggers a fresh parse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting;

public abstract class Script
{
    private readonly List<ScriptObjectReference> _References;
    private string[] _ScriptLines;

    private string _EncryptedScript;

    protected abstract IScriptSyntaxNode ParseScript();

    protected Script(string text)
    {
        _References = [];

        ScriptText = text;
    }

    public string[] ScriptLines
    {
        get => _ScriptLines;
        set
        {
            // This is a reference comparison, so assigning the same array instance again skips
            // parsing, even if its contents were edited in place.
            if (_ScriptLines != value)
            {
                _ScriptLines = value;
                Parse();
            }
        }
    }

    public string ScriptText
    {
        get => string.Join(Environment.NewLine, _ScriptLines);
        // Splits only on Environment.NewLine and keeps empty entries, so empty text becomes a
        // single empty line.
        set => ScriptLines = value.Split([Environment.NewLine], StringSplitOptions.None);
    }

    public string EncryptedScript
    {
        get => _EncryptedScript;
        set => _EncryptedScript = value;
    }

    [SuppressMessage("Design", "CA1065:Do not raise exceptions in unexpected locations", Justification = "Can't change now")]
    public ScriptObjectReference[] References
    {
        get => _References.ToArray();
        set
        {
            // Disconnect references.
            foreach (var reference in _References)
            {
                reference.Disconnect();
            }

            _References.Clear();
            _References.AddRange(value);
        }
    }

    public void RemoveScriptTextWithoutUpdatingReferences()
    {
        // Writes the field directly so Parse does not run; the existing references stay connected
        // and keep their old line and index positions.
        _ScriptLines = [string.Empty];
    }

    public void Clean()
    {
        foreach (var reference in _References)
        {
            reference.Disconnect();
        }

        _References.Clear();
    }

    public void Rename(string oldName, string newName)
    {
        Rename(new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { oldName, newName } });
    }

    public void Rename(IDictionary<string, string> renameData)
    {
        // Because the edits go into a new array, the assignment below passes the inequality check
        // in the ScriptLines setter and triggers a re-parse.
        var currentText = ScriptLines.ToArray(); // Creates a clone

        foreach (var reference in _References)
        {
            if (!renameData.TryGetValue(reference.OriginalName, out var newName))
            {
                continue;
            }

            // Removes the character at StartIndex plus the old name, then inserts a dot and the
            // new name. For example, StartIndex 4 with OriginalName Cam1 drops five characters and
            // inserts .Cam2. Parse sorts references by StartIndex from highest to lowest, so later
            // spans on a line are rewritten first and length changes don't shift the earlier ones.
            currentText[reference.LineNumber] = currentText[reference.LineNumber].Remove(reference.StartIndex, reference.OriginalName.Length + 1).Insert(reference.StartIndex, '.' + newName);
        }

        ScriptLines = currentText;
        Parse();
    }

    public void RefreshObjectNames()
    {
        // Maps each original name to its handle's current name and skips references whose handle
        // is missing or unchanged; for a repeated name, the first reference seen wins.
        var remap = new Dictionary<string, string>(StringComparer.Ordinal);

        foreach (var reference in _References)
        {
            if (reference.Handle is null
                || reference.Handle.Name.Equals(reference.OriginalName, StringComparison.Ordinal)
                || remap.ContainsKey(reference.OriginalName))
            {
                continue;
            }

            remap.Add(reference.OriginalName, reference.Handle.Name);
        }

        Rename(remap);
    }

    private void BuildReferences(IScriptSyntaxNode root)
    {
        if (ScriptObjectReferenceHelpers.IsValidName(root.Text))
        {
            // The scan goes past the token and across line breaks, so a name followed by '('
            // becomes a Func reference and any other name becomes a Tag.
            var syntaxSegmentType = FindNextSignificantCharacterAfter(root) == '('
                ? SyntaxSegmentType.Func
                : SyntaxSegmentType.Tag;

            var reference = ScriptObjectReferenceHelpers.Create(
                ServiceLocator.Locator.Current.GetInstance<IRegister>(),
                root.Text.TrimStart('$'),
                root.LineNumber,
                root.CharPosition,
                syntaxSegmentType);

            _References.Add(reference);
        }

        foreach (IScriptSyntaxNode child in root.Children)
        {
            BuildReferences(child);
        }
    }

    private char FindNextSignificantCharacterAfter(IScriptSyntaxNode node)
    {
        var line = node.LineNumber;
        // Starts just after the token on its own line, then restarts at column 0 on each later
        // line, and returns the NUL character when only whitespace remains.
        for (var characterIndex = node.CharPosition + node.Text.Length; line < _ScriptLines.Length; line++, characterIndex = 0)
        {
            for (; characterIndex < _ScriptLines[line].Length; characterIndex++)
            {
                var character = _ScriptLines[line][characterIndex];
                if (!char.IsWhiteSpace(character))
                {
                    return character;
                }
            }
        }

        return (char)0;
    }

    private void Parse()
    {
        foreach (var reference in _References)
        {
            reference.Disconnect();
        }

        _References.Clear();
        BuildReferences(ParseScript());

        // Marks each reference that some other reference at the same line and start outranks, as
        // decided by HasPriorityOver.
        var supersededReferences = _References.Where(Predicate).ToList();

        // Among references with the same line, start and name, each one after the first is also
        // marked as superseded.
        for (var first = 0; first < _References.Count; first++)
        {
            for (var second = first + 1; second < _References.Count; second++)
            {
                var firstReference = _References[first];
                var secondReference = _References[second];

                if (firstReference.StartIndex == secondReference.StartIndex
                    && firstReference.LineNumber == secondReference.LineNumber
                    && firstReference.OriginalName == secondReference.OriginalName)
                {
                    supersededReferences.Add(secondReference);
                }
            }
        }

        foreach (var reference in supersededReferences)
        {
            reference.Disconnect();
            _References.Remove(reference);
        }

        // Sorts by StartIndex from highest to lowest, which Rename relies on when it rewrites
        // several spans on one line.
        _References.Sort((first, second) => second == null ? 1 : second.StartIndex.CompareTo(first.StartIndex));
    }

    private bool Predicate(ScriptObjectReference other)
    {
        return _References.Any((r) => ScriptObjectReferenceHelpers.HasPriorityOver(r, other));
    }
}
