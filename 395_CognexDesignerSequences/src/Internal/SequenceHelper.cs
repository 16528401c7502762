/*
 * Traces a value back through sequence links to where it originates, and filters a block's pins by
 * type. GetLinksToOrigin walks upstream from a link, crossing InputsBlock and SubTask boundaries
 * by recursing on the matching pin. The origin helpers take the last link of that chain, then its
 * source pin, then that pin's parent block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

using JetBrains.Annotations;

namespace Cognex.Designer.Sequences.Internal
{
    public static class SequenceHelper
    {
        [NotNull]
        // ReSharper disable once UnusedMember.Global
        public static IEnumerable<SequenceLink> GetLinksToOrigin([NotNull] this Pin pin)
        {
            IBlock parent = pin.Parent;
            Sequence sequence = parent?.Parent as Sequence;
            // When the pin has no parent, or its parent's parent is not a Sequence, an empty
            // result is returned so callers never get null.
            return parent == null || sequence == null
                ? new SequenceLink[] { }
                : sequence.GetLinkFromDestinationPin(pin).GetLinksToOrigin();
        }

        [NotNull]
        public static IEnumerable<SequenceLink> GetLinksToOrigin([CanBeNull] this SequenceLink link)
        {
            List<SequenceLink> originLinks = new List<SequenceLink>();

            if (link == null)
            {
                return new SequenceLink[] { };
            }

            originLinks.Add(link);

            if (link.Source is InputsBlock inputsBlock)
            {
                Pin nextTargePin = inputsBlock.GetInputPinFromOutputPin(link.SourcePin);
                // An InputsBlock output maps to its input pin, and the walk continues from there;
                // Union appends the upstream links after this one and drops duplicates.
                return originLinks.Union(nextTargePin.GetLinksToOrigin());
            }

            if (link.Source is SubTask subTask)
            {
                // For a SubTask source, the walk continues from the input of its outputs block
                // that is keyed by the link's source path.
                Pin nextTargePin = subTask.GetOutputsBlock().Inputs[link.SourcePath];
                return originLinks.Union(nextTargePin.GetLinksToOrigin());
            }

            // Any other source ends the chain, so this link is the origin.
            return new[] { link };
        }

        [CanBeNull]
        public static IBlock GetOriginBlock([NotNull] this Pin sourcePin)
        {
            return sourcePin.GetOriginPin()?.Parent;
        }

        [CanBeNull]
        public static SequenceLink GetOriginLink([NotNull] this Pin sourcePin)
        {
            // The last link in the chain is the one nearest the origin.
            return sourcePin.GetLinksToOrigin().LastOrDefault();
        }

        [CanBeNull]
        public static Pin GetOriginPin([NotNull] this Pin sourcePin)
        {
            return sourcePin.GetOriginLink()?.SourcePin;
        }

        [NotNull, ItemNotNull]
        public static IEnumerable<Pin> GetPinsOfType<T>([CanBeNull] this IBlock block, bool includeInputs = true, bool includeOutputs = true)
        {
            List<Pin> pins = new List<Pin>();

            if (includeInputs && block?.Inputs != null)
            {
                // Inputs whose pin Type is a subtype of T are kept, and they are added before
                // matching outputs.
                foreach (KeyValuePair<string, Pin> p in block.Inputs.Where(p => (p.Value?.Type).IsSubType(typeof(T))))
                {
                    pins.Add(p.Value);
                }
            }

            if (includeOutputs && block?.Outputs != null)
            {
                foreach (KeyValuePair<string, Pin> p in block.Outputs.Where(p => (p.Value?.Type).IsSubType(typeof(T))))
                {
                    pins.Add(p.Value);
                }
            }

            return pins;
        }
    }
}
