/*
 * Disposable editor host contract built on IMultiThreadedComponent. It holds a tool SyncObject,
 * form-like members (icon, handle, window state, show, bring to front, parent form) and a
 * read-only Subject and Control. Events fire before and after the subject changes and when the
 * host closes.
 */
using System;
using System.Drawing;
using Cognex.VisionProUI.Implementation.Internal;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public interface IComponentEditorHost : IDisposable, IMultiThreadedComponent
{
	SyncObject ToolSyncObject
	{
		get;
		set;
	}

	/// <summary>
	/// Read-only, so callers can check it before using a host that may already be disposed.
	/// </summary>
	bool IsDisposed
	{
		get;
	}

	Icon Icon
	{
		get;
		set;
	}

	IntPtr Handle
	{
		get;
	}

	FormWindowState WindowState
	{
		get;
		set;
	}

	object Subject
	{
		get;
	}

	/// <summary>
	/// Typed as object, so callers cast it to the concrete control.
	/// </summary>
	object Control
	{
		get;
	}

	event EventHandler SubjectChanging;

	event EventHandler SubjectChanged;

	event EventHandler Closed;

	void Show();

	void BringToFront();

	void SetParent(Form parent);
}
