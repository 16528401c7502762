using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences
{
  /// <summary>
  /// Provides helper methods used in sequence and block development.
  /// </summary>
  /// <seealso cref="Cognex.Designer.Sequences.Sequence" />
  public static class SequenceHelper
  {
    /// <summary>
    /// Gets the links leading to the origin of a <see cref="Pin"/>. This is useful for following a chain of references across sub tasks.
    /// </summary>
    public static IEnumerable<SequenceLink> GetLinksToOrigin(this Pin pin)
    {
      // A pin with no parent block, or whose block is not inside a Sequence, has no traceable
      // links and yields an empty sequence.
      return
        pin.Parent is { } block &&
        block.Parent is Sequence sequence
        ? sequence.GetLinkFromDestinationPin(pin).GetLinksToOrigin()
        : new SequenceLink[0];
    }

    /// <summary>
    /// Gets the links leading to the origin of a <see cref="SequenceLink"/>. This is useful for following a chain of references across sub tasks.
    /// </summary>
    public static IEnumerable<SequenceLink> GetLinksToOrigin(this SequenceLink? link)
    {
      var prevLinks = new List<SequenceLink>();

      // No link feeding the pin means no chain, so an empty result rather than null.
      if (link == null)
      {
        return new SequenceLink[0];
      }

      prevLinks.Add(link);

      // An InputsBlock output stands for an input pin of the enclosing block, so the trace
      // continues outward through that pin.
      if ((link?.Source) is InputsBlock inputsBlock)
      {
        var inputPin = inputsBlock.GetInputPinFromOutputPin(link!.SourcePin!);
        // Union drops duplicate links, so a link reached twice appears once; this link stays first
        // and the origin-most link comes last.
        return prevLinks.Union(inputPin.GetLinksToOrigin());
      }
      else if ((link?.Source) is SubTask subTask)
      {
        // A SubTask output is fed by the matching input of the sub-task's outputs block, found by
        // SourcePath, so the trace continues inside it.
        return prevLinks.Union(subTask.GetOutputsBlock().Inputs[link!.SourcePath].GetLinksToOrigin());
      }

      // Any other source block is the origin, so the chain ends with this link.
      return new[] { link };
    }

    /// <summary>
    /// Gets the <see cref="IBlock"/> of the <see cref="Pin"/> at the end of the specified
    /// source <see cref="Pin"/>, or <c>null</c> when the specified pin has no link.
    /// </summary>
    /// <param name="sourcePin">The pin to get the origin block for.</param>
    public static IBlock? GetOriginBlock(this Pin sourcePin)
    {
      return sourcePin.GetOriginPin()?.Parent;
    }

    /// <summary>
    /// Gets the <see cref="SequenceLink"/> of the link at the end of the specified source <see cref="Pin"/>, if any.
    /// </summary>
    /// <param name="sourcePin">The pin to get the origin link for.</param>
    public static SequenceLink? GetOriginLink(this Pin sourcePin)
    {
      // The last link in the chain is nearest the origin, so its source is the origin pin.
      return sourcePin.GetLinksToOrigin().LastOrDefault();
    }

    /// <summary>
    /// Gets the <see cref="Pin"/> at the start of the specified source <see cref="Pin"/>, or <c>null</c>
    /// when the specified pin has no link.
    /// </summary>
    /// <param name="sourcePin">The pin to get the origin pin for.</param>
    public static Pin? GetOriginPin(this Pin sourcePin)
    {
      return sourcePin.GetOriginLink()?.SourcePin;
    }

    /// <summary>
    /// Gets all the <see cref="Pin"/> of a <see cref="IBlock"/> that are assignable to <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type to use when searching for pins.</typeparam>
    /// <param name="includeInputs">if set to <c>true</c> [include inputs].</param>
    /// <param name="includeOutputs">if set to <c>true</c> [include outputs].</param>
    public static IEnumerable<Pin> GetPinsOfType<T>(this IBlock? block, bool includeInputs = true, bool includeOutputs = true)
    {
      // Inputs are added before outputs; pins whose type cannot be read are left out by the type
      // check.
      var pins = new List<Pin>();
      if (includeInputs)
      {
        if (block?.Inputs is { } inputs)
        {
          foreach (var input in inputs.Where(p => TypeHelper.IsSubType(p.Value?.Type, typeof(T))))
          {
            pins.Add(input.Value);
          }
        }
      }

      if (includeOutputs)
      {
        if (block?.Outputs is { } outputs)
        {
          foreach (var output in outputs.Where(p => TypeHelper.IsSubType(p.Value?.Type, typeof(T))))
          {
            pins.Add(output.Value);
          }
        }
      }

      return pins;
    }
  }
}
