/*
 * Turns a flat token sequence into one ExpressionNode tree by applying regex rules again and
 * again. The tokens' semantics are joined into a text, with nodes that are already built wrapped
 * in braces. The first rule that matches names, through its "error" group, the one token that
 * defines a new node, and through its "resolve" group the tokens that become that node's children.
 * Those children are resolved first; then the node class registered for the rule id is created and
 * replaces the matched span. Rules and node classes are loaded once, in the static constructor,
 * from an embedded resource and from ExpressionNodeAttribute markings in this assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Expressions.Internal.Nodes;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal
{
    using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    internal abstract class TokenResolver
    {
        /// <summary>
        /// Case-insensitive lookup of localized messages by rule id, consulted only for rule ids
        /// that start with UnexpectedToken.
        /// </summary>
        private static readonly IDictionary<string, string> ErrorMessages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "MissingFirstArgumentOfBinaryOperator", Resources.MissingFirstArgumentOfBinaryOperator },
            { "MissingSecondArgumentOfBinaryOperator", Resources.MissingSecondArgumentOfBinaryOperator },
            { "MissingArgumentForUnaryOperator", Resources.MissingArgumentForUnaryOperator },
            { "ExpectedFunctionArguments", Resources.MissingListSeparator },
            { "TooManyListSeparators", Resources.TwoListSeparators },
            { "UnexpectedToken", Resources.UnexpectedClosingParentheses },
            { "MissingClosingParentheses", Resources.MissingClosingParentheses },
            { "UnexpectedClosingParentheses", Resources.TooManyClosingParentheses },
            { "EmptyBlock", Resources.EmptyBlockCannotBeEvaluated }
        };

        private static readonly Regex QuotesRegex = new Regex(@"{(\d+)}");
        private static readonly Regex MatchAllRegex = new Regex(@"^.*$");
        /// <summary>
        /// Maps each semantic to the ExpressionNode subclass that carries it; CreateNode creates
        /// instances from this table.
        /// </summary>
        private static readonly IDictionary<string, Type> NodeTypes = new Dictionary<string, Type>();
        /// <summary>
        /// Rules are kept in file order, and the first rule that matches wins, so their order sets
        /// their priority.
        /// </summary>
        private static readonly IList<KeyValuePair<string, Regex>> TestRulesList = new List<KeyValuePair<string, Regex>>();

        static TokenResolver()
        {
            foreach (var c in typeof(TokenResolver).GetTypeInfo().Assembly.DefinedTypes)
            {
                // Only classes that both carry the attribute and derive from ExpressionNode are
                // registered, and one class may register several semantics.
                var allNodeAttributes = c.GetCustomAttributes<ExpressionNodeAttribute>(false).ToArray();

                if (allNodeAttributes.Length == 0
                    || !typeof(ExpressionNode).IsAssignableFrom(c))
                {
                    continue;
                }

                foreach (var a in allNodeAttributes)
                {
                    // Add throws when a semantic is claimed twice, which fails the type
                    // initializer and makes every later use of TokenResolver throw.
                    NodeTypes.Add(a.Semantic, c);
                }
            }

            using (var s = new StreamReader(typeof(StringTokenizer).GetTypeInfo().Assembly.GetManifestResourceStream("Cognex.Designer.Core.Expressions.Internal.Rules.txt")))
            {
                var rulesList = s.ReadToEnd().Split(new[] { '\n', '\r' });

                foreach (var rule in rulesList)
                {
                    if (String.IsNullOrWhiteSpace(rule) || MatchAllRegex.IsMatch(rule))
                    {
                        continue;
                    }

                    var match = QuotesRegex.Match(rule);

                    if (!match.Success)
                    {
                        throw new ArgumentException("Invalid rule '" + rule, "rules");
                    }

                    var ruleId = match.Groups[1].Value;
                    var regex = new Regex(match.Groups[2].Value);

                    // A rule without an error group cannot point at the token to build from, so
                    // loading stops with an exception.
                    if (regex.GetGroupNames().Contains("error"))
                    {
                        TestRulesList.Add(new KeyValuePair<string, Regex>(ruleId, regex));
                        continue;
                    }

                    throw new ArgumentException(String.Format("Invalid rule '{0}' must contains a match group: {1}", ruleId, match.Groups[2].Value), "rules");
                }
            }
        }

        /// <summary>
        /// Resolve all tokens.
        /// </summary>
        /// <param name="tokens"> List of tokens.</param>
        /// <returns>Node with all resolved tokens.</returns>
        public static ExpressionNode ResolveTokens(IEnumerable<InputToken> tokens)
        {
            // Remove tokens that not matten, like blanks
            var resolvedTokens = new List<Token>(tokens.Where(token => !String.Equals(Structure.NoTokenSemantic, token.Semantic)));

            // Input made only of tokens with NoTokenSemantic counts as empty.
            if (resolvedTokens.Count == 0)
            {
                throw new ArgumentException(Resources.ExpressionIsEmpty, nameof(tokens));
            }

            Resolve(resolvedTokens);

            // A complete parse leaves one node; any leftover is reported at the line and column of
            // the second entry.
            if (resolvedTokens.Count > 1)
            {
                throw new TokenResolverException(resolvedTokens[1], String.Format(Resources.ExpressionInvalidInLocation, resolvedTokens[1].InputTkn.Line, resolvedTokens[1].InputTkn.Column));
            }

            // Resolve has already thrown if any InputToken survived.
            return resolvedTokens[0] as ExpressionNode;
        }

        private static void Resolve(List<Token> tokens)
        {
            // Each pass rewrites one match, and the loop ends once no rule applies or a match's
            // error group does not cover exactly one token.
            while (ResolveAsPossible(tokens))
            {
            }

            // Still not resolved tokens.
            var token = tokens.Find(t => t is InputToken) as InputToken;

            if (token != null)
            {
                throw new UnresolvedTokenException(token);
            }
        }

        private static bool ResolveAsPossible(List<Token> tokens)
        {
            var text = ConvertToText(tokens);
            Match badMatch = null;
            string errorId = null;

            foreach (var rule in TestRulesList)
            {
                badMatch = rule.Value.Match(text);

                if (badMatch.Success)
                {
                    errorId = rule.Key;
                    break;
                }
            }

            if (badMatch == null || !badMatch.Success)
            {
                return false;
            }

            var errorTokens = FetchTokens(tokens, text, badMatch.Groups["error"]);

            // The error group must cover exactly one token, because that token defines the node;
            // otherwise resolution of this list stops.
            if (errorTokens.Count != 1)
            {
                return false;
            }

            var errorToken = errorTokens[0];

            // Rules whose id starts with UnexpectedToken report a syntax error instead of building
            // a node; when the id has no message entry, part of the id itself is shown.
            if (errorId.StartsWith("UnexpectedToken"))
            {
                var semanticOrAtom = ErrorMessages.ContainsKey(errorId) ? ErrorMessages[errorId] : errorId.Substring(4);

                throw new TokenResolverException(errorToken, String.Format(Resources.SemanticOrAtomIdentifierIncorrect, errorToken.InputTkn.Line, errorToken.InputTkn.Column, errorToken.InputTkn.Text, semanticOrAtom));
            }

            // The resolve group gathers the future children into a new list, so resolving them
            // recursively leaves this list untouched until the replacement below.
            var tokensToResolve = FetchTokens(tokens, text, badMatch.Groups["resolve"]);

            // Maybe some tokens in the list where resolved already, resolve all until end to get a list of nodes
            Resolve(tokensToResolve);

            // Positions come from counting ';' before the match, so ';' must separate tokens in
            // the text and appear in no semantic. Example: for the text "a;{b};c" matched at
            // "{b};c", index is 1 and count is 2, so tokens 1 and 2 are replaced by the new node.
            var index = text.Substring(0, badMatch.Index).Count(c => c == ';');
            var count = badMatch.Value.Count(c => c == ';') + 1;

            // Nodes to resolve
            var node = CreateNode(errorToken, errorId, tokensToResolve.Cast<ExpressionNode>());

            // Remove the tokens resolved
            tokens.RemoveRange(index, count);

            // Insert representative node
            tokens.Insert(index, node);

            return true;
        }

        private static ExpressionNode CreateNode(Token token, string semantic, IEnumerable<ExpressionNode> children)
        {
            // An unregistered semantic is reported with the token's default description.
            if (!NodeTypes.ContainsKey(semantic))
            {
                throw new TokenResolverException(token);
            }

            try
            {
                // Node classes need a constructor taking (Token, string,
                // IEnumerable<ExpressionNode>); exceptions thrown by it arrive wrapped in
                // TargetInvocationException, so the inner exception becomes the cause below.
                return (ExpressionNode)Activator.CreateInstance(NodeTypes[semantic], token, semantic, children);
            }
            catch (ExpressionException)
            {
                // We are providing an Expression Exception, going as it is
                throw;
            }
            catch (TargetInvocationException ex)
            {
                throw new TokenResolverException(token, ex.InnerException);
            }
            catch (Exception ex)
            {
                throw new TokenResolverException(token, ex);
            }
        }

        /// <summary>
        /// Example, with ';' as the separator: an input token with semantic num, a node with
        /// semantic add and an input token op give num;{add};op.
        /// </summary>
        private static string ConvertToText(IEnumerable<Token> tokens)
        {
            var buffer = new StringBuilder();
            var first = true;

            // Create a sentence with the semantic of each token, with a separator between tokens.
            // Tokens that are already resolved have their semantic wrapped in braces.
            foreach (var token in tokens)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    buffer.Append(Structure.ReferencesSeparatorString);
                }

                // The braces let rules tell built nodes apart from raw input tokens that have the
                // same semantic.
                if (token is ExpressionNode)
                {
                    buffer.AppendFormat("{{{0}}}", token.Semantic);
                }
                else
                {
                    buffer.Append(token.Semantic);
                }
            }

            return buffer.ToString();
        }

        private static List<Token> FetchTokens(List<Token> references, string text, Group group)
        {
            // To find the block that we are going to extract we use the index (position) of the token in the text
            // that has the semantic, and it quantity
            var tokens = new List<Token>();

            // A group repeated in a rule yields several captures; each one maps to its own run of
            // tokens, and the runs are appended in order.
            foreach (Capture capture in @group.Captures)
            {
                // We can get the index and length from the text
                var startIndex = text.Substring(0, capture.Index).Count(c => c == ';');
                var length = capture.Value.Count(c => c == ';') + 1;

                // GetRange throws if a capture's counted span runs past the end of the list.
                tokens.AddRange(references.GetRange(startIndex, length));
            }

            return tokens;
        }
    }
}
