/*
 * Lets a device stand in for itself with a registered simulation device, named by SimulationDevice
 * and resolved into VirtualDevice. The name is resolved after registration completes, on later
 * name changes, or lazily when the getter finds the name and the device out of step. Switching
 * devices first restores this device's own child tags and functions, then replaces them. Names the
 * simulation device also has become redirects to it, names only this device has become
 * placeholders, and names only the simulation device has are added as redirects. While simulation
 * is enabled, Triggered events from the simulation device are raised again as this device's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Extensions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Devices.Internal
{
	/// <summary>
	/// Base for devices that can route their tags, functions and events to a simulation device
	/// whose type is a subtype of the one InternalGetSimulationType returns.
	/// </summary>
	public abstract class GateDevice : Device, IEventSource
	{
		protected internal GateDevice()
		{
		}

		private IDevice virtualDevice;
		private IEventSource virtualDeviceEventSource;
		/// <summary>
		/// Holds this device's original child functions keyed by short name, saved when redirection
		/// starts so RestoreFunctions can register them again; it stays null until the first
		/// redirection.
		/// </summary>
		private Dictionary< string, IFunction > redirectedFunctions;
		/// <summary>
		/// Holds this device's original child tags keyed by short name, for RestoreTags; it stays
		/// null until the first redirection.
		/// </summary>
		private Dictionary< string, ITag > redirectedTags;
		private string simulationDevice;
		/// <summary>
		/// Set once OnRegisterComplete has run; before that, a SimulationDevice change only stores
		/// the name.
		/// </summary>
		private bool fValidate;

		public event EventHandler SimulationDeviceChanged;

		public event EventHandler< TriggeredEventArgs > Triggered;


		public IEvent[] Events
		{
			get
			{
				return GetEventTypes();
			}
		}

		public IDevice VirtualDevice
		{
			get
			{
				// Resolves only when the name and the device disagree: a name with no device yet
				// (for example one set before registration), or a device left after the name was
				// emptied. If resolution fails, the device stays null and the check runs again on
				// the next read.
				if( ( virtualDevice == null ) != string.IsNullOrEmpty( simulationDevice ) )
					this.UpdateVirtualDevice();
				return virtualDevice;
			}

			[ System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized ) ]
			private set
			{
				if( virtualDevice != value )
				{
					var oldDevice = virtualDevice;
					var oldEventSource = virtualDeviceEventSource;

					virtualDevice = value;
					virtualDeviceEventSource = value as IEventSource;

					if( oldDevice != null )
					{
						oldDevice.Disconnected -= OnVirtualDeviceDisconnected;
					}

					if( oldEventSource != null )
					{
						oldEventSource.Triggered -= OnVirtualDeviceEventSourceTriggered;
					}

					// Own tags and functions are restored before redirecting to the new device,
					// because UpdateRedirectedTags and UpdateRedirectedFunctions treat whatever
					// children are registered as the originals; without this step the old device's
					// redirects would be saved as originals.
					this.RestoreTags();
					this.RestoreFunctions();

					if( virtualDevice != null )
					{
						virtualDevice.Disconnected += OnVirtualDeviceDisconnected;

						if( virtualDeviceEventSource != null )
						{
							virtualDeviceEventSource.Triggered += OnVirtualDeviceEventSourceTriggered;
						}

						this.UpdateRedirectedTags();
						this.UpdateRedirectedFunctions();
					}

					OnVirtualDeviceChanged( virtualDevice );
				}
			}
		}

		public bool SimulationEnabled
		{
			get
			{
				return VirtualDevice != null;
			}
		}

		[ Saved ]
		public string SimulationDevice
		{
			get
			{
				return simulationDevice;
			}
			// Names that differ only in case count as the same, so changing "Cam" to "CAM" neither
			// resolves the device again nor raises SimulationDeviceChanged.
			set
			{
				//Do nothing if simulation device does not actually change
				if( string.Equals( simulationDevice, value, StringComparison.OrdinalIgnoreCase ) )
					return;
				
				//Store updated simulation device
				simulationDevice = value;

				//Once registered, update virtual device and drop it if it can't be resolved
				if( fValidate && !UpdateVirtualDevice() )
					VirtualDevice = null;

				// Raised even when resolution failed and the device was dropped, so listeners see
				// the name change either way.
				OnSimulationDeviceChanged( EventArgs.Empty );
			} 
		}

		protected void TriggerEvent( IEvent name )
		{
			// The handler is copied to a local so an unsubscribe between the null check and the
			// call cannot leave it null.
			var handler = Triggered;
			if( handler != null )
			{
				handler( this, new TriggeredEventArgs( name ) );
			}
		}

		protected void TriggerEventAsync( IEvent name )
		{
			// Raises Triggered on a thread-pool thread, so handlers run alongside the caller in no
			// set order relative to other triggers.
			ThreadPool.QueueUserWorkItem( a => this.TriggerEvent( name ) );
		}

		protected virtual IEvent[] GetEventTypes()
		{
			return new IEvent[] { };
		}

		protected override bool InternalIsSimulation()
		{
			return SimulationEnabled;
		}

		protected virtual void OnVirtualDeviceChanged( IDevice device )
		{
			
		}

		protected virtual void OnSimulationDeviceChanged( EventArgs e )
		{
			if( SimulationDeviceChanged != null )
			{
				SimulationDeviceChanged( this, e );
			}
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// A name saved before registration is resolved here; if it cannot be resolved, any
			// device is cleared but the name is kept.
			if( !this.UpdateVirtualDevice() )
				VirtualDevice = null;
			this.fValidate = true;
		}

		/// <summary>
		/// Collects the component's child functions keyed by short name; Dictionary.Add throws if
		/// two children share a short name.
		/// </summary>
		private static Dictionary< string, IFunction > ConstructRedirectedFunctions( IApplicationComponent component )
		{
			var functions = new Dictionary< string, IFunction >();
			foreach( var childHandle in component.Handle.Children )
			{
				var function = Host.Register.GetComponent( childHandle.Ptr ) as IFunction;
				if( function != null )
				{
					functions.Add( childHandle.ShortName, function );
				}
			}
			return functions;
		}

		private static Dictionary< string, ITag > ConstructRedirectedTags( IApplicationComponent component )
		{
			var tags = new Dictionary< string, ITag >();
			foreach( var childHandle in component.Handle.Children )
			{
				var tag = Host.Register.GetComponent( childHandle.Ptr ) as ITag;
				if( tag != null )
				{
					tags.Add( childHandle.ShortName, tag );
				}
			}
			return tags;
		}

		/// <summary>
		/// Removes every tag now under this device, placeholders and redirects alike, then
		/// registers the saved originals again; with nothing saved it only removes.
		/// </summary>
		private void RestoreTags()
		{
			foreach( var tag in ConstructRedirectedTags( this ).Values )
			{
				Host.Tags.RemoveTag( tag.Handle );
				Host.Register.RemoveComponent( tag.Handle );
			}

			if( redirectedTags == null )
				return;

			foreach( var keyValue in redirectedTags )
			{
				Host.Register.RegisterComponent( keyValue.Value, keyValue.Key, this );
				Host.Tags.AddTag( keyValue.Value, TagCreationOption.None );
			}
		}

		private void RestoreFunctions()
		{
			foreach( var function in ConstructRedirectedFunctions( this ).Values )
			{
				Host.Functions.RemoveFunction( function.Handle );
				Host.Register.RemoveComponent( function.Handle );
			}

			if( redirectedFunctions == null )
				return;

			foreach( var keyValue in redirectedFunctions )
			{
				Host.Register.RegisterComponent( keyValue.Value, keyValue.Key, this );
				Host.Functions.AddNewFunction( keyValue.Value );
			}
		}

		private void UpdateRedirectedTags()
		{
			// Example: own tags A and B, simulation tags B and C. Afterwards B is a RedirectTag to
			// the simulation B, A is a ManagedTag holding A's last value, C is a new RedirectTag,
			// and redirectedTags keeps the original A and B.
			var oldTags = ConstructRedirectedTags( this );
			var newTags = ConstructRedirectedTags( virtualDevice );

			redirectedTags = new Dictionary< string, ITag >( oldTags );

			var placeHolderTags = new Dictionary< string, ITag >();
			var commonNameSequence = oldTags.Keys.Intersect( newTags.Keys );

			//Replace own tags by placeholders holding their current value
			foreach( var tag in oldTags.Values )
			{
				var managedTag = new ManagedTag( this, tag.DataType, tag.IsReadOnly );
				managedTag.SetValue( tag.GetValue() );
				placeHolderTags.Add( tag.Handle.ShortName, managedTag );

				Host.Tags.RemoveTag( tag.Handle );
				Host.Register.RemoveComponent( tag.Handle );
			}

			var commonNames = commonNameSequence.ToArray();
			for( int i = 0; i < commonNames.Length; i++ )
			{
				var commonName = commonNames[ i ];

				var newTag = newTags[ commonName ];
				var redirect = new RedirectTag( newTag );

				Host.Register.RegisterComponent( redirect, newTag.Handle.ShortName, this );
				Host.Tags.AddTag( redirect, TagCreationOption.None );

				// A name matched by a redirect loses its placeholder and is taken out of newTags,
				// so neither of the later loops adds it a second time.
				placeHolderTags.Remove( commonName );
				newTags.Remove( commonName );
			}

			foreach( var keyValue in placeHolderTags )
			{
				Host.Register.RegisterComponent( keyValue.Value, keyValue.Key, this );
				Host.Tags.AddTag( keyValue.Value, TagCreationOption.None );
			}

			//Add tags not existing in original device
			foreach( var tag in newTags.Values )
			{
				var redirect = new RedirectTag( tag );
				Host.Register.RegisterComponent( redirect, tag.Handle.ShortName, this );
				Host.Tags.AddTag( redirect, TagCreationOption.None );
			}
		}

		private void UpdateRedirectedFunctions()
		{
			var oldFunctions = ConstructRedirectedFunctions( this );
			var newFunctions = ConstructRedirectedFunctions( virtualDevice );

			redirectedFunctions = new Dictionary< string, IFunction >( oldFunctions );

			var placeHolderFunctions = new Dictionary< string, IFunction >();
			var commonNameSequence = oldFunctions.Keys.Intersect( newFunctions.Keys );

			// Follows the same scheme as UpdateRedirectedTags, but a placeholder function copies
			// only the arguments and return type, not a value.
			foreach( var function in oldFunctions.Values )
			{
				//Since this is a placeholder function, it can't be triggered.
				placeHolderFunctions.Add( function.Handle.ShortName, new PlaceHolderFunction( this, function.Arguments, function.ReturnType ) );

				Host.Functions.RemoveFunction( function.Handle );
				Host.Register.RemoveComponent( function.Handle );
			}

			var commonNames = commonNameSequence.ToArray();
			for( int i = 0; i < commonNames.Length; i++ )
			{
				var name = commonNames[ i ];
				var function = newFunctions[ name ];

				var redirect = new RedirectFunction( function );

				Host.Register.RegisterComponent( redirect, function.Handle.ShortName, this );

				Host.Functions.AddNewFunction( redirect );
				placeHolderFunctions.Remove( name );
				newFunctions.Remove( name );
			}

			foreach( var keyValue in placeHolderFunctions )
			{
				Host.Register.RegisterComponent( keyValue.Value, keyValue.Key, this );
				Host.Functions.AddNewFunction( keyValue.Value );
			}

			foreach( var function in newFunctions.Values )
			{
				var redirect = new RedirectFunction( function );
				Host.Register.RegisterComponent( redirect, function.Handle.ShortName, this );
				Host.Functions.AddNewFunction( redirect );
			}
		}

		private bool UpdateVirtualDevice()
		{
			IDevice newVirtualDevice;
			if( !string.IsNullOrEmpty( simulationDevice ) )
			{
				// A missing, non-device or non-simulation component fails without touching
				// VirtualDevice; the callers decide whether to drop the current device.
				if( !Host.Register.Exists( simulationDevice ) )
				{
					return false;
				}
			
				newVirtualDevice = Host.Register.GetComponent( simulationDevice ) as IDevice;
				if( newVirtualDevice == null || !newVirtualDevice.IsSimulation )
					return false;
			}
			else
			{
				// An empty name means simulation is off, so the device is cleared and this counts
				// as success.
				VirtualDevice = null;
				return true;
			}

			// The candidate's runtime type must be a subtype of the one InternalGetSimulationType
			// returns, or resolution fails.
			if( TypeHelper.IsSubType( newVirtualDevice.GetType(), this.InternalGetSimulationType() ) )
			{
				VirtualDevice = newVirtualDevice;
				return true;
			}
			return false;
		}

		private void OnVirtualDeviceEventSourceTriggered( object sender, TriggeredEventArgs e )
		{
			// Events that arrive after simulation is turned off are ignored.
			if( SimulationEnabled )
			{
				TriggerEvent( e.Event );
			}
		}

		private void OnVirtualDeviceDisconnected( object sender, System.EventArgs e )
		{
			// Once registered, clearing the name drops the virtual device through the
			// SimulationDevice setter and raises SimulationDeviceChanged.
			SimulationDevice = null;
		}
	}
}
