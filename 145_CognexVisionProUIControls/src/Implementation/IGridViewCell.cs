/*
 * Contract for a grid cell bound to a subject. It carries its own electric and error icon
 * alignment, padding and hidden settings, an IChangedEvent subject, a path and a
 * UiPropertyWatcher, and it knows its GridView, row and column indexes and the editing control it
 * may take ownership of.
 */
using System.Runtime.CompilerServices;
using MivaNix;
using Cognex.VisionProUI.Implementation.Internal;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IGridViewCell
{
	bool Electric
	{
		get;
		set;
	}

	ErrorIconAlignment ErrorIconAlignment
	{
		get;
		set;
	}

	ErrorIconAlignment ElectricIconAlignment
	{
		get;
		set;
	}

	int ErrorIconPadding
	{
		get;
		set;
	}

	int ElectricIconPadding
	{
		get;
		set;
	}

	GridView GridView
	{
		get;
	}

	bool ElectricIconHidden
	{
		get;
		set;
	}

	/// <summary>
	/// Typed as IChangedEvent, unlike the plain object Subject used by the widget and provider
	/// contracts.
	/// </summary>
	IChangedEvent Subject
	{
		get;
		set;
	}

	SubjectInUseModeConstants SubjectInUseMode
	{
		get;
		set;
	}

	string Path
	{
		get;
		set;
	}

	UiPropertyWatcher PropertyWatcher
	{
		get;
	}

	object Value
	{
		get;
		set;
	}

	int ColumnIndex
	{
		get;
	}

	int RowIndex
	{
		get;
	}

	IGridViewEditingControl GridViewEditingControl
	{
		get;
	}

	string ToolTipText
	{
		get;
		set;
	}

	/// <summary>
	/// Gives the value separately from the Value property, which may hold a formatted form.
	/// </summary>
	object GetUnformattedValue();

	/// <summary>
	/// Takes the row and column indexes to check against, and returns a bool telling whether this
	/// cell owns the grid view editing control.
	/// </summary>
	bool OwnGridViewEditingControl(int rowIndex, int columnIndex);

	/// <summary>
	/// Counterpart to the Path setter that also takes the guranteedSafe flag.
	/// </summary>
	void SetPath(string value, bool guranteedSafe);

	/// <summary>
	/// Counterpart to the Subject setter that also takes the guranteedSafe flag.
	/// </summary>
	void SetSubject(IChangedEvent value, bool guranteedSafe);
}
