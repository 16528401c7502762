using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Summary description for DerivedClassSelector.
	/// </summary>
	public class DerivedClassSelector : System.Windows.Forms.UserControl
	{
		//
		// Constructors and Destructor
		//
		#region Constructors and Destructor
		public DerivedClassSelector()
			: this(typeof(object))
		{
		}

		public DerivedClassSelector(System.Type baseType)
			: this(baseType, false)
		{
		}

		/// <summary>
		/// baseType must be a class or an interface; value types, including enums, are rejected.
		/// </summary>
		public DerivedClassSelector(System.Type baseType, bool defaultConstructorRequired)
		{
			// Exception checks.
			if (!baseType.IsClass && !baseType.IsInterface)
			{
				throw new ArgumentException("Type must describe a class or interface", "baseType");
			}

			// The combo box must exist before BaseType is set, because the setter fills it.
			InitializeComponent();
			
			//set the base type
			BaseType = baseType;
			
			//set the constructor requirement
			DefaultConstructorRequired = defaultConstructorRequired;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && _components != null )
			{
				this._components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		//
		// Implementation methods
		//
		#region Implementation methods
		#region InitializeComponent
		private void InitializeComponent()
		{
            _innerComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _innerComboBox
            // 
            this._innerComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._innerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._innerComboBox.Location = new System.Drawing.Point(0, 0);
            this._innerComboBox.Name = "_innerComboBox";
            this._innerComboBox.Size = new System.Drawing.Size(440, 21);
            this._innerComboBox.TabIndex = 1;
            // 
            // DerivedClassSelector
            // 
            this.Controls.Add(this._innerComboBox);
            this.Name = "DerivedClassSelector";
            this.Size = new System.Drawing.Size(440, 150);
            this.SizeChanged += new System.EventHandler(this.DerivedClassSelector_SizeChanged);
            this.ResumeLayout(false);
		}

        private void DerivedClassSelector_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the control exactly as tall as the combo box, so the designer height of 150
            // collapses. The resize it causes raises SizeChanged again, which then finds the
            // heights equal.
            if (this.Height != _innerComboBox.Height)
            {
                this.Height = _innerComboBox.Height;
            }
        }
		#endregion
		
		//populate the inner combo box
		private void RefreshInnerComboBox()
		{
			// Binding a new array replaces the list; the selection then falls on the first item,
			// or on none when the array is empty.
			_innerComboBox.DataSource = GetSubTypes();
		}

		//update the list of sub-types
		private Type[] GetSubTypes()
		{
			// Scans only the assemblies loaded at the time of the call. Non-abstract classes
			// qualify. The class branch uses IsSubclassOf, which excludes BaseType itself, so the
			// default typeof(object) lists every loaded concrete class except object.
			ArrayList subTypes = new ArrayList();

			//for each assembly in the current domain..
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				//for each type in the assembly...
				foreach (Type type in GetLoadableTypes(assembly))
				{
					//if the type is a non-abstract class...
					if (type.IsClass && !type.IsAbstract)
					{
						//if the default constructor is not required or the default constructor exists...
						if ((!DefaultConstructorRequired) || (type.GetConstructor(Type.EmptyTypes) != null))
						{
							//if the base type is an interface...
							if (BaseType.IsInterface)
							{
								//for each interface in the current type...
								foreach (Type subInterface in type.GetInterfaces())
								{
									//if the current type implements the interface...
									if (subInterface.Equals(BaseType))
									{
										//add the current type to the list and break out of the inner-most foreach
										subTypes.Add(type);
										// GetInterfaces includes interfaces inherited from bases,
										// so indirect implementers qualify. The break adds each
										// type once.
										break;
									}
								}
							}
							//if the base type is a class and the current type extends it...
							else if (type.IsSubclassOf(BaseType))
							{
								//add the current type to the list
								subTypes.Add(type);
							}
						}
					}
				}
			}

			return (Type[]) subTypes.ToArray(typeof(Type));
		}

		//get the types of an assembly that could be loaded
		private static Type[] GetLoadableTypes(System.Reflection.Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (System.Reflection.ReflectionTypeLoadException e)
			{
				ArrayList loaded = new ArrayList();
				foreach (Type type in e.Types)
				{
					if (type != null)
					{
						loaded.Add(type);
					}
				}
				return (Type[]) loaded.ToArray(typeof(Type));
			}
		}

		#endregion // Implementation methods

		//
		// Properties
		//
		#region Properties

		//the type of object that might be selected
		public Type BaseType
		{
			get 
			{
				return _baseType;
			}
			set
			{
				//if the type is changing...
				if (!object.Equals(value, _baseType))
				{
					// Every change rescans all loaded assemblies.
					_baseType = value;
					RefreshInnerComboBox();
				}
			}
		}

		//indicates whether the sub-types of BaseType must have default constructors.
		public bool DefaultConstructorRequired
		{
			get 
			{
				return _defaultConstructorRequired;
			}
			set
			{
				//if the required value is changing...
				if (value != _defaultConstructorRequired)
				{
					_defaultConstructorRequired = value;
					RefreshInnerComboBox();
				}
			}
		}

		//the selected object type
		public Type SelectedType
		{
			// null when the list is empty and nothing is selected.
			get {return (Type) _innerComboBox.SelectedItem;}
		}

		#endregion // Properties

		//
		// Member Variables
		//
		#region Member Variables
		private ComboBox _innerComboBox;

		private Container _components = null;

		//the type of object that might be selected
		private Type _baseType;

		//indicates whether the sub-types can have default constructors or not
		private bool _defaultConstructorRequired;
		#endregion // Member Variables
	}
}
