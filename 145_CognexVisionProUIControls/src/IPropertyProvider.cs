/*
 * Contract for an object that binds WinForms controls to one shared Subject. Per-control setters
 * attach a path, a subject-in-use mode, a forced disabled or read-only state, a value converter,
 * and radio button or check box value and bit settings to the control they are given. Two delegate
 * queues, each with its own Process method, sit beside ElectricProvider and ErrorProvider, which
 * give visual feedback.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls;

public interface IPropertyProvider
{
	object Subject
	{
		get;
		set;
	}

	bool EnableDelegateQueuing
	{
		get;
		set;
	}

	Queue DelegateQueue
	{
		get;
		set;
	}

	Queue LoopSafeDelegateQueue
	{
		get;
		set;
	}

	ElectricProvider ElectricProvider
	{
		get;
		set;
	}

	ErrorProvider ErrorProvider
	{
		get;
		set;
	}

	/// <summary>
	/// A MethodInvoker slot that is settable, so the electric action can be swapped per provider.
	/// </summary>
	MethodInvoker ExecuteElectricDelegate
	{
		get;
		set;
	}

	bool SubjectInUse
	{
		get;
		set;
	}

	/// <summary>
	/// Has no arguments and returns nothing, so it works only on the queue contents the provider
	/// already holds.
	/// </summary>
	void ProcessLoopSafeQueuedDelegates();

	void ProcessQueuedDelegates();

	void SetSubjectInUseMode(Control control, SubjectInUseModeConstants mode);

	void SetPath(Control control, string path);

	void SetForceDisabled(Control control, bool isDisabled);

	void SetForceReadOnly(Control control, bool isReadOnly);

	/// <summary>
	/// Radio buttons get an int value, a bool mode, and separate masks for bits to set and bits to
	/// clear.
	/// </summary>
	void SetValue(RadioButton radioButton, int value);

	void SetBoolMode(RadioButton radioButton, bool value);

	/// <summary>
	/// Radio button masks are long (64 bits), while the check box SetMask takes a uint (32 bits).
	/// </summary>
	void SetBitsToSetMask(RadioButton radioButton, long value);

	void SetBitsToClearMask(RadioButton radioButton, long value);

	/// <summary>
	/// Check boxes take a 32-bit mask plus a flag that switches use of that mask on or off.
	/// </summary>
	void SetMask(CheckBox checkBox, uint value);

	void SetMaskEnabled(CheckBox checkBox, bool value);

	void SetControlValueConverter(Control control, IControlValueConverter converter);
}
