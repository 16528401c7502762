/*
 * Keeps a list of names of register components of type T in step with the register's
 * collection-change notifications. A batch of changes is processed in one pass: added and moved
 * handles count only if the register still holds them and their component is a T, while removed
 * handles drop their names unchecked. After each batch, UpdateItemsComplete is raised. Helper
 * methods attach or detach a handler on the register's ComponentChanged event.
 */
using Cognex.Designer.Core.Internal;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
	internal class RegisterItemListViewModel<T> where T : Core.IApplicationComponent
	{
		public event EventHandler UpdateItemsComplete;

		/// <summary>
		/// Returns the live backing list rather than a copy, so callers see later changes.
		/// </summary>
		public System.Collections.Generic.List<string> Items
		{
			get
			{
				return this.m_items;
			}
		}

		/// <summary>
		/// A null handle is skipped and reported as false. Duplicate names are not checked.
		/// </summary>
		private bool AddItem(Core.Handle component)
		{
			if (component == null)
			{
				return false;
			}
			this.Items.Add(component.Name);
			return true;
		}

		/// <summary>
		/// Only a name already in the list is re-added, and it moves to the end. For example,
		/// moving a in [a,b,c] gives [b,c,a].
		/// </summary>
		private void ProcessAdd(Core.Handle component)
		{
			if (this.RemoveItem(component))
			{
				this.AddItem(component);
			}
		}

		private void ComponentAddedCallback(object sender, Core.ObjectModel.Internal.ComponentEventArgs e)
		{
			this.AddItem(e.Handle);
		}

		private void ComponentRemovedCallback(object sender, Core.ObjectModel.Internal.ComponentEventArgs e)
		{
			this.RemoveItem(e.Handle);
		}

		private void ComponentMovedCallback(object sender, Core.ObjectModel.Internal.ComponentEventArgs e)
		{
			this.ProcessAdd(e.Handle);
		}

		/// <summary>
		/// List.Remove drops only the first matching name.
		/// </summary>
		private bool RemoveItem(Core.Handle component)
		{
			return this.Items.Remove(component.Name);
		}

		private void ProcessComponentChanges(IList<EventPattern<NotifyCollectionChangedEventArgs>> changes)
		{
			foreach (NotifyCollectionChangedEventArgs args in changes.Select((EventPattern<NotifyCollectionChangedEventArgs> p) => p.EventArgs))
			{
				switch (args.Action)
				{
				case NotifyCollectionChangedAction.Add:
					foreach (Core.Handle handle in args.NewItems.Cast<Core.Handle>())
					{
						// Exists is checked first, so GetComponent is only called for handles the
						// register still holds.
						if (this.m_register.Exists(handle.Ptr) && this.m_register.GetComponent(handle.Ptr) is T)
						{
							this.ComponentAddedCallback(null, new Core.ObjectModel.Internal.ComponentEventArgs(handle));
						}
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (Core.Handle handle in args.OldItems.Cast<Core.Handle>())
					{
						this.ComponentRemovedCallback(null, new Core.ObjectModel.Internal.ComponentEventArgs(handle));
					}
					break;
				case NotifyCollectionChangedAction.Move:
					foreach (Core.Handle handle in args.NewItems.Cast<Core.Handle>())
					{
						if (this.m_register.Exists(handle.Ptr) && this.m_register.GetComponent(handle.Ptr) is T)
						{
							this.ComponentMovedCallback(null, new Core.ObjectModel.Internal.ComponentEventArgs(handle));
						}
					}
					break;
				}
			}
			// Raised once per batch, even when every action was skipped or was Replace or Reset.
			this.UpdateItemsComplete?.Invoke(this, EventArgs.Empty);
		}

		private void AddComponentChangedSubscription(EventHandler<NotifyCollectionChangedEventArgs> h)
		{
			this.m_register.ComponentChanged += h;
		}

		private void RemoveComponentChangedSubscription(EventHandler<NotifyCollectionChangedEventArgs> h)
		{
			this.m_register.ComponentChanged -= h;
		}

		private readonly IRegister m_register;

		private IDisposable m_compChangedSubscription;

		private readonly List<string> m_items = new List<string>();
	}
}
