/*
 * Implements an AvalonEdit highlighting definition that is built at runtime. Each
 * AddHighlightingRule call turns either a regex or a start/end span into an entry in the single
 * main rule set, placed ahead of everything added before it. Colors are shared through a named
 * list keyed by text color, background and weight, so repeated calls with the same look reuse one
 * HighlightingColor. Every named rule set lookup returns the main set.
 */
namespace Cognex.Designer.IDE.Controls.Internal
{
    using ICSharpCode.AvalonEdit.Highlighting;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Media;

    public class ThemedHighlightingDefinition : IHighlightingDefinition
    {
        private List<HighlightingColor> _namedHighlightingColors;
        private readonly HighlightingRuleSet _mainRuleSet;

        /// <summary>
        /// The pattern is compiled case-insensitive and culture-invariant. With ExplicitCapture,
        /// only named groups capture. Because each new rule goes to the front, a rule added later
        /// wins over an earlier one when both match at the same position.
        /// </summary>
        public void AddHighlightingRule(string regexPattern, System.Windows.Media.SolidColorBrush textColor, bool isFontBold = false, System.Windows.Media.SolidColorBrush background = null)
        {
            var highlightingColor = CreateHighlightingColor(textColor, background, isFontBold);
            
            var sepcialExpressionRule = new HighlightingRule();
            sepcialExpressionRule.Color = highlightingColor;
            sepcialExpressionRule.Regex = new Regex(regexPattern,
                RegexOptions.IgnoreCase |
                RegexOptions.ExplicitCapture |
                RegexOptions.CultureInvariant);
            //Insert at index 0, as rules are matched in the order, but we want to display these at a higher precedence. 
            MainRuleSet.Rules.Insert(0, sepcialExpressionRule);
        }

        /// <summary>
        /// Colors the region from span.StartPattern through span.EndPattern, with both delimiters
        /// colored as well. Like the regex overload, a later call takes precedence over earlier
        /// ones.
        /// </summary>
        public void AddHighlightingRule(Span span, System.Windows.Media.SolidColorBrush textColor, Span excludeSpan = null, bool isFontBold = false, SolidColorBrush background = null)
        {
            var highlightingColor = CreateHighlightingColor(textColor, background, isFontBold);
            
            HighlightingRuleSet ruleSet = null;
            // When excludeSpan is given, its patterns become a nested span with no color of its
            // own inside the new span. While that nested span is open, the outer end pattern is
            // not searched for, so an end delimiter inside the excluded region does not close the
            // outer span.
            if (excludeSpan != null)
            {
                ruleSet = new HighlightingRuleSet();

                ruleSet.Spans.Add(new HighlightingSpan {StartExpression = new Regex(excludeSpan.StartPattern,
                    RegexOptions.IgnoreCase |
                    RegexOptions.ExplicitCapture |
                    RegexOptions.CultureInvariant), EndExpression = new Regex(excludeSpan.EndPattern, 
                    RegexOptions.IgnoreCase |
                    RegexOptions.ExplicitCapture |
                    RegexOptions.CultureInvariant), SpanColorIncludesEnd = true, SpanColorIncludesStart = true});
            }
            var newSpan = new HighlightingSpan {StartColor = highlightingColor, EndColor = highlightingColor, SpanColor = highlightingColor,  SpanColorIncludesEnd = true,
                SpanColorIncludesStart = true, StartExpression = new Regex(span.StartPattern,
                RegexOptions.IgnoreCase |
                RegexOptions.ExplicitCapture |
                RegexOptions.CultureInvariant), EndExpression = new Regex(span.EndPattern,
                RegexOptions.IgnoreCase |
                RegexOptions.ExplicitCapture |
                RegexOptions.CultureInvariant), RuleSet = ruleSet };
            //Insert at index 0, as rules are matched in the order, but we want to display these at a higher precedence. 
            MainRuleSet.Spans.Insert(0, newSpan);
        }

        public string Name => "IEStudioLanguage";

        public HighlightingRuleSet MainRuleSet => _mainRuleSet;

        public IEnumerable<HighlightingColor> NamedHighlightingColors => _namedHighlightingColors;

        public HighlightingColor GetNamedColor(string name)
        {
            // Returns null when no color has that name. The comparison is ordinal and
            // case-sensitive.
            return this.NamedHighlightingColors.FirstOrDefault(x => x.Name == name);
        }

        public HighlightingRuleSet GetNamedRuleSet(string name)
        {
            // The name argument is ignored.
            return MainRuleSet;
        }

        private HighlightingColor CreateHighlightingColor(System.Windows.Media.SolidColorBrush textColor, SolidColorBrush background, bool isFontBold)
        {
            //register new colors for the grammar
            var fontWeightSuffix = isFontBold ? "_Bold" : string.Empty;
            // The key comes from each Color's ToString form. For example, red text on a white
            // background in bold gives "#FFFF0000_#FFFFFFFF_Bold", and plain red text gives
            // "#FFFF0000".
            var color = background != null
                ? textColor.Color.ToString() + "_" + background.Color.ToString() + fontWeightSuffix
                : textColor.Color.ToString() + fontWeightSuffix;

            HighlightingColor namedColor = GetNamedColor(color);

            // A new color is created and stored only for an unseen key. As a result, distinct
            // brush objects with equal colors share one entry, and the first brush registered
            // supplies that entry's brushes.
            if (namedColor == null)
            {
                namedColor = new HighlightingColor {Name = color, Foreground = new SolidColorHighlightingBrush(textColor), Background = background != null ? new SolidColorHighlightingBrush(background) : null, FontWeight = isFontBold ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal};
                _namedHighlightingColors.Add(namedColor);
            }

            return namedColor;
        }
    }
}
