using Cognex.InSight.Controls.ViewModels.PropertySheet;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>
    /// This class represents a mocked argument that is based on a particular type
    /// used by the designer's property sheet to interact with the acquisition service.
    /// It stores the argument's value and marks if the property sheet's sequence should run when these mock arguments are
    /// updated.
    /// </summary>
    /// <typeparam name="T">
    /// The underlying native type of the argument. For example, if the argument is an integer,
    /// T would be an "int".
    /// </typeparam>
    internal abstract class BasePropertyBasedMockArgument<T> : IMockedPropertySheetArgument
    {
        /// <summary>
        /// The corresponding frontend mocked described property associated with this argument.
        /// </summary>
        private readonly UntypedDescribedProperty _descriptor;

        /// <summary>
        /// The value associated with this argument
        /// </summary>
        private T _storedValue;

        /// <summary>
        /// Whether or not to run the sequence in response to this argument changing
        /// </summary>
        private readonly bool _runSequenceOnChange;

        /// <summary>
        /// The zero based argument index associated with this base argument
        /// </summary>
        private readonly int _argumentIndex;

        /// <summary>
        /// The acq system service responsible for interacting with the task application.
        /// </summary>
        private readonly IAcqSystemService _acqService;

        /// <summary>
        /// The function argument descriptor associated with this base argument.
        /// </summary>
        private readonly FunctionArgumentDescriptor _argumentDescriptor;

        /// <summary>
        /// A function the designer can set to update linked values.
        /// </summary>
        private Func<string, Task<bool>> _updateLinkedValues;

        /// <summary>
        /// The property sheet ID associated with this mock argument
        /// </summary>
        public string Name => Property?.PropertyName;

        /// <summary>
        /// Whether or not this values should always be updated in the task.
        /// </summary>
        public bool ShouldAlwaysUpdate => Property?.ShouldAlwaysUpdate ?? true;

        /// <summary>
        /// Every other member reads the descriptor through this property; Name and
        /// ShouldAlwaysUpdate tolerate a null descriptor, but UpdateValue dereferences it directly.
        /// </summary>
        public UntypedDescribedProperty Property => _descriptor;

        /// <summary>
        /// The backing value associated with this argument.
        /// </summary>
        public T CurrentValue
        {
            // Plain field access with no notification or service call, so assigning here only
            // changes what GetRunArgValue sends and what UpdateValue compares against.
            get => _storedValue;
            set => _storedValue = value;
        }

        /// <summary>
        /// Whether or not changing this argument should trigger the sequence
        /// runner to run the property sheet's sequence.
        /// </summary>
        public bool RunSequenceOnChange => _runSequenceOnChange;

        /// <summary>
        /// The 0 based index corresponding to the frontend property index associated
        /// with this mocked argument
        /// </summary>
        public int ArgumentIndex => _argumentIndex;

        /// <summary>
        /// The acq service responsible for interacting with the frontend's task application.
        /// </summary>
        public IAcqSystemService AcqService => _acqService;

        /// <summary>
        /// The argument descriptor associated with this mocked argument.
        /// </summary>
        public FunctionArgumentDescriptor ArgumentDescriptor => _argumentDescriptor;

        /// <summary>
        ///     Given a string value this function
        ///     should attempt to parse that value into the argument's type.
        /// </summary>
        /// <param name="expression">
        ///     The value to convert.
        /// </param>
        /// <param name="value">
        ///     The value in its converted format (as a MivaNix mock argument can only be
        ///     a set number of supported types)
        /// </param>
        /// <returns>Whether or not the value was successfully parsed</returns>
        public abstract bool TryParseProperty(string expression, out T value);

        /// <summary>
        ///     Given an expression provided by the mock argument, parse the expression
        ///     and check if the string is convertible to the inherited type.
        ///
        ///     If the value changed, store it and, when the property should always be updated
        ///     or the update is forced, send it to the acquisition service.
        ///
        ///     Args:
        ///         argExpression: the string that should be parsed into the inherited type.
        /// </summary>
        /// <returns>Whether or not the sequence should run in response to the change</returns>
        public virtual async Task<bool> UpdateValue(string argExpression, bool force = false)
        {
            // Reset before parsing so a failed parse leaves nothing from a previous call; the out
            // parameter overwrites it anyway.
            var convertedValue = default(T);
            var performedUpdate = false;

            // Text that does not parse is dropped silently: the stored value stays, nothing is
            // sent and false is returned.
            if (TryParseProperty(argExpression, out convertedValue))
            {
                // Equal values short-circuit the whole update, including a forced one, so force
                // only matters when the value actually changed.
                if (!EqualityComparer<T>.Default.Equals(convertedValue, _storedValue))
                {
                    // Stored before the await, so the new value is kept even if sending it to the
                    // service fails or is skipped.
                    _storedValue = convertedValue;

                    // Unlike ShouldAlwaysUpdate, this reads Property without a null check, so a
                    // null descriptor throws here once a changed value arrives.
                    if (Property.ShouldAlwaysUpdate || force)
                    {
                        await AcqService.SetPropertyValue(Property, convertedValue);
                    }

                    // Reports the configured flag rather than whether the service was called; a
                    // change that was stored but not sent still asks for a sequence run.
                    performedUpdate = RunSequenceOnChange;
                }
            }
            return performedUpdate;
        }

        /// <summary>
        /// Stored for the designer to assign; nothing in this class invokes it.
        /// </summary>
        public Func<string, Task<bool>> UpdateLinkedValues
        {
            get => _updateLinkedValues;
            set => _updateLinkedValues = value;
        }

        /// <summary>
        ///     Builds a run argument holding the current value of this argument.
        /// </summary>
        /// <returns>A frontend SolmetorRunSingleArg instance pre-populated for a Console Run Task command</returns>
        public virtual SolmetorRunSingleArg GetRunArgValue()
        {
            // Argument index first, then four fixed flags and the current value, which is stored
            // but not necessarily pushed to the service yet.
            return new SolmetorRunSingleArg(ArgumentIndex,
                true, false, false, false, CurrentValue);
        }

        /// <summary>
        ///     The initializer for a typed based mocked argument. Accepts a property descriptor,
        ///     the appropriate function argument type, and the desired acquisition service.
        /// </summary>
        /// <param name="argIndex">The property sheet index this represents</param>
        /// <param name="property">The associated mocked frontend property that references the console command and argument index.</param>
        /// <param name="argType">The MivaNix based desired arg types mapping</param>
        /// <param name="acqService">The acquisition service for the designer. Usually the mock sequence runner</param>
        /// <param name="runSequenceOnChange">Whether or not to run the propertysheet sequence in response to this argument changing</param>
        public BasePropertyBasedMockArgument(int argIndex,
            UntypedDescribedProperty property,
            Cognex.InSight.Internal.SolmetorFunctionArgTypes argType,
            IAcqSystemService acqService,
            bool runSequenceOnChange = true)
        {
            _descriptor = property;
            _runSequenceOnChange = runSequenceOnChange;
            _argumentIndex = argIndex;
            _acqService = acqService;

            // The descriptor shares the same zero based index as the argument, keeping run
            // arguments and the function descriptor aligned.
            _argumentDescriptor = new FunctionArgumentDescriptor(argType)
                                  {
                                      Index = argIndex,
                                      Min = property?.Minimum ?? double.MinValue,
                                      Max = property?.Maximum ?? double.MaxValue
                                  };
        }
    }
}
