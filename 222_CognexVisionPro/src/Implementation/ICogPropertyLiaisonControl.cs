using System;


namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// ICogPropertyLiaisonControl is implemented by controls that have a Value whose
  /// type they cannot control. Controls that implement this interface can be paired
  /// with a specific property or constructor argument type.
  /// </summary>
  public interface ICogPropertyLiaisonControl : IDisposable
  {
    /// <summary>
    /// Set or get current Value.  This must be the same instance as what
    /// was fired in the ValueChanged event.
    /// </summary>
    object Value {get; set;}

    /// <summary>
    /// Get the type of the Value Property.
    /// </summary>
    System.Type ValueType {get;}

    /// <summary>
    /// Fired when the Value of this control has changed from user interaction.
    /// </summary>
    event CogValueChangedEventHandler ValueChanged;

    /// <summary>
    /// Fired when the user begins editing the control.
    /// </summary>
    event System.EventHandler ControlTouched;

    /// <summary>
    /// Set the access mode of the control to either read only or read/write.
    /// </summary>
    /// <param name="state">Control Access Mode</param>
    void SetAccessMode(CogAccessModeConstants state);

    /// <summary>
    /// Set the object that will define the validation parameters of the object.  This enables
    /// control developers to provide one-location validation routines to all controls of a similar type.
    /// </summary>
    /// <param name="validationParameters">PropertyDescriptor of the validation object.</param>
    void SetValidationParameters(System.ComponentModel.PropertyDescriptor validationParameters);

    /// <summary>
    /// This method is called by the owner of the control when an external to the graphical interface
    /// reset of the default values of any object is performed. This initiates the control to rebuild graphical
    /// representations of the object it is controlling.
    /// </summary>
    void ResetToInitialState();
  }
}
