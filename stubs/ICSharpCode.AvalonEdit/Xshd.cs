// Stands in for the XSHD loader of AvalonEdit (ICSharpCode.AvalonEdit.Highlighting.Xshd): reads a syntax definition
// file (SyntaxDefinition with Color, RuleSet, Span (Begin/End), Keywords (Word) and Rule elements) into a highlighting
// definition; named rule sets and colours may be referred to from spans and rules.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    public static class HighlightingLoader
    {
        public static IHighlightingDefinition Load(XmlReader reader, IHighlightingDefinitionReferenceResolver resolver)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            var root = XDocument.Load(reader).Root;
            if (root == null || root.Name.LocalName != "SyntaxDefinition")
            {
                throw new HighlightingDefinitionInvalidException("The root element must be SyntaxDefinition");
            }
            var ns = root.Name.Namespace;
            var definition = new RuleSetHighlightingDefinition((string)root.Attribute("name"));
            foreach (var c in root.Elements(ns + "Color"))
            {
                definition.AddColor(ReadColor(c));
            }
            var named = root.Elements(ns + "RuleSet").Where(r => r.Attribute("name") != null).ToList();
            foreach (var r in named)
            {
                definition.AddRuleSet(new HighlightingRuleSet { Name = (string)r.Attribute("name") });
            }
            foreach (var r in root.Elements(ns + "RuleSet"))
            {
                var name = (string)r.Attribute("name");
                var ruleSet = name == null ? definition.MainRuleSet : definition.GetNamedRuleSet(name);
                FillRuleSet(ruleSet, r, definition, resolver);
            }
            return definition;
        }

        private static void FillRuleSet(HighlightingRuleSet ruleSet, XElement element, RuleSetHighlightingDefinition definition, IHighlightingDefinitionReferenceResolver resolver)
        {
            var ns = element.Name.Namespace;
            var ignoreCase = (bool?)element.Attribute("ignoreCase") ?? false;
            var options = RegexOptions.CultureInvariant | (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            foreach (var child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "Span":
                        var span = new HighlightingSpan
                        {
                            SpanColor = ColorOf(child, definition),
                            StartExpression = new Regex(Expression(child, "begin", ns + "Begin"), options),
                            SpanColorIncludesStart = true,
                            SpanColorIncludesEnd = true,
                        };
                        var end = Expression(child, "end", ns + "End");
                        span.EndExpression = end == null ? new Regex("$", RegexOptions.Multiline) : new Regex(end, options);
                        var inner = child.Element(ns + "RuleSet");
                        if (inner != null)
                        {
                            span.RuleSet = new HighlightingRuleSet();
                            FillRuleSet(span.RuleSet, inner, definition, resolver);
                        }
                        else if (child.Attribute("ruleSet") != null)
                        {
                            span.RuleSet = ResolveRuleSet((string)child.Attribute("ruleSet"), definition, resolver);
                        }
                        ruleSet.Spans.Add(span);
                        break;
                    case "Keywords":
                        var words = child.Elements(ns + "Word").Select(w => Regex.Escape(w.Value)).ToList();
                        if (words.Count > 0)
                        {
                            ruleSet.Rules.Add(new HighlightingRule { Color = ColorOf(child, definition), Regex = new Regex(@"\b(?>" + string.Join("|", words) + @")\b", options) });
                        }
                        break;
                    case "Rule":
                        ruleSet.Rules.Add(new HighlightingRule { Color = ColorOf(child, definition), Regex = new Regex(child.Value.Trim(), options) });
                        break;
                    case "Import":
                        var imported = ResolveRuleSet((string)child.Attribute("ruleSet"), definition, resolver);
                        if (imported != null)
                        {
                            foreach (var s in imported.Spans)
                            {
                                ruleSet.Spans.Add(s);
                            }
                            foreach (var r in imported.Rules)
                            {
                                ruleSet.Rules.Add(r);
                            }
                        }
                        break;
                }
            }
        }

        private static string Expression(XElement element, string attribute, XName childName)
        {
            var a = (string)element.Attribute(attribute);
            if (a != null)
            {
                return a;
            }
            var child = element.Element(childName);
            return child?.Value;
        }

        private static HighlightingRuleSet ResolveRuleSet(string reference, RuleSetHighlightingDefinition definition, IHighlightingDefinitionReferenceResolver resolver)
        {
            if (reference == null)
            {
                return null;
            }
            var slash = reference.LastIndexOf('/');
            if (slash < 0)
            {
                return definition.GetNamedRuleSet(reference);
            }
            var other = resolver?.GetDefinition(reference.Substring(0, slash));
            return other?.GetNamedRuleSet(reference.Substring(slash + 1));
        }

        private static HighlightingColor ColorOf(XElement element, RuleSetHighlightingDefinition definition)
        {
            var name = (string)element.Attribute("color");
            if (name != null)
            {
                return definition.GetNamedColor(name) ?? throw new HighlightingDefinitionInvalidException("Unknown colour " + name);
            }
            return element.Attribute("foreground") != null || element.Attribute("fontWeight") != null ? ReadColor(element) : null;
        }

        private static HighlightingColor ReadColor(XElement element)
        {
            var color = new HighlightingColor { Name = (string)element.Attribute("name") };
            var foreground = (string)element.Attribute("foreground");
            if (foreground != null)
            {
                color.Foreground = new SimpleHighlightBrush((Color)ColorConverter.ConvertFromString(foreground));
            }
            var background = (string)element.Attribute("background");
            if (background != null)
            {
                color.Background = new SimpleHighlightBrush((Color)ColorConverter.ConvertFromString(background));
            }
            var weight = (string)element.Attribute("fontWeight");
            if (weight != null)
            {
                color.FontWeight = (FontWeight)new FontWeightConverter().ConvertFromInvariantString(weight);
            }
            var style = (string)element.Attribute("fontStyle");
            if (style != null)
            {
                color.FontStyle = (FontStyle)new FontStyleConverter().ConvertFromInvariantString(style);
            }
            return color;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinitionReferenceResolver
    {
        IHighlightingDefinition GetDefinition(string name);
    }

    [Serializable]
    public class HighlightingDefinitionInvalidException : Exception
    {
        public HighlightingDefinitionInvalidException(string message)
            : base(message)
        {
        }
    }
}
