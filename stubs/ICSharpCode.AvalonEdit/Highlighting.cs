// Stands in for the syntax highlighting model of AvalonEdit (ICSharpCode.AvalonEdit.Highlighting): a definition is a
// main rule set of spans (start/end expressions, e.g. comments and strings) and rules (a regular expression and a
// colour), with named colours; the HighlightingManager registers definitions by name and file extension and holds the
// built-in ones for XML and C#, which are built here in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }

        HighlightingRuleSet MainRuleSet { get; }

        HighlightingRuleSet GetNamedRuleSet(string name);

        HighlightingColor GetNamedColor(string name);

        IEnumerable<HighlightingColor> NamedHighlightingColors { get; }
    }

    public abstract class HighlightingBrush
    {
        public abstract Brush GetBrush(ITextRunConstructionContext context);

        public virtual Color? GetColor(ITextRunConstructionContext context)
        {
            return (GetBrush(context) as SolidColorBrush)?.Color;
        }
    }

    /// <summary>A brush of one colour, whatever the context.</summary>
    public sealed class SimpleHighlightBrush : HighlightingBrush
    {
        private readonly SolidColorBrush _brush;

        public SimpleHighlightBrush(Color color)
        {
            _brush = new SolidColorBrush(color);
            _brush.Freeze();
        }

        public override Brush GetBrush(ITextRunConstructionContext context)
        {
            return _brush;
        }

        public override string ToString()
        {
            return _brush.ToString();
        }

        public override bool Equals(object obj)
        {
            return obj is SimpleHighlightBrush other && other._brush.Color == _brush.Color;
        }

        public override int GetHashCode()
        {
            return _brush.Color.GetHashCode();
        }
    }

    public class HighlightingColor
    {
        public string Name { get; set; }

        public HighlightingBrush Foreground { get; set; }

        public HighlightingBrush Background { get; set; }

        public FontWeight? FontWeight { get; set; }

        public FontStyle? FontStyle { get; set; }

        public override string ToString()
        {
            return "[HighlightingColor " + Name + "]";
        }
    }

    public class HighlightingRule
    {
        public Regex Regex { get; set; }

        public HighlightingColor Color { get; set; }

        public override string ToString()
        {
            return "[HighlightingRule " + Regex + "]";
        }
    }

    public class HighlightingSpan
    {
        public Regex StartExpression { get; set; }

        public Regex EndExpression { get; set; }

        public HighlightingRuleSet RuleSet { get; set; }

        public HighlightingColor StartColor { get; set; }

        public HighlightingColor SpanColor { get; set; }

        public HighlightingColor EndColor { get; set; }

        public bool SpanColorIncludesStart { get; set; }

        public bool SpanColorIncludesEnd { get; set; }
    }

    public class HighlightingRuleSet
    {
        public HighlightingRuleSet()
        {
            Spans = new List<HighlightingSpan>();
            Rules = new List<HighlightingRule>();
        }

        public string Name { get; set; }

        public IList<HighlightingSpan> Spans { get; }

        public IList<HighlightingRule> Rules { get; }
    }

    /// <summary>A definition made of rule sets and named colours (what the built-in and loaded definitions are).</summary>
    internal sealed class RuleSetHighlightingDefinition : IHighlightingDefinition
    {
        private readonly Dictionary<string, HighlightingColor> _colors = new Dictionary<string, HighlightingColor>();
        private readonly Dictionary<string, HighlightingRuleSet> _ruleSets = new Dictionary<string, HighlightingRuleSet>();

        public RuleSetHighlightingDefinition(string name)
        {
            Name = name;
            MainRuleSet = new HighlightingRuleSet();
        }

        public string Name { get; }

        public HighlightingRuleSet MainRuleSet { get; set; }

        public IEnumerable<HighlightingColor> NamedHighlightingColors => _colors.Values;

        public HighlightingColor AddColor(string name, Color foreground, FontWeight? weight = null, FontStyle? style = null)
        {
            var color = new HighlightingColor { Name = name, Foreground = new SimpleHighlightBrush(foreground), FontWeight = weight, FontStyle = style };
            _colors[name] = color;
            return color;
        }

        public void AddColor(HighlightingColor color)
        {
            _colors[color.Name] = color;
        }

        public void AddRuleSet(HighlightingRuleSet ruleSet)
        {
            _ruleSets[ruleSet.Name ?? string.Empty] = ruleSet;
        }

        public HighlightingColor GetNamedColor(string name)
        {
            return name != null && _colors.TryGetValue(name, out var color) ? color : null;
        }

        public HighlightingRuleSet GetNamedRuleSet(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return MainRuleSet;
            }
            return _ruleSets.TryGetValue(name, out var ruleSet) ? ruleSet : null;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class HighlightingManager : IHighlightingDefinitionReferenceResolver
    {
        private static readonly Lazy<HighlightingManager> LazyInstance = new Lazy<HighlightingManager>(CreateDefault);
        private readonly object _lock = new object();
        private readonly List<IHighlightingDefinition> _definitions = new List<IHighlightingDefinition>();
        private readonly Dictionary<string, IHighlightingDefinition> _byName = new Dictionary<string, IHighlightingDefinition>();
        private readonly Dictionary<string, IHighlightingDefinition> _byExtension = new Dictionary<string, IHighlightingDefinition>(StringComparer.OrdinalIgnoreCase);

        public static HighlightingManager Instance => LazyInstance.Value;

        public IReadOnlyCollection<IHighlightingDefinition> HighlightingDefinitions
        {
            get
            {
                lock (_lock)
                {
                    return _definitions.ToList().AsReadOnly();
                }
            }
        }

        public IHighlightingDefinition GetDefinition(string name)
        {
            lock (_lock)
            {
                return name != null && _byName.TryGetValue(name, out var definition) ? definition : null;
            }
        }

        public IHighlightingDefinition GetDefinitionByExtension(string extension)
        {
            lock (_lock)
            {
                return extension != null && _byExtension.TryGetValue(extension, out var definition) ? definition : null;
            }
        }

        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
            if (highlighting == null)
            {
                throw new ArgumentNullException(nameof(highlighting));
            }
            lock (_lock)
            {
                _definitions.Add(highlighting);
                if (name != null)
                {
                    _byName[name] = highlighting;
                }
                foreach (var extension in extensions ?? new string[0])
                {
                    _byExtension[extension] = highlighting;
                }
            }
        }

        private static HighlightingManager CreateDefault()
        {
            var manager = new HighlightingManager();
            manager.RegisterHighlighting("XML", new[] { ".xml", ".xsl", ".xslt", ".xsd", ".xaml", ".config", ".xshd", ".resx" }, CreateXml());
            manager.RegisterHighlighting("C#", new[] { ".cs" }, CreateCSharp());
            return manager;
        }

        private static Regex R(string pattern, RegexOptions options = RegexOptions.None)
        {
            return new Regex(pattern, options | RegexOptions.CultureInvariant);
        }

        private static RuleSetHighlightingDefinition CreateXml()
        {
            var d = new RuleSetHighlightingDefinition("XML");
            var comment = d.AddColor("Comment", Colors.Green);
            var cdata = d.AddColor("CData", Colors.Blue);
            var declaration = d.AddColor("XmlDeclaration", Colors.Blue);
            var tag = d.AddColor("XmlTag", Colors.DarkMagenta);
            var attributeName = d.AddColor("AttributeName", Colors.Red);
            var value = d.AddColor("String", Colors.Blue);
            var entity = d.AddColor("Entity", Colors.Teal);
            var main = d.MainRuleSet;
            main.Spans.Add(new HighlightingSpan { StartExpression = R("<!--"), EndExpression = R("-->"), SpanColor = comment, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            main.Spans.Add(new HighlightingSpan { StartExpression = R(@"<!\[CDATA\["), EndExpression = R(@"]]>"), SpanColor = cdata, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            main.Spans.Add(new HighlightingSpan { StartExpression = R(@"<\?"), EndExpression = R(@"\?>"), SpanColor = declaration, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            var inTag = new HighlightingRuleSet { Name = "Tag" };
            inTag.Spans.Add(new HighlightingSpan { StartExpression = R("\""), EndExpression = R("\"|(?=<)"), SpanColor = value, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            inTag.Spans.Add(new HighlightingSpan { StartExpression = R("'"), EndExpression = R("'|(?=<)"), SpanColor = value, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            inTag.Rules.Add(new HighlightingRule { Regex = R(@"[\w.:-]+(?=\s*=)"), Color = attributeName });
            d.AddRuleSet(inTag);
            main.Spans.Add(new HighlightingSpan { StartExpression = R(@"</?[\w.:-]*"), EndExpression = R("/?>"), RuleSet = inTag, SpanColor = null, StartColor = tag, EndColor = tag });
            main.Rules.Add(new HighlightingRule { Regex = R(@"&\w+;|&#[0-9]+;|&#x[0-9a-fA-F]+;"), Color = entity });
            return d;
        }

        private static RuleSetHighlightingDefinition CreateCSharp()
        {
            var d = new RuleSetHighlightingDefinition("C#");
            var comment = d.AddColor("Comment", Colors.Green);
            var text = d.AddColor("String", Colors.Blue);
            var character = d.AddColor("Char", Colors.Magenta);
            var preprocessor = d.AddColor("Preprocessor", Colors.Green);
            var keyword = d.AddColor("Keywords", Colors.Blue, FontWeights.Bold);
            var number = d.AddColor("NumberLiteral", Colors.DarkBlue);
            var main = d.MainRuleSet;
            main.Spans.Add(new HighlightingSpan { StartExpression = R("//"), EndExpression = R("$", RegexOptions.Multiline), SpanColor = comment, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            main.Spans.Add(new HighlightingSpan { StartExpression = R(@"/\*"), EndExpression = R(@"\*/"), SpanColor = comment, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            main.Spans.Add(new HighlightingSpan { StartExpression = R("@\""), EndExpression = R("\"(?!\")"), SpanColor = text, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            var escapes = new HighlightingRuleSet { Name = "Escapes" };
            escapes.Rules.Add(new HighlightingRule { Regex = R(@"\\."), Color = text });
            d.AddRuleSet(escapes);
            main.Spans.Add(new HighlightingSpan { StartExpression = R("\""), EndExpression = R("\"|$", RegexOptions.Multiline), RuleSet = escapes, SpanColor = text, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            main.Spans.Add(new HighlightingSpan { StartExpression = R("'"), EndExpression = R("'|$", RegexOptions.Multiline), RuleSet = escapes, SpanColor = character, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            main.Spans.Add(new HighlightingSpan { StartExpression = R(@"^\s*#", RegexOptions.Multiline), EndExpression = R("$", RegexOptions.Multiline), SpanColor = preprocessor, SpanColorIncludesStart = true, SpanColorIncludesEnd = true });
            var words = "abstract as base bool break byte case catch char checked class const continue decimal default delegate do double else enum event explicit extern false finally fixed float for foreach goto if implicit in int interface internal is lock long namespace new null object operator out override params private protected public readonly ref return sbyte sealed short sizeof stackalloc static string struct switch this throw true try typeof uint ulong unchecked unsafe ushort using var virtual void volatile while async await get set value yield partial where";
            main.Rules.Add(new HighlightingRule { Regex = R(@"\b(?>" + string.Join("|", words.Split(' ')) + @")\b"), Color = keyword });
            main.Rules.Add(new HighlightingRule { Regex = R(@"\b0[xX][0-9a-fA-F]+|(\b\d+(\.[0-9]+)?|\.[0-9]+)([eE][+-]?[0-9]+)?[fFdDmMuUlL]*"), Color = number });
            return d;
        }
    }
}
