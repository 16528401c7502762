using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data
{
  /// <summary>
  /// Validator to implement logic to validate the entered text
  /// </summary>
  /// <param name="text">The proposed text</param>
  /// <returns>null if text is valid, an error message to display otherwise</returns>
  public delegate string EditableStringValidator(string text);

  public interface ITelvarenEditableValue : ITelvarenDynamicValue
  {
    /// <summary>
    /// Prompt and GetEditableString serve text entry; GetDefaultValue is the untyped form of
    /// DefaultValue in the generic interface.
    /// </summary>
    string Prompt { get; }
    string GetEditableString();
    object GetDefaultValue();
  }

  [ComVisible(false)]
  public interface ITelvarenEditableValue<T> : ITelvarenEditableValue, ITelvarenDynamicValue<T>
  {
    T DefaultValue { get; }
  }

  public interface ITelvarenEditableNumber : ITelvarenEditableValue<double>
  {
    /// <summary>
    /// The same limits ITelvarenEditableBounds gives, without the rest of the value.
    /// </summary>
    double Minimum { get; }
    double Maximum { get; }
    double StepSize { get; }
    int DecimalPlaces { get; }
    void Increment();
    void Decrement();
  }

  public interface ITelvarenEditableOptionList : ITelvarenDynamicValue<int>
  {
    string SelectedOption { get; }
    string[] Options { get; }
  }

  public interface ITelvarenEditableString : ITelvarenEditableValue<string>
  {
    int MaxLength { get; }
  }

  public interface ITelvarenEditableStringWithValidator : ITelvarenEditableString
  {
    /// <summary>
    /// Settable, so a caller can attach or replace validation after creation.
    /// </summary>
    EditableStringValidator StringValidator { get; set; }
  }
}
