namespace Cognex.Designer.Core.Functions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;
	using Cognex.Designer.Core.Bindings;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.Internal.Commands;
	using Cognex.Designer.Core.Functions.Internal;
	using Cognex.Designer.Core.ObjectModel;
	using Cognex.Diagnostics.Logging;

	/// <summary>
	/// Represents a command.
	/// </summary>
	[DataContract(Name = "DynamicCommand")]
	public class DynamicCommand : IDynamicPropertyProvider
	{
		private readonly Dictionary<string, ICustomProperty> customProperties;
		private readonly List<string> propertyOrder;
		private readonly Reference<IFunction> targetFunction;
		private bool isParameterListPopulated;
		private readonly ParameterOrderComparer sorter;
		/// <summary>
		/// One logger is shared by all instances.
		/// </summary>
		private static readonly ILogger s_log = LogManager.GetLogger(typeof(DynamicCommand));
		private IBindableObject _bindableParent;
		private string _bindablePath;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DynamicCommand()
		{
			targetFunction = new Reference<IFunction>();
			propertyOrder = new List<string>();
			customProperties = new Dictionary<string, ICustomProperty>();
			sorter = new ParameterOrderComparer(propertyOrder);
			// Values are kept in the order of the function's arguments, not alphabetically.
			ParameterValues = new SortedDictionary<string, object>(sorter);
		}

		/// <summary>
		/// Event fired when the property list changes.
		/// </summary>
		public event EventHandler<EventArgs> PropertyListChanged;

		/// <summary>
		/// Uniqueness constraint for other commands this command can be invoked with.
		/// </summary>
		[DataMember(Order = 1)]
		public string Trigger { get; set; }

		/// <summary>
		/// The address we're supposed to execute.
		/// </summary>
		[DataMember(Order = 2)]
		public string Target
		{
			get
			{
				return targetFunction.Address;
			}
			set
			{
				if (targetFunction.Address != value)
				{
					targetFunction.Address = value;
					isParameterListPopulated = false;
					customProperties.Clear();
					propertyOrder.Clear();

					// Properties are loaded before the connection check, so they are only built
					// when the target resolves.
					ReloadFunctionArguments();

					if (!targetFunction.IsConnected)
					{
						return;
					}

					// load new target function parameters
					var parameters = from arg in targetFunction.Source.Arguments
					                 where !arg.IsOptional
					                 select arg;
					ParameterValues = new SortedDictionary<string, object>(sorter);

					foreach (var parameter in parameters)
					{
						// Each required argument starts with a default value for its type, so
						// every property has a value before it is edited.
						ParameterValues.Add(parameter.Name, TypeHelper.GenerateDefaultValueForType(parameter.Type));
					}
				}
			}
		}

		/// <summary>
		/// The values to pass along to the function.
		/// </summary>
		[DataMember(Order = 3)]
		public IDictionary<string, object> ParameterValues { get; set; }

		/// <summary>
		/// Check if the propertyName exists.
		/// </summary>
		public bool ContainsProperty(string propertyName)
		{
			ReloadFunctionArguments();

			return customProperties.ContainsKey(propertyName);
		}

		/// <summary>
		/// Get the custom property identified with the given name.
		/// </summary>
		public ICustomProperty GetProperty(string propertyName)
		{
			ReloadFunctionArguments();

			return customProperties[propertyName];
		}

		/// <summary>
		/// Gets a list of the properties associated with this command.
		/// </summary>
		public ICustomProperty[] GetProperties()
		{
			ReloadFunctionArguments();

			return customProperties.Values.ToArray();
		}

		/// <summary>
		/// Invoke the command.
		/// </summary>
		public void Invoke()
		{
			try
			{
				// try clause is for writing to log if this thing fails
				if (!targetFunction.IsConnected)
				{
					return;
				}

				// ensure the parmeters are provided to the function
				var optionalArgs = targetFunction.Source.Arguments.Where(arg => !arg.IsOptional);
				// One slot per required argument, filled in argument-list order, because Execute
				// takes its values by position.
				var argValues = new object[optionalArgs.Count()];
				var i = 0;
				foreach (var defaultArg in optionalArgs)
				{
					// GetProperty throws if the name has no property; that lands in the catch
					// below and is only logged.
					var value = GetProperty(defaultArg.Name).Value;

					argValues[i++] =
						ConvertEx.ChangeType(value, 
											 defaultArg.Type);
				}

				targetFunction.Source.Execute(argValues);
			}
			catch (Exception ex)
			{
				// Failures are logged as warnings and never passed on to the caller.
				s_log.WarnException(Properties.Resources.ContextErrorInvoking(Target, ex.Message), ex);
			}
		}

		/// <summary>
		/// Sets the binding info which allows "Invoke" to retrieve values when accessing binding properties.
		/// </summary>
		public void SetBindingInfo(IBindableObject bindableParent, string bindablePath)
		{
			_bindableParent = bindableParent;
			_bindablePath = bindablePath;
		}
		/// <summary>
		///  Sets the value to be submitted as a parameter value.
		/// </summary>
		internal void SetValue(string key, object value)
		{
			if (ParameterValues.ContainsKey(key))
			{
				ParameterValues[key] = value;
				return;
			}

			//if the key does not exist yet, add it
			ParameterValues.Add(key, value);
		}

		/// <summary>
		///  Gets the parameter value at the given <paramref name="key"/>
		/// </summary>
		internal object GetValue(string key)
		{
			Type argType;

			if (ParameterValues.ContainsKey(key))
			{
				return ParameterValues[key];
			}

			argType = GetProperty(key).Type;

			// An interface cannot be instantiated, so the fallback for it is null.
			if (argType.IsInterface)
			{
				return null;
			}

			object value;

			try
			{
				if (argType == typeof(string))
				{
					value = string.Empty;
				}
				else
				{
					// A value type gets its default instance, and a class needs a parameterless
					// constructor. DateTime gets the current time instead of its default.
					value =
						argType == typeof(System.DateTime)
						? (object)DateTime.Now
						: Activator.CreateInstance(argType);
				}
				
			}
			catch (Exception)
			{
				// Any failure to create a fallback value yields null rather than an exception.
				value = null;
			}

			return value;
		}

		/// <summary>
		/// Invoke the event handlers.
		/// </summary>
		protected virtual void OnPropertyListChanged(EventArgs e)
		{
			// The handler is copied to a local so that an unsubscribe between the null check and
			// the call cannot leave it null.
			var temp = PropertyListChanged;

			if (temp != null)
			{
				temp(this, e);
			}
		}

		/// <summary>
		/// Called by the serializer.
		/// </summary>
		[OnSerializing]
		protected void OnSerializing(StreamingContext context)
		{
			if (_bindableParent == null)
			{
				return;
			}

			// Keys are copied to an array first, because removing entries while enumerating the
			// dictionary would throw.
			var keysForDeletion = ParameterValues.Keys.ToArray();

			for (int i = 0; i < keysForDeletion.Length; ++i)
			{
				var key = keysForDeletion[i];

				// Bound parameter values are supplied by their binding, so they are not serialized.
				if (_bindableParent.GetBinding(_bindablePath + ".ParameterValues." + key) == null)
				{
					continue;
				}

                ParameterValues.Remove(key);
			}
		}

		/// <summary>
		/// Called by the serializer.
		/// </summary>
		[OnDeserialized]
		public void OnDeserialized(StreamingContext context)
		{
			ReloadFunctionArguments();

			if (targetFunction.IsConnected)
			{
				var paramsWithSerializedTypes = from arg in targetFunction.Source.Arguments
				                                where !arg.IsOptional && ParameterValues.ContainsKey(arg.Name)
				                                select arg;
				foreach (var param in paramsWithSerializedTypes)
				{
					object serializedObj = ParameterValues[param.Name];
					if (serializedObj != null)
					{
						var serializedType = serializedObj.GetType();
						// Only string values are converted; values of any other type are kept as
						// read.
						if (serializedType != typeof(string))
						{
							continue;
						}

						if (param.Type != serializedType)
						{
							// A value saved as a string is rebuilt by calling the parameter type's
							// constructor that takes that string; if no such constructor exists
							// this throws out of deserialization.
							ParameterValues[param.Name] = Activator.CreateInstance(param.Type, new[]
							                                                                   {
								                                                                   ParameterValues[param.Name]
							                                                                   });
						}
					}
				}
			}
		}

		private void ReloadFunctionArguments()
		{
			// Properties are built only once; after the first successful load, later calls return
			// at once.
			if (isParameterListPopulated)
			{
				return;
			}

			// If the target is not connected the flag stays false, so the next call tries again.
			if (targetFunction.IsConnected)
			{
				var args = from arg in targetFunction.Source.Arguments
				           where !arg.IsOptional
				           select arg;
				foreach (var arg in args)
				{
				    customProperties.Add(arg.Name, new CommandDynamicProperty(this, arg));

                    propertyOrder.Add(arg.Name);
				}
				// The comparer reads the same list object, so the sort order follows the argument
				// order just added.
				sorter.Items = propertyOrder;

				isParameterListPopulated = true;
			}
		}

		/// <summary>
		/// Orders parameter names by their position in the function's argument list.
		/// </summary>
		private class ParameterOrderComparer : IComparer<string>
		{
			public ParameterOrderComparer(List<string> items)
			{
				Items = items;
			}

			public List<string> Items { get; set; }

			public int Compare(string x, string y)
			{
				if (Items.Any())
				{
					// IndexOf gives -1 for a name not in the list, so unknown names sort before
					// every known parameter.
					return Items.IndexOf(x).CompareTo(Items.IndexOf(y));
				}

				return 1;
			}
		}
    }
}
