/*
 * Process-wide registry of link checks keyed by the value types of the two pins a link would join.
 * Handlers are registered per source and destination type pair. ValidateLink looks up that pair
 * from the pins' Type and combines every handler's verdict. ClearRegistrations empties everything.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.Internal
{
  public class SequenceLinkValidator
  {
    public delegate bool LinkValidationHandler(Pin sourcePin, Pin destinationPin);

    private static SequenceLinkValidator? instance;

    /// <summary>
    /// Tuple keys compare by their items, so a new Tuple of the same two types finds the existing
    /// entry.
    /// </summary>
    private readonly Dictionary<Tuple<Type, Type>, List<LinkValidationHandler>> validationMap;

    private SequenceLinkValidator()
    {
      validationMap = new Dictionary<Tuple<Type, Type>, List<LinkValidationHandler>>();
    }

    public static SequenceLinkValidator Instance => instance ??= new SequenceLinkValidator();

    public void RegisterValidator(Type typeOfSourcePinValue, Type typeOfDestinationPinValue,
      LinkValidationHandler linkValidationHandler)
    {
      var types = new Tuple<Type, Type>(typeOfSourcePinValue, typeOfDestinationPinValue);
      if (!validationMap.ContainsKey(types))
      {
        validationMap.Add(types, new List<LinkValidationHandler>());
      }

      // Duplicates are not checked, so the same handler registered twice runs twice.
      validationMap[types].Add(linkValidationHandler);
    }

    public bool ValidateLink(Pin sourcePin, Pin destinationPin)
    {
      var sourceType = sourcePin.Type;
      var destType = destinationPin.Type;
      var types = new Tuple<Type, Type>(sourceType, destType);

      if (!validationMap.ContainsKey(types))
      {
        // A pair with no registered handlers is accepted.
        return true;
      }

      var valid = true;
      foreach (var validationHandler in validationMap[types])
      {
        if (validationHandler != null)
        {
          // The non-short-circuit &= calls every handler, so true, false, true yields false.
          valid &= validationHandler(sourcePin, destinationPin);
        }
      }

      return valid;
    }

    public void ClearRegistrations()
    {
      foreach (var clearKeys in validationMap.Keys)
      {
        validationMap[clearKeys].Clear();
      }

      validationMap.Clear();
    }
  }
}
