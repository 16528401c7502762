/*
 * Builds a context-menu entry from delegates passed in at construction, instead of from a
 * subclass, so callers can create entries at run time. Each interface method forwards to its
 * stored delegate or value. Visibility and enablement default to constant functions when they are
 * not supplied, and only the two constructors taking a mode provider add a mode check to
 * IsEnabled.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
	public class DynamicBaseNodeContextMenuEntry : IBaseNodeContextMenuEntry
	{
		private readonly Action<IBaseNode[]> m_execute;

		private readonly Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> m_getSubItems;

		private readonly Func<IBaseNode[], bool> m_isEnabled;

		private readonly Func<IBaseNode[], bool> m_isVisible;

		private readonly ContextMenuEntryMetadata m_metaData;

		/// <summary>
		/// Set only by the first two constructors; the other two leave it null, which turns off the
		/// mode check in IsEnabled.
		/// </summary>
		private IDevEnvModeProvider m_modeProvider;

		public DynamicBaseNodeContextMenuEntry(Action<IBaseNode[]> execute, ContextMenuEntryMetadata metaData, IDevEnvModeProvider modeProvider)
		{
			// Entries built this way are always visible and, apart from the mode check, always
			// enabled.
			m_isVisible = (IBaseNode[] nodes) => true;
			m_isEnabled = (IBaseNode[] nodes) => true;
			m_execute = execute;
			m_metaData = metaData;
			m_modeProvider = modeProvider;
		}

		public DynamicBaseNodeContextMenuEntry(Action<IBaseNode[]> execute, Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems, ContextMenuEntryMetadata metaData, IDevEnvModeProvider modeProvider)
		{
			m_isVisible = (IBaseNode[] nodes) => true;
			m_isEnabled = (IBaseNode[] nodes) => true;
			m_execute = execute;
			m_metaData = metaData;
			m_modeProvider = modeProvider;
			m_getSubItems = getSubItems;
		}

		public DynamicBaseNodeContextMenuEntry(bool isVisibleDefault, bool isEnabledDefault, Action<IBaseNode[]> execute, Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems, ContextMenuEntryMetadata metaData)
		{
			// The lambdas capture the flags, so the entry gives the same fixed answer for any
			// selection.
			m_isVisible = (IBaseNode[] nodes) => isVisibleDefault;
			m_isEnabled = (IBaseNode[] nodes) => isEnabledDefault;
			m_execute = execute;
			m_getSubItems = getSubItems;
			m_metaData = metaData;
		}

		public DynamicBaseNodeContextMenuEntry(Func<IBaseNode[], bool> isVisibleFunc, Func<IBaseNode[], bool> isEnabledFunc, Action<IBaseNode[]> execute, Func<IBaseNode[], IEnumerable<IBaseNodeContextMenuEntry>> getSubItems, ContextMenuEntryMetadata metaData)
		{
			m_isVisible = isVisibleFunc;
			m_isEnabled = isEnabledFunc;
			m_execute = execute;
			m_getSubItems = getSubItems;
			m_metaData = metaData;
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			// The first constructor never sets the sub-item factory, so entries built with it
			// return null here.
			if (m_getSubItems == null)
			{
				return null;
			}
			return m_getSubItems(selectedNodes);
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
		{
			return m_metaData;
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			return m_isVisible(selectedNodes);
		}

		public bool IsEnabled(IBaseNode[] selectedNodes)
		{
			// With a mode provider set, any mode other than DevEnvMode.Design disables the entry
			// before the stored enabled check is consulted.
			if (m_modeProvider != null && m_modeProvider.Mode != DevEnvMode.Design)
			{
				return false;
			}
			return m_isEnabled(selectedNodes);
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			if (m_execute != null)
			{
				m_execute(selectedNodes);
			}
		}
	}
}
