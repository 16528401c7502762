/*
 * Generic view model contract for a tool editor, constrained to ITool subjects. It holds a WPF
 * Window and Visual and settable Action slots for run, reset, open, save, save-as and their
 * minimum-tool variants, so the host supplies the behavior. It also suspends and resumes subject
 * events and raises SubjectReplaced.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System;

namespace Cognex.VisionProUI.Controls.Internal.Controls;

public interface IToolEditViewModel<T> : ISubjectEventListener, IDisposable where T : ITool
{
	T Subject
	{
		get;
		set;
	}

	System.Windows.Window Window
	{
		get;
		set;
	}

	Visual Visual
	{
		get;
		set;
	}

	/// <summary>
	/// Each Action slot can be left null, so callers check it before invoking.
	/// </summary>
	Action RunDelegate
	{
		get;
		set;
	}

	Action ResetDelegate
	{
		get;
		set;
	}

	Action OpenDelegate
	{
		get;
		set;
	}

	Action SaveDelegate
	{
		get;
		set;
	}

	Action SaveAsDelegate
	{
		get;
		set;
	}

	Action SaveMinimumToolDelegate
	{
		get;
		set;
	}

	Action SaveMinimumToolAsDelegate
	{
		get;
		set;
	}

	event EventHandler SubjectReplaced;
}
