using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Lists the classes derived from a base class or implementing an interface.
	/// </summary>
	public class CogDerivedClassSelector : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private ComboBox InnerComboBox;
		private System.ComponentModel.Container components;

		private Type _baseType;
		private bool _defaultConstructorRequired;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogDerivedClassSelector"/> class.
        /// </summary>
		public CogDerivedClassSelector() : this(typeof(object))
		{}

        /// <summary>
        /// Initializes a new instance of the <see cref="CogDerivedClassSelector"/> class.
        /// </summary>
        /// <param name="baseType">The type of the base class or the interface for which derived classes are to be searched.</param>
		public CogDerivedClassSelector(Type baseType) : this(baseType,false)
		{}

        /// <summary>
        /// Initializes a new instance of the <see cref="CogDerivedClassSelector"/> class.
        /// </summary>
        /// <param name="baseType">The type of the base class or the interface for which derived classes are to be searched.</param>
        /// <param name="defaultConstructorRequired">A Boolean value that specifies whether the derived classes must have a
        /// default constructor.  (Classes must have a default constructor to be displayed using a CogDynamicEdit.)</param>
		public CogDerivedClassSelector(Type baseType, bool defaultConstructorRequired)
		{
			// Structs and enums are rejected here, before any child control is created; classes
			// and interfaces pass.
			if(!baseType.IsClass && !baseType.IsInterface) throw new ArgumentException("Type must describe a class or interface","baseType");

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The fields start null and false, so the BaseType setter always runs the first scan.
			// The DefaultConstructorRequired setter rescans only when true is passed, which means
			// a second scan in that case.
			BaseType = baseType;
			DefaultConstructorRequired = defaultConstructorRequired;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            InnerComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // InnerComboBox
            // 
            this.InnerComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InnerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InnerComboBox.Location = new System.Drawing.Point(0, 0);
            this.InnerComboBox.Name = "InnerComboBox";
            this.InnerComboBox.Size = new System.Drawing.Size(440, 21);
            this.InnerComboBox.TabIndex = 1;
            // 
            // CogDerivedClassSelector
            // 
            this.Controls.Add(this.InnerComboBox);
            this.Name = "CogDerivedClassSelector";
            this.Size = new System.Drawing.Size(440, 150);
            this.SizeChanged += new System.EventHandler(this.CogDerivedClassSelector_SizeChanged);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Gets or sets the type of the base class or the interface for which derived classes are to be searched.
        /// </summary>
        /// <value>Type of the base class or the interface for which derived classes are to be searched.</value>
		public Type BaseType
		{
			get {return _baseType;}
			set	
			{
				// A Type is compared by reference here, so setting the same type again does not
				// rescan the assemblies.
				if(!Equals(value,_baseType))
				{
					_baseType = value;
					RefreshInnerComboBox();
				}
			}
		}

        /// <summary>
        /// Gets or sets a Boolean value that specifies whether the derived classes must have a default constructor.
        /// </summary>
        /// <value>True if the derived classes must have a default constructor, otherwise false.</value>
		public bool DefaultConstructorRequired
		{
			get {return _defaultConstructorRequired;}
			set
			{
				if(value != _defaultConstructorRequired)
				{
					_defaultConstructorRequired = value;
					RefreshInnerComboBox();
				}
			}
		}

        /// <summary>
        /// Gets the selected type (which will be a class or interface derived from BaseType).
        /// </summary>
        /// <value>Selected derived type.</value>
		public Type SelectedType
		{
			// Returns null when the list is empty. The cast holds because the data source is
			// always a Type array.
			get {Type selected = (Type)InnerComboBox.SelectedItem; return selected;}
		}

		/// <summary>
		/// Keeps the control exactly as tall as its combo box, so the designer height of 150
		/// collapses to one row.
		/// </summary>
		private void CogDerivedClassSelector_SizeChanged(object sender, System.EventArgs e)
		{
			if(Height != InnerComboBox.Height)
			{
				Height = InnerComboBox.Height;
			}
		}

		private void RefreshInnerComboBox()
		{
			// Assigning a new array rebinds the list, so the current selection is replaced.
			InnerComboBox.DataSource = GetSubTypes();
		}

		/// <summary>
		/// Only assemblies already loaded are searched. Types in assemblies loaded later appear
		/// only after BaseType or DefaultConstructorRequired changes.
		/// </summary>
		private Type[] GetSubTypes()
		{
			ArrayList typeList = new ArrayList();
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach(Assembly assembly in assemblies)
			{
				Type[] allTypes;
				try
				{
					allTypes = assembly.GetTypes();
				}
				catch(ReflectionTypeLoadException e)
				{
					// Only the types that could be loaded are searched.
					allTypes = e.Types;
				}
				foreach(Type type in allTypes)
				{
					// Abstract classes and interfaces are never listed, because they cannot be
					// instantiated.
					if(type != null && type.IsClass && !type.IsAbstract)
					{
						// Type.EmptyTypes looks for a public parameterless instance constructor.
						if(!_defaultConstructorRequired || type.GetConstructor(Type.EmptyTypes) != null)
						{
							if(_baseType.IsInterface)
							{
								// GetInterfaces includes inherited interfaces, so a class that
								// implements a derived interface also matches.
								Type[] interfaces = type.GetInterfaces();
								foreach(Type interfaceType in interfaces)
								{
									if(Equals(interfaceType,_baseType))
									{
										typeList.Add(type);
										break;
									}
								}
							}
							else if(type.IsSubclassOf(_baseType))
							{
								typeList.Add(type);
							}
						}
					}
				}
			}
			// The order is assembly and declaration order, not alphabetical.
			return (Type[])typeList.ToArray(typeof(Type));
		}

	}
}
