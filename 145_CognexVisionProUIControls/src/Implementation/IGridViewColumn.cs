/*
 * Column contract that mirrors the cell's electric and error icon settings, subject-in-use mode,
 * path and tooltip. It exposes the DataGridView that owns it, its index, and a cell template typed
 * as IGridViewCell.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IGridViewColumn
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

	bool ElectricIconHidden
	{
		get;
		set;
	}

	DataGridView DataGridView
	{
		get;
	}

	/// <summary>
	/// Read-only template cell of type IGridViewCell, which ties a column to the cell contract.
	/// </summary>
	IGridViewCell GridViewCellTemplate
	{
		get;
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

	int Index
	{
		get;
	}

	string ToolTipText
	{
		get;
		set;
	}
}
