/*
 * Adds an acquisition-mode submenu to explorer context menus for A5000 cameras. The constructor
 * builds one child entry per name of A5000AcquistionMode, and picking a child switches every
 * camera in the current selection to that mode. Cameras are found through device status monitor
 * nodes or through reference blocks whose referenced item names are looked up in the register.
 * IsVisible uses the same lookup and shows the menu only when each selected node yields a camera.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Camera
{
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // the ContextMenu one has no mode provider
	[Shared]
	[ExportContextMenuEntry(typeof (Resources), "AcquisitionMode", null, OrderSet = 1.0, CategorySet = "0Settings")]
	internal class A5000ChangeAcqusitionModeMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		private readonly SimpleContextMenuEntryMetadata metadata;

		private readonly IRegister register;

		/// <summary>
		/// One entry per enum name, built once in the constructor and returned unchanged for every
		/// selection.
		/// </summary>
		private readonly List<IBaseNodeContextMenuEntry> children;

		[ImportingConstructor]
		public A5000ChangeAcqusitionModeMenuItem(IRegister register, IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
			this.register = register;
			metadata = new SimpleContextMenuEntryMetadata(Resources.AcquisitionMode);
			children = new List<IBaseNodeContextMenuEntry>();
			string[] names = Enum.GetNames(typeof (A5000AcquistionMode));
			for (int i = 0; i < names.Length; i++)
			{
				// Declared inside the loop so each delegate captures its own mode name rather than
				// the last one.
				string cameraChangeModeName = names[i];
				SimpleContextMenuEntryMetadata metadata = new SimpleContextMenuEntryMetadata(cameraChangeModeName);
				DynamicBaseNodeContextMenuEntry item = new DynamicBaseNodeContextMenuEntry(delegate(IBaseNode[] nodes)
				{
					foreach (A5000Camera camera in GetCameraFromSelection(nodes))
					{
						// The name came from Enum.GetNames, so parsing it back always yields a
						// defined value.
						camera.ChangeAcquisitionMode((A5000AcquistionMode)Enum.Parse(typeof (A5000AcquistionMode), cameraChangeModeName));
					}
				}, metadata, base.ModeProvider);
				children.Add(item);
			}
		}

		/// <summary>
		/// Does nothing: this entry only opens the submenu, and the children do the work.
		/// </summary>
		public void Execute(IBaseNode[] selectedNodes)
		{
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			return metadata;
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			return children;
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			// A null result lifts Count to null, which never equals the length, so an empty or
			// unrelated selection hides the menu; two selected monitor nodes on A5000 cameras give
			// 2 == 2 and show it.
			return GetCameraFromSelection(selectedNodes)?.Count() == selectedNodes.Length;
		}

		private IEnumerable<A5000Camera> GetCameraFromSelection(IBaseNode[] nodes)
		{
			// Monitor nodes take precedence: if any are selected, reference blocks and other nodes
			// in the selection are ignored, and this lazy query is re-evaluated on each
			// enumeration.
			if (nodes.Any((IBaseNode n) => n.Subject is DeviceStatusMonitor))
			{
				return from m in nodes.Select((IBaseNode n) => n.Subject).OfType<DeviceStatusMonitor>().Select((DeviceStatusMonitor m) => m.Device)
					.OfType<A5000Camera>()
					select m;
			}
			if (nodes.Any((IBaseNode n) => n.Subject is ReferenceBlock))
			{
				IEnumerable<string> enumerable = (from n in (from n in nodes.Select((IBaseNode n) => n.Subject).OfType<ReferenceBlock>()
						select n).SelectMany((ReferenceBlock r) => r.References)
					select n).Select((ReferencedComponent rc) => rc.ReferencedItem);
				List<A5000Camera> list = new List<A5000Camera>();
				foreach (string item in enumerable)
				{
					Handle source = null;
					// Names the register cannot resolve, or that resolve to components other than
					// A5000Camera, are skipped.
					if (register.TryGetHandle(item, ref source) && source.GetComponent() is A5000Camera camera)
					{
						list.Add(camera);
					}
				}
				return list;
			}
			return null;
		}
	}
}
