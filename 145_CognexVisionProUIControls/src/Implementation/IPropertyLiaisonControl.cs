/*
 * Disposable contract for a control that links one property to the UI. It holds an object value
 * with its Type, takes an access mode and IPropertyMeta validation parameters, and raises touch
 * and value-change events.
 */
using System;
using System.Runtime.CompilerServices;
using MivaNix.Meta;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IPropertyLiaisonControl : IDisposable
{
	object Value
	{
		get;
		set;
	}

	Type ValueType { get; }

	event EventHandler ControlTouched;

	event ValueChangedEventHandler ValueChanged;

	void SetAccessMode(AccessModeConstants state);

	void SetValidationParameters(IPropertyMeta validationParameters);

	/// <summary>
	/// Returns the control to its initial state.
	/// </summary>
	void ResetToInitialState();
}
