/*
 * Resolves tag paths to memory tag sources and checks that a tag's source does not depend on
 * missing, non-tag or cyclic tags. Two static sets hold resolvers and path validators registered
 * at runtime. ResolveTagSource asks each resolver first, then falls back to a redirection or
 * expression source. ValidateTagSource walks dependencies depth first with a stack of the
 * addresses in the current chain, so a repeated address means a cycle; CheckForValidPath combines
 * resolution, this walk and the validators into a result with a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Implementation.Tags.Sources;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Represents a class that provides access to tag sources.
    /// </summary>
    public static class TagManager
    {
        private static readonly ILogger s_Logger = LogManager.GetLogger(typeof(TagManager));

        /// <summary>
        /// The first resolver that returns non-null wins, so when several match a path the result
        /// depends on HashSet enumeration order, which is not guaranteed.
        /// </summary>
        private static readonly HashSet<ITagSourceResolver> s_ExtendedTagSourceResolvers = new HashSet<ITagSourceResolver>();

        private static readonly HashSet<ITagPathValidator> s_extendedTagPathValidators = new HashSet<ITagPathValidator>();

        /// <summary>
        /// Verifies whether a wizard-generated path corresponds to a tag.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="selectedPath">Generated path.</param>
        /// <param name="errorMessage">Error message containing details about the exception.</param>
        /// <returns>Message on success or failure.</returns>
        public static bool CheckForValidPath(string tagName, string selectedPath, out string errorMessage)
        {
            // A null or empty path counts as valid with an empty message, and nothing is resolved.
            if (string.IsNullOrEmpty(selectedPath))
            {
                errorMessage = string.Empty;
                return true;
            }

            try
            {
                // Any exception thrown while resolving is caught by the outer handler, logged at
                // info level and reported with the tag name.
                var src = (IMemoryTagSource)ResolveTagSource(selectedPath);

                try
                {
                    // Seeding the stack with tagName makes a source that reads the tag itself,
                    // such as tag "A" with the expression path reading "A", fail as infinite
                    // recursion; matching ignores case.
                    ValidateTagSource(new Stack<string>(new[] { tagName }), src);
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }

                // A validator returning true ends the check; one returning false does not fail it,
                // and its message is replaced by the empty string below unless a later validator
                // succeeds.
                foreach (var pathValidator in s_extendedTagPathValidators)
                {
                    if (pathValidator.Validate(selectedPath, out errorMessage))
                    {
                        return true;
                    }
                }

                errorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                // The returned message is this formatted text, a newline, then the exception's own
                // message.
                var msg = string.Format(Designer.Implementation.Properties.Resources.UnableToResolve0sPath, tagName);
                s_Logger.InfoException(msg, ex);
                errorMessage = msg + Environment.NewLine + ex.Message;
                return false;
            }
        }
        
        /// <summary>
        /// Verifies whether the specified path is the fully qualified name of a tag or an expression.
        /// </summary>
        /// <param name="path">The specified path.</param>
        /// <returns><c>true</c> if the path is a fully qualified name; otherwise, <c>false</c>.</returns>
        public static bool IsTagReference(string path)
        {
            // Stops the validation once is found the expressions indicator.
            if (path.StartsWith("$"))
            {
                // Paths starting with "$" are accepted without a register lookup; path must be
                // non-null because StartsWith is called on it.
                return true;
            }
            if (!Host.Register.Exists(path))
            {
                return false;
            }

            if (Host.Register.GetComponent(path) is ITag)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a <see cref="IMemoryTagSource"/> for the specified path.
        /// </summary>
        /// <param name="path">The path to resolve.</param>
        /// <returns>The tag source for the path.</returns>
        public static IMemoryTagSource ResolveTagSource(string path)
        {
            // Resolvers are tried before the built-in fallback, so a registered resolver can claim
            // any path, including valid fully qualified names.
            foreach (var resolver in s_ExtendedTagSourceResolvers)
            {
                var src = (IMemoryTagSource)resolver.Resolve(path);
                if (src != null)
                {
                    return src;
                }
            }

            // A path that is a valid fully qualified name becomes a redirection to that object;
            // any other text is treated as an expression.
            return Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(path) ? 
                                        (IMemoryTagSource)new RedirectionTagSource(path) : 
                                        new ExpressionSource(path);
        }

        /// <summary>
        /// Registers a tag source resolver.
        /// </summary>
        /// <param name="resolver">The tag source resolver.</param>
        public static void RegisterTagSourceResolver(ITagSourceResolver resolver)
        {
            // Re-registering an instance that the set already considers equal is a no-op, leaving
            // a single entry.
            if (s_ExtendedTagSourceResolvers.Contains(resolver))
            {
                return;
            }
            s_ExtendedTagSourceResolvers.Add(resolver);
        }

        /// <summary>
        /// Registers a path validator.
        /// </summary>
        /// <param name="validator">The path validator.</param>
        public static void RegisterTagPathValidator(ITagPathValidator validator)
        {
            if (s_extendedTagPathValidators.Contains(validator))
            {
                return;
            }
            s_extendedTagPathValidators.Add(validator);
        }

        /// <summary>
        /// Only tag.Source is checked here; a tag with no Source passes even if its Path would
        /// resolve to a cyclic source.
        /// </summary>
        internal static void ValidateTagSource(IMemoryTag tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException(Designer.Implementation.Properties.Resources.TagShouldNotBeNull);
            }

            if (tag.Source == null)
            {
                return;
            }

            // The stack starts with the tag's own address so dependencies that lead back to it are
            // caught.
            var path = new Stack<string>(new[] { tag.Address });
            ValidateTagSource(path, tag.Source);
        }

        private static void ValidateTagSource(Stack<string> path, IMemoryTagSource src)
        {
            if (src == null)
            {
                return;
            }

            // Each dependency name must exist in the register and be an ITag, otherwise an
            // exception naming it stops the walk.
            foreach (var reference in GetDependedTags(src))
            {
                if (!Host.Register.Exists(reference))
                {
                    throw new Exception(
                        string.Format(Designer.Implementation.Properties.Resources.TagDoesNotExistOrInvalid, reference));
                }
                if (!(Host.Register.GetComponent(reference) is ITag tag))
                {
                    throw new Exception(reference + Designer.Implementation.Properties.Resources.IsNotTag);
                }
                var memTag = tag as IMemoryTag;
                // Tags that are not memory tags are treated as leaves and are not followed.
                if (memTag == null)
                {
                    continue;
                }
                // The membership test runs before the push so the address does not match itself;
                // the push happens first so the error shows the whole chain, outermost first,
                // because Reverse undoes the stack's top-first order, e.g. A, B, A.
                bool containsTag = path.Any(r => string.Equals(r, memTag.Address, StringComparison.OrdinalIgnoreCase));
                path.Push(memTag.Address);
                try
                {
                    if (containsTag)
                    {
                        throw new Exception(Designer.Implementation.Properties.Resources.InfiniteRecursionInExpressionTags +
                                            string.Join(Designer.Implementation.Properties.Resources.SlashWithSpaces,
                                                        path.Reverse()));
                    }
                    // An explicit Source takes priority; otherwise a non-empty Path is resolved
                    // and followed; with neither, the tag is a leaf.
                    if (memTag.Source != null)
                    {
                        ValidateTagSource(path, memTag.Source);
                    }
                    else if (!string.IsNullOrEmpty(memTag.Path))
                    {
                        ValidateTagSource(path, ResolveTagSource(memTag.Path));
                    }
                }
                finally
                {
                    // Popping in finally keeps the stack equal to the current chain, so two
                    // siblings that both depend on the same tag are not mistaken for a cycle.
                    path.Pop();
                }
            }
        }

        private static string[] GetDependedTags(IMemoryTagSource src)
        {
            if (src is RedirectionTagSource)
            {
                // A redirection depends on exactly one name, that of its proxy's source handle.
                return new[] { ((RedirectionTagSource)src).TagProxy.SourceHandle.Name };
            }
            if (src is ExpressionSource)
            {
                // An expression depends on every tag it references, duplicates included.
                return ((ExpressionSource)src).Expression.GetTagReferences().Select(tag => tag.SourceHandle.Name).ToArray();
            }

            // Other source types report no dependencies, so the walk stops at them.
            return new string[] { };
        }
    }
}
