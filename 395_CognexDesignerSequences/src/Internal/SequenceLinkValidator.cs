using System;
using System.Collections.Generic;
using Cognex.Designer.Messages;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Singleton to validate links
    /// </summary>
    public class SequenceLinkValidator
    {
        /// <summary>
        /// Keyed by the exact pair of source and destination pin value types; Tuple compares by
        /// value, so a base type or an interface never matches a derived type.
        /// </summary>
        private readonly Dictionary<Tuple<Type, Type>, List<LinkValidationHandler>> linkValidationRegister;
        private static SequenceLinkValidator instance = null;

        /// <summary>
        /// Constructs an instance of <see cref="SequenceLinkValidator"/>.
        /// </summary>
        private SequenceLinkValidator()
        {
            this.linkValidationRegister = new Dictionary<Tuple<Type, Type>, List<LinkValidationHandler>>();
        }

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static SequenceLinkValidator Instance
        {
            get
            {
                // Lazily created on first access, and the same instance is kept until the process
                // ends.
                if (instance == null)
                {
                    instance = new SequenceLinkValidator();
                }

                return instance;
            }
        }

        /// <summary>
        /// Allows to register a new link validation for specific source and destination pin values.
        /// </summary>
        /// <param name="typeOfSourcePinValue">The type of the value of the source pin for the validation.</param>
        /// <param name="typeOfDestinationPinValue">THe type of the value of the target pin for the validation.</param>
        /// <param name="linkValidationHandler">A validation method.</param>
        public void RegisterValidator(Type typeOfSourcePinValue, Type typeOfDestinationPinValue, LinkValidationHandler linkValidationHandler)
        {
            Tuple<Type, Type> current = new Tuple<Type, Type>(typeOfSourcePinValue, typeOfDestinationPinValue);
            // A pair seen for the first time gets an empty list. Later registrations append, so
            // the same handler registered twice runs twice.
            if (this.linkValidationRegister.ContainsKey(current) == false)
            {
                this.linkValidationRegister.Add(current, new List<LinkValidationHandler>());
            }

            this.linkValidationRegister[current].Add(linkValidationHandler);
        }

        /// <summary>
        /// Validates all links between source and destination pin
        /// </summary>
        /// <param name="sourcePin">The pin that sends data values.</param>
        /// <param name="destinationPin">The pin that receives data values.</param>
        /// <returns>True if the data link between the source and destination pin is valid, otherwise false.</returns>
        public bool ValidateLink(Pin sourcePin, Pin destinationPin)
        {
            Type sourceDataType = sourcePin.Type;
            Type targetDataType = destinationPin.Type;

            Tuple<Type, Type> identifier = new Tuple<Type, Type>(sourceDataType, targetDataType);
            // Pairs with no registered validators count as valid.
            if (this.linkValidationRegister.ContainsKey(identifier) == false)
            {
                return true;
            }

            bool result = true;
            // Every non-null handler must return true. No short-circuit: all handlers run even
            // after one fails.
            foreach (LinkValidationHandler handler in this.linkValidationRegister[identifier])
            {
                if (handler != null)
                {
                    result &= handler(sourcePin, destinationPin);
                }
            }

            return result;
        }

        /// <summary>
        /// Clears registered validators.
        /// </summary>
        public void ClearRegistrations()
        {
            // Only the list values change during enumeration, not the keys, so this loop can run
            // while Keys is being enumerated.
            foreach (Tuple<Type, Type> key in this.linkValidationRegister.Keys)
            {
                this.linkValidationRegister[key].Clear();
            }

            this.linkValidationRegister.Clear();
        }

        /// <summary>
        /// Represents the method that will handle link validation.
        /// </summary>
        /// <param name="sourcePin">The pin that sends data values.</param>
        /// <param name="destinationPin">The pin that receives data values.</param>
        /// <returns>True if link is valid, otherwise false.</returns>
        public delegate bool LinkValidationHandler(Pin sourcePin, Pin destinationPin);
    }
}
