/*
 * Defines the contract for a tree view that holds Tools and the PropertyLink list between them.
 * Callers subscribe to its link, sort and selection events and push state back through
 * UpdateStatus, SetStatus and UpdateEnables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.Common;

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
	public interface ILinksTreeView
	{
		bool EnabledStatus { get; set; }

		void UpdateStatus( bool clear );

		LinksToolPropertyVisibleLevel PropertyVisibleLevel { get; }

		LinksToolSortingType ToolSortingType { get; }

		RadContextMenu ContextMenuStrip { get; }

		void UpdateEnables();

		void FireToolSelected();

		void SetStatus( string status );

		event Action<PropertyLink> CreateLink;

		event Action<PropertyLink> RemoveLink;

		event Action SortRequested;

		/// <summary>
		/// The payload is typed Object, so handlers must cast it themselves.
		/// </summary>
		event EventHandler<Cognex.Common.EventArgs<Object>> SelectionChanged;

		event EventHandler<EventArgs> VisiblePropertiesSelected;

		ObservableCollection<Tool> Tools { get; }

		IList<PropertyLink> Links { get; }

	}

	/// <summary>
	/// No explicit values are given, so Default is 0, Standard 1 and Full 2; reordering the members
	/// renumbers them.
	/// </summary>
	public enum LinksToolPropertyVisibleLevel
	{
		Default,
		Standard,
		Full
	};

	public enum LinksToolSortingType
	{
		OrderWhenAdded,
		Alphabetical,
		Dependent
	};

}
