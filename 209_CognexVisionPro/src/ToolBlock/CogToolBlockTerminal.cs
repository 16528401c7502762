using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ToolBlock
{
	/////////// CogToolBlockTerminal
	/// <summary>
	/// Defines the run-time value, name, and type of a tool block's input and/or output parameter.
	/// </summary>
	/// <remarks>
	/// Each CogToolBlockTerminal's <see cref="CogTrackedItemBase.Name" /> property sets the name for the 
	/// getter/setter that will be generated for the terminal in the tool block -- CogToolBlock will 
	/// auto-generate properties based on the terminal's name to give you easy access to it.
	/// For example, if you name a terminal "Blobs", then there will be a property on the CogToolBlock 
	/// called Blobs that you can get/set when you want to supply a new value to the terminal -- 
	/// CogToolBlock<I>Toolname</I>.Blobs = new CogBlobResultCollection().
	/// </remarks>
	/// <seealso cref="ToolBlock.CogToolBlock">CogToolBlock overview</seealso>
	/// <seealso cref="ToolBlock.CogToolBlockTerminalList">CogToolBlockTerminalList</seealso>
	[Serializable()]
	public sealed class CogToolBlockTerminal : CogTrackedItemBase, ICogTrackingCollectionTrackedItem, ICogChangedEvent
	{
		/// <summary>
		/// Initializes a new instance of the CogToolBlockTerminal class with the specified name and value.
		/// </summary>
		/// <param name="name">Name of the terminal</param>
		/// <param name="value">Value of the terminal</param>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>name</i> or <i>value</i> is null.</exception>
		/// <exception cref="System.ArgumentException">If the parameter <i>name</i> is not a valid .NET variable name.</exception>
		public CogToolBlockTerminal(string name, object value) : base(name, value)
		{
			ThrowIfInvalidName(name);
		}

		/// <summary>
		/// Initializes a new instance of the CogToolBlockTerminal class with the specified name and value type.
		/// </summary>
		/// <param name="name">Name of the terminal</param>
		/// <param name="valueType">Type of the value of the terminal</param>
		/// <remarks>
		/// If you supply a valueType of Type.GetType("System.Object"), then the actual type of the value will be determined at runtime. If the value is null, then
		/// the static type of the object (as it was compiled) will be used as the value's type.
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>name</i> or <i>valueType</i> is null.</exception>
		/// <exception cref="System.ArgumentException">If the parameter <i>name</i> is not a valid .NET variable name.</exception>
		public CogToolBlockTerminal(string name, Type valueType) : base(name, valueType)
		{
			ThrowIfInvalidName(name);
		}

		/// <summary>
		/// Initializes a new instance of the CogToolBlockTerminal class with the specified name, value, and value type.
		/// </summary>
		/// <param name="name">Name of the terminal</param>
		/// <param name="value">Value of the terminal</param>
		/// <param name="valueType">Type of the value of the terminal</param>
		/// <remarks>
		/// If the value type is specified as Type.GetType("System.Object"), then the value's type will be determined at runtime.
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>name</i> or <i>valueType</i> is null.</exception>
		/// <exception cref="System.ArgumentException">If the parameter <i>name</i> is not a valid .NET variable name, or 
		/// if the <i>value</i> is not assignable from <i>valueType</i>.</exception>
		public CogToolBlockTerminal(string name, object value, Type valueType) : base(name, value, valueType)
		{
			ThrowIfInvalidName(name);
			// A null value skips the type check, so any valueType is accepted when no value is
			// given.
			if (value == null) return;
			// For example, valueType object with a string value passes, while valueType int with a
			// string value throws.
			if (!valueType.IsAssignableFrom(value.GetType()))
			{
				throw new ArgumentException("valueType must be assignable from value");
			}
		}

		/// <summary>
		/// Initializes a new instance of the CogToolBlockTerminal class with the specified name and value type, and 
		/// optionally initializes its value.
		/// </summary>
		/// <param name="name">Name of the terminal</param>
		/// <param name="valueType">Type of the value of the terminal</param>
		/// <param name="initialize">Indicates whether value is initialized</param>
		/// <exception cref="System.ArgumentNullException">If the parameter <i>name</i> or <i>valueType</i> is null.</exception>
		/// <exception cref="System.ArgumentException">If the parameter <i>name</i> is not a valid .NET variable name.</exception>
		/// <remarks>
		/// If you supply a valueType of Type.GetType("System.Object"), then the actual type of the value will be determined at runtime. If the value is null, then
		/// the static type of the object (as it was compiled) will be used as the value's type.
		/// <p/>
		/// Note: This constructor only works for value types that define a parameterless constructor (default ctor). This constructor uses Activator.CreateInstance to create an 
		/// object of the specified type in order to set its initial value. If the value type doesn't define a default constructor, or the constructor
		/// cannot initialize the initial value properly for the specified type, then you'll need to use one of the other constructors that allow you to
		/// supply the value yourself.
		/// </remarks>
		public CogToolBlockTerminal(string name, Type valueType, bool initialize)
			: this(name, (initialize ? CallCreateInstance(valueType) : null), valueType)
		{

		}

		private static object CallCreateInstance(System.Type type)
		{
			try
			{
				object newInstance = System.Activator.CreateInstance(type);
				return newInstance;
			}
			catch
			{
				// Any failure, such as a type with no parameterless constructor, gives null
				// instead of an exception, so initialize true can still leave the terminal with a
				// null value. For example, typeof(int) yields a boxed 0, while typeof(string)
				// yields null.
				return null;
			}
		}

		/// <summary>
		/// This constructor supports .NET remoting and should not be called by user code.
		/// </summary>
		public CogToolBlockTerminal(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Descriptive text for this terminal.
		/// </summary>
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				// String inequality compares contents, so assigning equal text raises no change.
				if (mDescription != value)
				{
					mDescription = value;
					// Listeners can tell a description change from other changes by the
					// SfDescription flag.
					OnChanged(new CogChangedEventArgs(SfDescription));
				}
			}
		}

		/// <summary>
		/// Validates that the name is acceptable for a terminal.
		/// </summary>
		/// <param name="sender">Defines the source of the event.</param>
		/// <param name="e">Data for the event.</param>
		/// <exception cref="System.ArgumentException">If the specified name is not a valid .NET variable name.</exception>
		protected override void OnNameChanging(object sender, CogCancelChangingEventArgs<string> e)
		{
			// The base checks run first, and the variable-name rule is added on top of them.
			base.OnNameChanging(sender, e);

			if (!CogScriptSupport.IsValidVariableName(e.NewValue))
			{
				// The rename is cancelled and the exception is handed back through the event
				// arguments rather than thrown here.
				e.Cancel = true;
				e.Exception = new ArgumentException("CogToolBlock terminal names must also be valid .NET variable names.");
			}
		}

		/// <summary>
		/// This is the same rule and message as OnNameChanging, applied to names given to the
		/// constructors.
		/// </summary>
		private void ThrowIfInvalidName(string name)
		{
			if (!CogScriptSupport.IsValidVariableName(name))
			{
				throw new ArgumentException("CogToolBlock terminal names must also be valid .NET variable names.");
			}
		}

		private const long sf0 = 32; // 0x20
		/// <summary>
		/// State flags
		/// </summary>
		public const long SfDescription = sf0;

		/// <summary>
		/// The description starts empty rather than null, though null can still be assigned through
		/// Description.
		/// </summary>
		private string mDescription = "";
	}
}
