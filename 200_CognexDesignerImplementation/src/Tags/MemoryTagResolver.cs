/*
 * Resolves the text path of an in-memory tag into a tag source and checks that the source's chain
 * of references is sound. ResolveTagSource asks the injected resolvers in descending priority
 * order. ValidateTagSource then walks each referenced tag through the register, recursing into its
 * Source or resolved Path. It carries a stack of addresses so that a reference leading back into
 * the chain is reported as circular. CheckForValidPath and IsValid wrap this walk and turn
 * exceptions into a false result with a message.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Properties;
using Cognex.Designer.Implementation.Tags.Sources;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation.Tags
{
    using Resources = Cognex.Designer.Implementation.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Exported as a shared MEF part, so every importer of IMemoryTagResolver gets one instance
    /// with one set of resolvers and validators.
    /// </summary>
    [Export(typeof(IMemoryTagResolver))]
    [Shared]
    internal class MemoryTagResolver : IMemoryTagResolver
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(MemoryTagResolver));

        /// <summary>
        /// Tried by ResolveTagSource from highest Priority down, and the first non-null result
        /// wins.
        /// </summary>
        private readonly ITagSourceResolver[] resolvers;
        private readonly ITagPathValidator[] validators;
        /// <summary>
        /// Used to look up components by fully qualified name when following source references.
        /// </summary>
        private readonly IRegister register;

        [ImportingConstructor]
        public MemoryTagResolver(IRegister register, [ImportMany] ITagSourceResolver[] resolvers,
                                 [ImportMany] ITagPathValidator[] validators)
        {
            if (register == null)
            {
                throw new ArgumentNullException(nameof(register));
            }

            if (resolvers == null)
            {
                throw new ArgumentNullException(nameof(resolvers));
            }

            if (validators == null)
            {
                throw new ArgumentNullException(nameof(validators));
            }

            this.register = register;
            this.resolvers = resolvers;
            this.validators = validators;
        }

        public ITagSourceResolver[] GetResolvers()
        {
            return resolvers;
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits, so path resolution runs only after the data type
        /// and address checks pass. The error message produced along the way is discarded.
        /// </summary>
        public bool IsValid(IMemoryTag tag)
        {
            string errorMessage = string.Empty;

            return tag.DataType != null && tag.DataType != typeof(UnsupportedType) &&
                   ObjectRegister.IsFullyQualifiedNameValid(tag.Address, ref errorMessage) &&
                   CheckForValidPath(tag.Address, tag.Path, out errorMessage);
        }

        /// <summary>
        /// A null or empty path counts as valid with an empty message. Otherwise the path is
        /// resolved and its source is walked, with tagName at the start of the reference chain.
        /// </summary>
        public bool CheckForValidPath(string tagName, string selectedPath, out string errorMessage)
        {
            if (!string.IsNullOrEmpty(selectedPath))
            { 
                try
                {
                    IMemoryTagSource tagSource = ResolveTagSource(selectedPath);

                    try
                    {
                        // Seeding the stack with tagName catches self-reference. If A's path
                        // refers to B and B's source refers to A, the walk pushes B and then finds
                        // A already present, so it fails with the chain A, B, A.
                        ValidateTagSource(tagSource, new Stack<string>(new[] { tagName } ));
                    }
                    catch (Exception e)
                    {
                        // Messages from the walk are returned as they are, without the prefix that
                        // the outer catch adds.
                        errorMessage = e.Message;
                        return false;
                    }

                    foreach (var validator in validators)
                    {
                        if (validator.Validate(selectedPath, out errorMessage))
                        {
                            return true;
                        }
                    }

                    errorMessage = string.Empty;

                    return true;
                }
                catch (Exception e)
                {
                    errorMessage = string.Format(Resources.UnableToResolve0sPath, tagName);
                    Logger.InfoException("Unable to resolve " + tagName + "'s path", e);
                    errorMessage = errorMessage + Environment.NewLine + e.Message;
                    return false;
                }
            }
            else
            {
                errorMessage = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// Returns null when no resolver recognises the path. OrderByDescending is stable, so
        /// resolvers with equal Priority keep their array order.
        /// </summary>
        public IMemoryTagSource ResolveTagSource(string path)
        {
            foreach (var r in resolvers.OrderByDescending(r => r.Priority))
            {
                var resolved = r.Resolve(path);
                if (resolved != null)
                {
                    return resolved;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts the chain with the tag's own address. A tag without a Source passes, and its Path
        /// is not resolved here.
        /// </summary>
        public void ValidateTagSource(IMemoryTag tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException(nameof(tag));
            }

            if (tag.Source != null)
            {
                ValidateTagSource(tag.Source, new Stack<string>(new[] { tag.Address } ));
            }
        }

        /// <summary>
        /// path holds the addresses on the current chain, with the newest on top. A null source
        /// ends the walk. The method throws for a missing register entry, a non-tag component or a
        /// repeated address. Tags that are not memory tags are accepted without descending further.
        /// </summary>
        private void ValidateTagSource(IMemoryTagSource tagSource, Stack<string> path)
        {
            if (tagSource == null)
            {
                return;
            }

            foreach (var reference in GetTagSourceReferences(tagSource))
            {
                if (!register.Exists(reference))
                {
                    throw new Exception(string.Format(Resources.XRegisterDoesNotExist, reference));
                }

                var tag = register.GetComponent(reference) as ITag;
                if (tag == null)
                {
                    throw new Exception(reference + Resources.IsNotAvailableProperlyTag);
                }

                var memoryTag = tag as IMemoryTag;
                if (memoryTag != null)
                {
                    // The repeat check runs before the push, so the error text still includes the
                    // repeated address at the end of the chain.
                    var referenceAlreadyExists = path.Any(p => string.Equals(p, memoryTag.Address, StringComparison.OrdinalIgnoreCase));

                    path.Push(memoryTag.Address);

                    try
                    {
                        if (referenceAlreadyExists)
                        {
                            throw new Exception(Resources.CircularReferencesAreNotSupported + string.Join(Resources.CircularReferenceDelimiter, path.Reverse()));
                        }

                        if (memoryTag.Source != null)
                        {
                            ValidateTagSource(memoryTag.Source, path);
                        }
                        else if (!string.IsNullOrEmpty(memoryTag.Path))
                        {
                            var r = ResolveTagSource(memoryTag.Path);
                            ValidateTagSource(r, path);
                        }
                    }
                    finally
                    {
                        // Popping in finally restores the caller's chain even when recursion
                        // throws. This keeps sibling references from being compared against each
                        // other's branches.
                        path.Pop();
                    }
                }
            }
        }

        /// <summary>
        /// Only redirection and expression sources report references. Any other source yields an
        /// empty array, which ends the walk at that source.
        /// </summary>
        private string[] GetTagSourceReferences(IMemoryTagSource tagSource)
        {
            switch (tagSource)
            {
                case RedirectionTagSource tag:
                    return new[] { tag.TagProxy.SourceHandle.Name };
                case ExpressionSource _:
                    return ((ExpressionSource)tagSource).Expression.GetTagReferences().Select(tag => tag.SourceHandle.Name).ToArray();
            }

            return new string[0];
        }
    }
}
