/*
 * WPF tool edit contract with a settable ITool subject, events before and after the subject
 * changes, and read-only desired and minimum sizes as doubles.
 */
using MivaNix;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.Controls;

public interface IWpfToolEdit
{
	double DesiredHeight
	{
		get;
	}

	double DesiredWidth
	{
		get;
	}

	double DesiredMinHeight
	{
		get;
	}

	double DesiredMinWidth
	{
		get;
	}

	ITool Subject
	{
		get;
		set;
	}

	event EventHandler SubjectChanging;

	event EventHandler SubjectChanged;
}
