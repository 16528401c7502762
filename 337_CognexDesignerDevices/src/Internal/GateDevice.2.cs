/*
 * A device base class that can hand its tags and functions over to another registered device used
 * for simulation. SimulationDevice stores the target's name; after registration completes, the
 * name is looked up in the host register, and a component that is an IDevice, reports IsSimulation
 * and is a subtype of InternalGetSimulationType becomes VirtualDevice. Attaching a virtual device
 * takes this device's own tags and functions out of the host, keeps them, and registers redirects
 * and placeholders in their place; detaching removes those and registers the kept originals again.
 * The VirtualDevice setter subscribes to the virtual device's Triggered and Disconnected events,
 * so its events are re-raised here and its disconnection clears the simulation name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Devices.Internal
{
	public abstract class GateDevice : Device, IEventSource
	{
		private IDevice mVirtualDevice;
		private IEventSource mVirtualEventSource;
		/// <summary>
		/// Snapshot of this device's own functions, taken by RedirectFunctions before they are
		/// removed from the host; RestoreFunctions registers these again.
		/// </summary>
		private Dictionary<string, IFunction> mOriginalFunctions;
		private Dictionary<string, ITag> mOriginalTags;
		private string mSimulationDevice;
		/// <summary>
		/// Set at the end of OnRegisterComplete; until then the SimulationDevice setter only stores
		/// the name, and resolution happens at registration end or lazily in the VirtualDevice
		/// getter.
		/// </summary>
		private bool mRegisterCompleted;

		protected internal GateDevice()
		{
		}

		public event EventHandler SimulationDeviceChanged;

		public event EventHandler<TriggeredEventArgs> Triggered;

		public IEvent[] Events => this.GetEventTypes();

		public IDevice VirtualDevice
		{
			get
			{
				// Resolves lazily when the cached device and the name disagree, either a name with
				// no device or a device with no name. For example, a name set before registration
				// with no device gives true != false, so resolution runs.
				if (this.mVirtualDevice == null != string.IsNullOrEmpty(this.mSimulationDevice))
				{
					this.ResolveSimulationDevice();
				}
				return this.mVirtualDevice;
			}

			// Synchronized locks on this instance, so the unhook, restore, redirect and hook steps
			// run as one unit per device.
			[MethodImpl(MethodImplOptions.Synchronized)]
			private set
			{
				if (this.mVirtualDevice != value)
				{
					IDevice oldDevice = this.mVirtualDevice;
					IEventSource oldEventSource = this.mVirtualEventSource;
					this.mVirtualDevice = value;
					this.mVirtualEventSource = (value as IEventSource);
					// The old device is unhooked and its redirects undone before the new one is
					// wired up, because both sets are registered under this device by the same
					// short names.
					if (oldDevice != null)
					{
						oldDevice.Disconnected -= new EventHandler(this.OnVirtualDeviceDisconnected);
						if (oldEventSource != null)
						{
							oldEventSource.Triggered -= new EventHandler<TriggeredEventArgs>(this.OnVirtualDeviceTriggered);
						}
						this.RestoreTags();
						this.RestoreFunctions();
					}
					if (this.mVirtualDevice != null)
					{
						this.mVirtualDevice.Disconnected += new EventHandler(this.OnVirtualDeviceDisconnected);
						if (this.mVirtualEventSource != null)
						{
							this.mVirtualEventSource.Triggered += new EventHandler<TriggeredEventArgs>(this.OnVirtualDeviceTriggered);
						}
						this.RedirectTags();
						this.RedirectFunctions();
					}
					// Called for every change, including a change to null.
					this.OnVirtualDeviceChanged(this.mVirtualDevice);
				}
			}
		}

		public bool SimulationEnabled => VirtualDevice != null;

		[Saved]
		public string SimulationDevice
		{
			get
			{
				return this.mSimulationDevice;
			}
			set
			{
				// Case-insensitive, so changing only the letter case keeps the current device and
				// raises no event.
				if (string.Equals(this.mSimulationDevice, value, StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
				this.mSimulationDevice = value;
				// A failed lookup (name not found, not a simulation device, or wrong type) turns
				// simulation off but keeps the stored name; SimulationDeviceChanged is raised
				// either way.
				if (this.mRegisterCompleted && !this.ResolveSimulationDevice())
				{
					this.VirtualDevice = null;
				}
				this.OnSimulationDeviceChanged(EventArgs.Empty);
			}
		}

		protected void TriggerEvent(IEvent name)
		{
			// Copying the delegate first keeps an unsubscribe between the check and the call from
			// causing a null invocation.
			EventHandler<TriggeredEventArgs> triggered = this.Triggered;
			if (triggered != null)
			{
				triggered(this, new TriggeredEventArgs(name));
			}
		}

		protected void TriggerEventAsync(IEvent name)
		{
			// Handlers run on a thread-pool thread, so they may run after this method returns and
			// in no fixed order relative to other raised events.
			ThreadPool.QueueUserWorkItem(delegate(object _)
			{
				this.TriggerEvent(name);
			});
		}

		protected virtual IEvent[] GetEventTypes()
		{
			return new IEvent[0];
		}

		protected override bool InternalIsSimulation()
		{
			return this.SimulationEnabled;
		}

		protected virtual void OnVirtualDeviceChanged(IDevice device)
		{
		}

		protected virtual void OnSimulationDeviceChanged(EventArgs e)
		{
			EventHandler eventHandler = this.SimulationDeviceChanged;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// The target may only exist once registration is done, so the stored name is resolved
			// here; failure leaves simulation off.
			if (!this.ResolveSimulationDevice())
			{
				this.VirtualDevice = null;
			}
			this.mRegisterCompleted = true;
		}

		private static Dictionary<string, IFunction> GetFunctions(IApplicationComponent a)
		{
			Dictionary<string, IFunction> result = new Dictionary<string, IFunction>();
			// Collects the component's direct child handles that resolve to functions, keyed by
			// short name; Dictionary.Add throws if two children share a short name.
			foreach (Handle item in a.Handle.Children)
			{
				IFunction item2 = Cognex.Designer.Core.Internal.Host.Register.GetComponent(item.Ptr) as IFunction;
				if (item2 != null)
				{
					result.Add(item.ShortName, item2);
				}
			}
			return result;
		}

		private static Dictionary<string, ITag> GetTags(IApplicationComponent a)
		{
			Dictionary<string, ITag> result = new Dictionary<string, ITag>();
			foreach (Handle item in a.Handle.Children)
			{
				ITag item2 = Cognex.Designer.Core.Internal.Host.Register.GetComponent(item.Ptr) as ITag;
				if (item2 != null)
				{
					result.Add(item.ShortName, item2);
				}
			}
			return result;
		}

		private void RestoreTags()
		{
			// While a virtual device is attached, the children found here are the redirects and
			// placeholders, which are removed before the originals are registered again.
			foreach (ITag value in GetTags(this).Values)
			{
				((ITagManager)Cognex.Designer.Core.Internal.Host.Tags).RemoveTag(value.Handle);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RemoveComponent(value.Handle);
			}
			if (mOriginalTags != null)
			{
				foreach (KeyValuePair<string, ITag> item in mOriginalTags)
				{
					((IRegister)Cognex.Designer.Core.Internal.Host.Register).RegisterComponent(item.Value, item.Key, this);
					Cognex.Designer.Core.Internal.Host.Tags.AddTag(item.Value, TagCreationOption.None);
				}
			}
		}

		private void RestoreFunctions()
		{
			foreach (IFunction current in GetFunctions(this).Values)
			{
				Cognex.Designer.Core.Internal.Host.Functions.RemoveFunction(current.Handle);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RemoveComponent(current.Handle);
			}
			if (mOriginalFunctions != null)
			{
				foreach (KeyValuePair<string, IFunction> item in mOriginalFunctions)
				{
					((IRegister)Cognex.Designer.Core.Internal.Host.Register).RegisterComponent(item.Value, item.Key, this);
					Cognex.Designer.Core.Internal.Host.Functions.AddNewFunction(item.Value);
				}
			}
		}

		private void RedirectTags()
		{
			Dictionary<string, ITag> dictionary = GetTags(this);
			Dictionary<string, ITag> dictionary2 = GetTags(this.mVirtualDevice);
			// Copied before the originals are removed, since RestoreTags needs them to put this
			// device back as it was.
			mOriginalTags = new Dictionary<string, ITag>(dictionary);
			Dictionary<string, ITag> placeholders = new Dictionary<string, ITag>();
			IEnumerable<string> source = dictionary.Keys.Intersect(dictionary2.Keys);
			// Each own tag is replaced by a ManagedTag placeholder with the same data type,
			// read-only flag and current value, then taken out of the host.
			foreach (ITag current in dictionary.Values)
			{
				ManagedTag placeholder = new ManagedTag(this, current.DataType, current.IsReadOnly);
				placeholder.SetValue(current.GetValue());
				placeholders.Add(current.Handle.ShortName, placeholder);
				((ITagManager)Cognex.Designer.Core.Internal.Host.Tags).RemoveTag(current.Handle);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RemoveComponent(current.Handle);
			}
			string[] array = source.ToArray();
			// For names both devices have, a redirect to the virtual tag replaces the placeholder
			// and the name is dropped from the virtual set so it is not added twice. Example: own
			// {A, B} and virtual {B, C} give a redirect for B, a placeholder for A, and a redirect
			// for C from the final loop.
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				ITag tag = dictionary2[text];
				RedirectTag redirectTag = new RedirectTag(tag);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RegisterComponent(redirectTag, tag.Handle.ShortName, this);
				((ITagManager)Cognex.Designer.Core.Internal.Host.Tags).AddTag(redirectTag, TagCreationOption.None);
				placeholders.Remove(text);
				dictionary2.Remove(text);
			}
			foreach (KeyValuePair<string, ITag> current2 in placeholders)
			{
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RegisterComponent(current2.Value, current2.Key, this);
				((ITagManager)Cognex.Designer.Core.Internal.Host.Tags).AddTag(current2.Value, TagCreationOption.None);
			}
			// Tags that only the virtual device has are also exposed under this device as
			// redirects.
			foreach (ITag tag in dictionary2.Values)
			{
				RedirectTag redirectTag = new RedirectTag(tag);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RegisterComponent(redirectTag, tag.Handle.ShortName, this);
				((ITagManager)Cognex.Designer.Core.Internal.Host.Tags).AddTag(redirectTag, TagCreationOption.None);
			}
		}

		private void RedirectFunctions()
		{
			Dictionary<string, IFunction> ownFunctions = GetFunctions(this);
			Dictionary<string, IFunction> virtualFunctions = GetFunctions(this.mVirtualDevice);
			mOriginalFunctions = new Dictionary<string, IFunction>(ownFunctions);
			Dictionary<string, IFunction> placeholders = new Dictionary<string, IFunction>();
			IEnumerable<string> source = ownFunctions.Keys.Intersect(virtualFunctions.Keys);
			foreach (IFunction current in ownFunctions.Values)
			{
				// Functions follow the same scheme as tags; each placeholder keeps the original's
				// argument list and return type so callers still see the same signature.
				placeholders.Add(current.Handle.ShortName, new PlaceHolderFunction(this, current.Arguments, current.ReturnType));
				Cognex.Designer.Core.Internal.Host.Functions.RemoveFunction(current.Handle);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RemoveComponent(current.Handle);
			}
			string[] array = source.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				IFunction function = virtualFunctions[text];
				RedirectFunction redirectFunction = new RedirectFunction(function);
				Cognex.Designer.Core.Internal.Host.Register.RegisterComponent(redirectFunction, function.Handle.ShortName, this);
				Cognex.Designer.Core.Internal.Host.Functions.AddNewFunction(redirectFunction);
				placeholders.Remove(text);
				virtualFunctions.Remove(text);
			}
			foreach (KeyValuePair<string, IFunction> current2 in placeholders)
			{
				Cognex.Designer.Core.Internal.Host.Register.RegisterComponent(current2.Value, current2.Key, this);
				Cognex.Designer.Core.Internal.Host.Functions.AddNewFunction(current2.Value);
			}
			// Functions that only the virtual device has are exposed under this device as
			// redirects.
			foreach (IFunction function in virtualFunctions.Values)
			{
				RedirectFunction redirectFunction = new RedirectFunction(function);
				((IRegister)Cognex.Designer.Core.Internal.Host.Register).RegisterComponent(redirectFunction, function.Handle.ShortName, this);
				Cognex.Designer.Core.Internal.Host.Functions.AddNewFunction(redirectFunction);
			}
		}

		private bool ResolveSimulationDevice()
		{
			// An empty name means simulation is off, which counts as a successful resolution.
			if (string.IsNullOrEmpty(this.mSimulationDevice))
			{
				VirtualDevice = null;
				return true;
			}
			if (((IRegister)Cognex.Designer.Core.Internal.Host.Register).Exists(this.mSimulationDevice))
			{
				IDevice device;
				// All three checks must pass; a registered name that fails any of them leaves
				// VirtualDevice unchanged here and returns false.
				if ((device = (((IRegister)Cognex.Designer.Core.Internal.Host.Register).GetComponent(this.mSimulationDevice) as IDevice)) != null && device.IsSimulation && TypeHelper.IsSubType(device.GetType(), this.InternalGetSimulationType()))
				{
					VirtualDevice = device;
					return true;
				}
			}
			return false;
		}

		private void OnVirtualDeviceTriggered(object a, TriggeredEventArgs d)
		{
			// Forwards only while a virtual device is attached, and re-raises the event with this
			// device as sender.
			if (this.SimulationEnabled)
			{
				this.TriggerEvent(d.Event);
			}
		}

		private void OnVirtualDeviceDisconnected(object a, EventArgs d)
		{
			// Clearing the name goes through the setter, which after registration clears
			// VirtualDevice through ResolveSimulationDevice and raises SimulationDeviceChanged.
			this.SimulationDevice = null;
		}
	}
}
