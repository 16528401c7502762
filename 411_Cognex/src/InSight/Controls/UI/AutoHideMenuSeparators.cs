/*
 * Keeps separators in a Telerik menu tree from showing at the edge of a group or next to another
 * separator. A static pass mirrors each item collection as a doubly linked list. It shows a
 * separator only when the nearest visible menu item on each side exists and is not a separator,
 * and it recurses into the children of every other menu item. An instance hooks the
 * dropdown-opening event of every nested menu item, so the pass runs on a submenu just before it
 * opens and cancels the opening when no child is still visible.
 */
namespace Cognex.InSight.Controls.UI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using Telerik.WinControls;
	using Telerik.WinControls.UI;

	public sealed class AutoHideMenuSeparators : Component
	{
		private sealed class DataNode<T>
		{
			public DataNode<T> Next { get; set; }
			public DataNode<T> Previous { get; set; }
			public T Data { get; set; }
		}

		private RadMenu mMenu;
		/// <summary>
		/// Every item that Subscribe gave a handler, kept so Unsubscribe can detach them all.
		/// </summary>
		private readonly List<RadMenuItemBase> subscriptions = new List<RadMenuItemBase>();

		/// <summary>
		/// Only items already in the menu at this point get a handler, because Subscribe is not
		/// called again later. With a null container, disposing this component is left to the
		/// caller.
		/// </summary>
		public AutoHideMenuSeparators(RadMenu menu, IContainer container)
		{
			this.Subscribe(menu.Items);
			mMenu = menu;
			if (container != null)
			{
				container.Add(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Unsubscribe();
				mMenu = null;
			}
			base.Dispose(disposing);
		}

		private void Subscribe(RadItemOwnerCollection items)
		{
			foreach (var item in items)
			{
				var mi = item as RadMenuItemBase;
				if (mi != null)
				{
					subscriptions.Add(mi);
					// Removing the handler before adding it keeps one handler per item if the same
					// item is reached twice.
					mi.DropDownOpening -= this.menuItem_DropDownOpening;
					mi.DropDownOpening += this.menuItem_DropDownOpening;
					Subscribe(mi.Items);
				}
			}
		}

		private void Unsubscribe()
		{
			foreach (var mi in subscriptions)
			{
				mi.DropDownOpening -= this.menuItem_DropDownOpening;
			}
			subscriptions.Clear();
		}

		private void menuItem_DropDownOpening(Object sender, CancelEventArgs e)
		{
			var item = sender as RadMenuItemBase;
			if (item == null)
			{
				return;
			}
			UpdateSeparators(item);
			// All returns true for an empty collection, so an item with no children has its
			// dropdown cancelled, just like one whose children are all hidden.
			e.Cancel = item.Items.All(i => !i.GetVisible());
		}

		public static void UpdateSeparators(RadMenu menu)
		{
			UpdateSeparators(menu.Items);
		}

		public static void UpdateSeparators(RadContextMenu contextMenu)
		{
			UpdateSeparators(contextMenu.Items);
		}

		public static void UpdateSeparators(RadMenuItemBase item)
		{
			UpdateSeparators(item.Items);
		}

		public static void UpdateSeparators(RadItemOwnerCollection items)
		{
			var dataNodes = new List<DataNode<RadItem>>();
			if (items.Count > 0)
			{
				dataNodes.Add(new DataNode<RadItem> { Data = items[0] });
				for (int i = 1; i < items.Count; i++)
				{
					var item = items[i];
					var node = new DataNode<RadItem> { Data = item };
					var prevNode = dataNodes[i - 1];
					prevNode.Next = node;
					node.Previous = prevNode;
					dataNodes.Add(node);
				}
			}
			// Separators are visited in order, so the separators to the left have already been
			// settled in this pass, while those to the right still have their earlier visibility.
			for (int i = 0; i < dataNodes.Count; i++)
			{
				var node = dataNodes[i];
				var mi = node.Data as RadMenuItemBase;
				if (mi != null)
				{
					var separator = mi as RadMenuSeparatorItem;
					if (separator != null)
					{
						UpdateSeparator(separator, node);
					}
					else
					{
						UpdateSeparators(mi.Items);
					}
				}
			}
		}

		private static void UpdateSeparator(RadMenuSeparatorItem separator, DataNode<RadItem> node)
		{
			// defaultNode has null Data and no links, so walking off either end of the list yields
			// a null item and ends the walk.
			var defaultNode = new DataNode<RadItem>();
			var prev = node.Previous ?? defaultNode;
			var miBefore = prev.Data as RadMenuItemBase;
			// Hidden items, including separators hidden earlier, are skipped, and a non-menu
			// RadItem also yields null and hides the separator. Example: with [Open, Sep, Close]
			// and Close hidden, Open is found before Sep, but the walk after Sep passes Close and
			// reaches the end, so Sep is hidden.
			while (miBefore != null && !miBefore.GetVisible())
			{
				prev = prev.Previous ?? defaultNode;
				miBefore = prev.Data as RadMenuItemBase;
			}
			if (miBefore == null)
			{
				separator.SetVisible(false);
				return;
			}
			if (miBefore is RadMenuSeparatorItem)
			{
				separator.SetVisible(false);
				return;
			}
			var next = node.Next ?? defaultNode;
			var miAfter = next.Data as RadMenuItemBase;
			while (miAfter != null && !miAfter.GetVisible())
			{
				next = next.Next ?? defaultNode;
				miAfter = next.Data as RadMenuItemBase;
			}
			if (miAfter == null)
			{
				separator.SetVisible(false);
				return;
			}
			if (miAfter is RadMenuSeparatorItem)
			{
				separator.SetVisible(false);
				return;
			}
			separator.SetVisible(true);
		}
	}
}
