/*
 * Numeric control contract with a double value, a converter, a format string and a read-only
 * switch. Each of these four has its own change event, on top of INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface INumericControl : INotifyPropertyChanged
{
	double Value
	{
		get;
		set;
	}

	/// <summary>
	/// Takes an IDoubleConverter, whose ConvertTo and ConvertFrom map values in each direction.
	/// </summary>
	IDoubleConverter ValueConverter
	{
		get;
		set;
	}

	string FormatString
	{
		get;
		set;
	}

	bool ReadOnly
	{
		get;
		set;
	}

	event EventHandler FormatStringChanged;

	event EventHandler ReadOnlyChanged;

	event EventHandler ValueChanged;

	/// <summary>
	/// Fires when the converter object is replaced.
	/// </summary>
	event EventHandler ValueConverterChanged;
}
