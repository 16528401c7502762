/*
 * Converter contract that holds the enum Type it works on, settable at run time.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.ValueConverters;

public interface IEnumPropertyValueConverter
{
	Type EnumType
	{
		get;
		set;
	}
}
