/*
 * Holds the serializable setup of a notification: its method type, its camera count and one
 * argument per pin of the matching mode. Arguments are generated from the mode's pins with type
 * defaults, and changing the type or camera count after loading regenerates them. Property changes
 * on each argument are forwarded as ArgumentChanged. Callers read arguments by name or filter out
 * those for unused cameras.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.Serialization;

	using Cognex.Designer.Core;
	using Cognex.Designer.Core.ObjectModel;

	[DataContract]
	[TypeName("NdmNotificationSettings")]
	public class NotificationSettings : NotifyObject
	{
		private IEnumerable<NotificationArgumentSetup> arguments;

		private NotificationMethodTypeConstants methodType;

		private int numberOfCameras;

		/// <summary>
		/// Until this is set to true, the three setters only store values. They do not rebuild,
		/// subscribe or raise events. The arguments built by the typed constructor are therefore
		/// not watched until LoadCompleted is set to true.
		/// </summary>
		private bool loadCompleted;

		/// <summary>
		/// Camera count defaults to one. Each generated argument is shown as a pin and holds its
		/// type's default value.
		/// </summary>
		public NotificationSettings(NotificationMethodTypeConstants methodType, int numberOfCameras = 1)
		{
			this.arguments = new List<NotificationArgumentSetup>();
			this.methodType = methodType;
			this.numberOfCameras = numberOfCameras;
			this.Arguments = this.MethodTypeToArguments(methodType);
		}
		public NotificationSettings()
		{
			this.arguments = new List<NotificationArgumentSetup>();
		}

		/// <summary>
		/// Serialized last, so a loaded argument list is assigned after the type and count. Because
		/// LoadCompleted is still false then, those earlier setters do not replace it with rebuilt
		/// defaults.
		/// </summary>
		[DataMember(Order = 3)]
		public IEnumerable<NotificationArgumentSetup> Arguments
		{
			get
			{
				return this.arguments;
			}

			set
			{
				// This is the null-safe static object.Equals, so for list types that do not
				// override it, only the same instance counts as unchanged.
				if (Equals(this.arguments, value))
				{
					return;
				}

				var oldValue = this.arguments;
				this.arguments = value;

				if (this.LoadCompleted)
				{
					this.OnArgumentsChanged(oldValue, this.arguments);
					this.OnPropertyChanged(() => Arguments);
				}
			}
		}

		[DataMember(Order = 1)]
		public NotificationMethodTypeConstants MethodType
		{
			get
			{
				return methodType;
			}

			set
			{
				if (methodType == value)
				{
					return;
				}

				methodType = value;

				if (LoadCompleted)
				{
					RebuildArguments();
					OnPropertyChanged(() => MethodType);
				}
			}
		}

		[DataMember(Order = 2)]
		public int NbrOfCameras
		{
			get { return numberOfCameras; }
			set
			{
				if (numberOfCameras != value)
				{
					numberOfCameras = value;
				}
				else return;

				if (LoadCompleted)
				{
					// Rebuilding uses only the method type, yet a camera count change still
					// replaces every argument with fresh defaults, so stored values are dropped.
					RebuildArguments();
					OnPropertyChanged(() => NbrOfCameras);
				}
			}
		}

		public bool LoadCompleted
		{
			get { return loadCompleted; }
			set
			{
				// Only the false-to-true step subscribes. Unsubscribing then resubscribing the
				// same setups leaves each handler attached once. Setting false afterwards keeps
				// the subscriptions.
				if (value && !loadCompleted)
				{
					this.OnArgumentsChanged(this.arguments, this.arguments);
				}

				loadCompleted = value;
			}
		}

		/// <summary>
		/// Drops arguments for cameras beyond NbrOfCameras, then keeps only pins, only parameters
		/// (ShowAsPin false) or all, depending on the mode.
		/// </summary>
		public IEnumerable<NotificationArgumentSetup> GetUsedArguments(ArgumentMode mode = ArgumentMode.All)
		{
			var args = Arguments.Where(a => !MethodType.GetUnusedInputNames(this.NbrOfCameras).Contains(
				a.ArgumentName));

			if (mode == ArgumentMode.Pin)
			{
				args = args.Where(p => p.ShowAsPin);
			}
			else if (mode == ArgumentMode.Parameter)
			{
				args = args.Where(p => !p.ShowAsPin);
			}

			return args.ToList();
		}

		public IEnumerable<string> GetUsedArgumentNames(ArgumentMode mode = ArgumentMode.All)
		{
			return GetUsedArguments(mode).Select(p => p.ArgumentName).ToList();
		}

		private IEnumerable<NotificationArgumentSetup> MethodTypeToArguments(NotificationMethodTypeConstants methodType)
		{
			var mode = methodType.ToNotificationMode();

			return
				mode.Pins.Select(
					pin => new NotificationArgumentSetup()
					{
						ArgumentName = pin.Name, ArgumentType = pin.Type, ShowAsPin = true, Value = pin.Type.GetDefault()
					}).ToList();
		}

		private void OnArgumentsChanged(
			IEnumerable<NotificationArgumentSetup> oldArgs,
			IEnumerable<NotificationArgumentSetup> newArgs)
		{
			if (oldArgs != null)
			{
				foreach (var arg in oldArgs)
				{
					arg.PropertyChanged -= this.ArgumentPropertyChanged;
				}
			}

			if (newArgs != null)
			{
				foreach (var arg in newArgs)
				{
					arg.PropertyChanged += this.ArgumentPropertyChanged;
				}
			}
		}

		private void ArgumentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.OnArgumentChanged(EventArgs.Empty);
		}

		private void RebuildArguments()
		{
			Arguments = MethodTypeToArguments(MethodType);
		}

		internal event EventHandler ArgumentChanged;

		/// <summary>
		/// Returns the value of the first argument with that exact name, and throws
		/// InvalidOperationException if no argument has that name.
		/// </summary>
		internal object this[string name]
		{
			get
			{
				var arg = this.Arguments.FirstOrDefault(p => p.ArgumentName == name);

				if (arg == null)
				{
					throw new InvalidOperationException(Constants.ERROR_NO_SUCH_ARGUMENT);
				}

				return arg.Value;
			}
		}

		internal bool IsVisibleAsPin(string name)
		{
			var arg = this.Arguments.FirstOrDefault(p => p.ArgumentName == name);

			if (arg == null)
			{
				throw new InvalidOperationException(Constants.ERROR_NO_SUCH_ARGUMENT);
			}

			return arg.ShowAsPin;
		}
		private void OnArgumentChanged(EventArgs e)
		{
			// Copying to a local keeps the null check and the call on the same delegate, even if a
			// subscriber detaches in between.
			var handler = this.ArgumentChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
