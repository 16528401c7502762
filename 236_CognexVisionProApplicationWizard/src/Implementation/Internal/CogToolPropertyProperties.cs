/*
 * Edits a designer GUI item that is bound to a property path on the job's vision tool. Caption
 * edits go to the item and its tree node. Path edits from typing, Enter, focus loss or the browse
 * dialog all pass through StronglyTypedPath and then SetPath. SetPath picks the item's control
 * type from the path's reflected return type and calls RefreshControls, which shows and fills the
 * value combo only for enum types. _appliedPath holds the last path applied, so a path that fails
 * to type can be restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.ApplicationWizard.Resources;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	public class CogToolPropertyProperties : CogJobTabsPage.CogDesignerGUIItemEditor
	{
		private System.ComponentModel.Container components = null;
		private readonly CogDesignerGUIJobItem _jobItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label _captionFieldCaption;
		private System.Windows.Forms.TextBox _captionField;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button _browseForPath;
		private System.Windows.Forms.Label _pathCaption;
		private System.Windows.Forms.TextBox _path;
		private System.Windows.Forms.Panel _valuePanel;
		private System.Windows.Forms.Label _valueCaption;
		private System.Windows.Forms.ComboBox _value;
		private readonly CogJobTabsPage.CogItemTypeNode _node;
		/// <summary>
		/// Last path handed to SetPath, or the stored job path at construction; a path that fails
		/// to type in Validating or on Enter restores the text box to it.
		/// </summary>
		private string _appliedPath;

		public CogToolPropertyProperties(
			CogDesignerGUIJobItem jobItem, 
			CogDesignerApplicationInfo app,
			CogJobManager jobManager, 
			CogDesignerGUITab tab, 
			CogJobTabsPage.CogItemTypeNode node) : base(jobItem, app, jobManager, tab)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Glue to Resource Manager to get localized strings
			localizeGUI();

			_jobItem	= jobItem;
			_node		= node;
			_appliedPath = jobItem.JobPath;
			_captionField.Text = _jobItem.Caption;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this._captionField = new System.Windows.Forms.TextBox();
			this._captionFieldCaption = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this._valuePanel = new System.Windows.Forms.Panel();
			this._value = new System.Windows.Forms.ComboBox();
			this._valueCaption = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this._path = new System.Windows.Forms.TextBox();
			this._browseForPath = new System.Windows.Forms.Button();
			this._pathCaption = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this._valuePanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._captionField);
			this.panel1.Controls.Add(this._captionFieldCaption);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 24);
			this.panel1.TabIndex = 3;
			// 
			// _captionField
			// 
			this._captionField.Dock = System.Windows.Forms.DockStyle.Fill;
			this._captionField.Location = new System.Drawing.Point(46, 0);
			this._captionField.Name = "_captionField";
			this._captionField.Size = new System.Drawing.Size(426, 20);
			this._captionField.TabIndex = 0;
			this._captionField.Text = "";
			this._captionField.TextChanged += new System.EventHandler(this._captionField_TextChanged);
			// 
			// _captionFieldCaption
			// 
			this._captionFieldCaption.AutoSize = true;
			this._captionFieldCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._captionFieldCaption.Location = new System.Drawing.Point(0, 0);
			this._captionFieldCaption.Name = "_captionFieldCaption";
			this._captionFieldCaption.Size = new System.Drawing.Size(46, 16);
			this._captionFieldCaption.TabIndex = 1;
			this._captionFieldCaption.Text = "Caption:";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this._valuePanel);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 24);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(472, 64);
			this.panel3.TabIndex = 5;
			// 
			// _valuePanel
			// 
			this._valuePanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._valuePanel.Controls.Add(this._value);
			this._valuePanel.Controls.Add(this._valueCaption);
			this._valuePanel.Location = new System.Drawing.Point(16, 40);
			this._valuePanel.Name = "_valuePanel";
			this._valuePanel.Size = new System.Drawing.Size(440, 24);
			this._valuePanel.TabIndex = 6;
			this._valuePanel.Visible = false;
			// 
			// _value
			// 
			this._value.Dock = System.Windows.Forms.DockStyle.Fill;
			this._value.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._value.Location = new System.Drawing.Point(36, 0);
			this._value.Name = "_value";
			this._value.Size = new System.Drawing.Size(404, 21);
			this._value.TabIndex = 3;
			this._value.SelectedIndexChanged += new System.EventHandler(this._value_SelectedIndexChanged);
			// 
			// _valueCaption
			// 
			this._valueCaption.AutoSize = true;
			this._valueCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._valueCaption.Location = new System.Drawing.Point(0, 0);
			this._valueCaption.Name = "_valueCaption";
			this._valueCaption.Size = new System.Drawing.Size(36, 16);
			this._valueCaption.TabIndex = 5;
			this._valueCaption.Text = "Value:";
			// 
			// panel2
			// 
			this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.panel2.Controls.Add(this._path);
			this.panel2.Controls.Add(this._browseForPath);
			this.panel2.Controls.Add(this._pathCaption);
			this.panel2.Location = new System.Drawing.Point(16, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(440, 21);
			this.panel2.TabIndex = 5;
			// 
			// _path
			// 
			this._path.Dock = System.Windows.Forms.DockStyle.Fill;
			this._path.Location = new System.Drawing.Point(31, 0);
			this._path.Name = "_path";
			this._path.Size = new System.Drawing.Size(385, 20);
			this._path.TabIndex = 1;
			this._path.Text = "";
			this._path.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._path_KeyPress);
			this._path.Validating += new System.ComponentModel.CancelEventHandler(this._path_Validating);
			this._path.Validated += new System.EventHandler(this._path_Validated);
			this._path.TextChanged += new System.EventHandler(this._path_TextChanged);
			// 
			// _browseForPath
			// 
			this._browseForPath.Dock = System.Windows.Forms.DockStyle.Right;
			this._browseForPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._browseForPath.Font = new System.Drawing.Font("Gill Sans MT", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._browseForPath.Location = new System.Drawing.Point(416, 0);
			this._browseForPath.Name = "_browseForPath";
			this._browseForPath.Size = new System.Drawing.Size(24, 21);
			this._browseForPath.TabIndex = 2;
			this._browseForPath.Text = "...";
			this._browseForPath.Click += new System.EventHandler(this._browseForPath_Click);
			// 
			// _pathCaption
			// 
			this._pathCaption.AutoSize = true;
			this._pathCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this._pathCaption.Location = new System.Drawing.Point(0, 0);
			this._pathCaption.Name = "_pathCaption";
			this._pathCaption.Size = new System.Drawing.Size(31, 16);
			this._pathCaption.TabIndex = 4;
			this._pathCaption.Text = "Path:";
			// 
			// CogToolPropertyProperties
			// 
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "CogToolPropertyProperties";
			this.Size = new System.Drawing.Size(472, 328);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this._valuePanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void _captionField_TextChanged(object sender, System.EventArgs e)
		{
			// Calls base.RefreshControls rather than the override, so a caption keystroke does not
			// rebuild the path and value controls.
			_jobItem.Caption = _captionField.Text;
			_node.Text = _captionField.Text;
			base.RefreshControls();
		}

		public override void RefreshControls()
		{
			_captionField.Text = _jobItem.Caption;

			// Assigning only on a difference avoids raising _path_TextChanged, which would write
			// JobPath again.
			if (_path.Text != _jobItem.JobPath)
			{
				_path.Text = _jobItem.JobPath;
			}

			Type type = GetPathType(_jobItem.JobPath);

			if (type != null && type.IsEnum)
			{
				// ControlWidgetData holds a stored enum value as an int string, and empty means
				// none is stored; for an enum with values 0, 1 and 2, data "2" selects the third
				// entry.
				_value.Items.Clear();
				foreach (Object value in Enum.GetValues(type))
				{
					_value.Items.Add(value);
					if (_jobItem.ControlWidgetData != "" && (int)value == int.Parse(_jobItem.ControlWidgetData))
					{
						_value.SelectedItem = value;
					}
				}
				// Only non-flags enums get the localized unrestricted entry, inserted at index 0.
				if (!IsFlagsEnum(type))
				{
					_value.Items.Insert(0, CogLocalizer.GetString(typeof(CogResourceKeys), "RkUnrestricted"));
				}

				// If no stored value matched, a non-flags enum selects its first entry, the
				// "unrestricted" entry. A flags enum keeps its stored value.
				if (_value.SelectedIndex == -1 && _value.Items.Count > 0 && !IsFlagsEnum(type))
				{
					_value.SelectedIndex = 0;
				}
			}

			// Hidden whenever the path does not resolve or resolves to a non-enum type.
			_valuePanel.Visible = type != null && type.IsEnum;

			base.RefreshControls();
		}

		private void _browseForPath_Click(object sender, System.EventArgs e)
		{
			// The browser is seeded with the current job's vision tool and path. On OK, a path
			// that fails to type, for example when the type dialog is cancelled, restores the text
			// box to JobPath and applies nothing.
			using (CogToolPropertyBrowser browser = new CogToolPropertyBrowser())
			{
				browser.Subject = _jobManager.Job(_jobItem.JobIndex).VisionTool;
				browser.Path = _jobItem.JobPath;

				if (browser.ShowDialog() == DialogResult.OK)
				{
					string path = browser.Path;
					try
					{
						path = StronglyTypedPath(path);
					}
					catch (Exception)
					{
						_path.Text = _jobItem.JobPath;
						return;
					}
					SetPath(path);
				}
			}
		}

		/// <summary>
		/// Pairs a candidate property type with the default value written to the tool. ToString is
		/// the combo text: the short name for primitives such as Int32, and the full name
		/// otherwise, as in System.String.
		/// </summary>
		private class TypeWithDefaultInstance
		{
			private readonly Type _Type;
			private readonly Object _Instance;

			public TypeWithDefaultInstance(Type type, Object instance)
			{
				_Type = type;
				_Instance = instance;
			}

			public override string ToString()
			{
				return (_Type.IsPrimitive) ? _Type.Name : _Type.FullName;
			}

			public Type Type
			{
				get { return _Type; }
			}

			public Object Instance
			{
				get { return _Instance; }
			}
		}

		/// <summary>
		/// Modal dialog offering String, int, double and bool, with String preselected. The list is
		/// DropDownList style, so an entry stays selected for the casts in Type and
		/// DefaultTypeInstance.
		/// </summary>
		private class SpecifyTypeForm : System.Windows.Forms.Form
		{
			private ComboBox _TypeList;
			private Label _TypeListCaption;
			private Button _OK;
			private Button _Cancel;
			private System.ComponentModel.Container components = null;

			public SpecifyTypeForm()
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				localizeGUI();
				
				_TypeList.Items.Add(new TypeWithDefaultInstance(typeof(String), ""));
				_TypeList.Items.Add(new TypeWithDefaultInstance(typeof(int), 0));
				_TypeList.Items.Add(new TypeWithDefaultInstance(typeof(double), 0.0));
				_TypeList.Items.Add(new TypeWithDefaultInstance(typeof(bool), false));
				_TypeList.SelectedIndex = 0;
			}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			public Type Type
			{
				get
				{
					return ((TypeWithDefaultInstance)_TypeList.SelectedItem).Type;
				}
			}

			public Object DefaultTypeInstance
			{
				get
				{
					return ((TypeWithDefaultInstance)_TypeList.SelectedItem).Instance;
				}
			}

			#region Component Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this._TypeList = new System.Windows.Forms.ComboBox();
				this._TypeListCaption = new System.Windows.Forms.Label();
				this._OK = new System.Windows.Forms.Button();
				this._Cancel = new System.Windows.Forms.Button();
				this.SuspendLayout();
				// 
				// _TypeList
				// 
				this._TypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this._TypeList.Location = new System.Drawing.Point(8, 24);
				this._TypeList.Name = "_TypeList";
				this._TypeList.Size = new System.Drawing.Size(200, 21);
				this._TypeList.TabIndex = 0;
				// 
				// _TypeListCaption
				// 
				this._TypeListCaption.Location = new System.Drawing.Point(8, 8);
				this._TypeListCaption.Name = "_TypeListCaption";
				this._TypeListCaption.Size = new System.Drawing.Size(168, 16);
				this._TypeListCaption.TabIndex = 1;
				this._TypeListCaption.Text = "Property Type:";
				// 
				// _OK
				// 
				this._OK.DialogResult = System.Windows.Forms.DialogResult.OK;
				this._OK.Location = new System.Drawing.Point(8, 56);
				this._OK.Name = "_OK";
				this._OK.Size = new System.Drawing.Size(96, 24);
				this._OK.TabIndex = 2;
				this._OK.Text = "OK";
				// 
				// _Cancel
				// 
				this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this._Cancel.Location = new System.Drawing.Point(112, 56);
				this._Cancel.Name = "_Cancel";
				this._Cancel.Size = new System.Drawing.Size(96, 24);
				this._Cancel.TabIndex = 3;
				this._Cancel.Text = "Cancel";
				// 
				// SpecifyTypeForm
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(216, 86);
				this.ControlBox = false;
				this.Controls.Add(this._Cancel);
				this.Controls.Add(this._OK);
				this.Controls.Add(this._TypeListCaption);
				this.Controls.Add(this._TypeList);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.Name = "SpecifyTypeForm";
				this.Text = "Specify Property Type";
				this.ResumeLayout(false);

			}
			#endregion

			private void localizeGUI()
			{
				_TypeListCaption.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkPropType");
				_OK.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkOK");
				Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkSpecPropType");
			}
		}

		/// <summary>
		/// Resolves the path against the current job's vision tool into a member chain and returns
		/// the last member's return type. A resolve exception, a null chain or an empty chain all
		/// give null, which callers treat as unresolved.
		/// </summary>
		private Type GetPathType(string path)
		{
			System.Reflection.MemberInfo[] memberInfos;
			try
			{
				memberInfos = CogToolTerminals.ConvertPathToMemberInfos(_jobManager.Job(_jobItem.JobIndex).VisionTool, path);
			}
			catch
			{
				memberInfos = null;
			}
			return (memberInfos == null || memberInfos.Length == 0) ? null : CogToolTerminals.GetReturnType(memberInfos[memberInfos.Length - 1]);
		}

		/// <summary>
		/// True only for enum types that carry FlagsAttribute, with inherited attributes included
		/// in the lookup.
		/// </summary>
		private bool IsFlagsEnum(Type type)
		{
			return type != null && type.IsEnum && type.GetCustomAttributes(typeof(System.FlagsAttribute), true).Length > 0;
		}

		/// <summary>
		/// Only a path declared as Object is changed: it gets ".(TypeName)" appended, taken from
		/// the runtime type of the current value. For example, "Foo" holding a double becomes
		/// "Foo.(System.Double)". If reading the value or its type fails, including on a null
		/// value, the user picks a type instead; Cancel throws, and every caller catches this to
		/// revert.
		/// </summary>
		private string StronglyTypedPath(string path)
		{
			Type type = GetPathType(path);
			Type defaultType = null;

			if (type == typeof(Object))
			{
				try
				{
					defaultType = CogToolTerminals.GetValue(_jobManager.Job(_jobItem.JobIndex).VisionTool, path, true).GetType();
				}
				catch
				{
					using (SpecifyTypeForm form = new SpecifyTypeForm())
					{
						if (form.ShowDialog() == DialogResult.Cancel)
						{
							throw new ApplicationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkPropMustTyped"));
						}
						defaultType = form.Type;
						try
						{
							// Writes the chosen type's default so the property holds a value of
							// that type; a failed write is ignored and the typed path is still
							// returned.
							CogToolTerminals.SetValue(_jobManager.Job(_jobItem.JobIndex).VisionTool, path, form.DefaultTypeInstance);
						}
						catch
						{
						}
					}
				}
			}

			return (defaultType != null) ? path + string.Format(".({0})", CogTypeResolveUtils.RemoveStrongNameDetails(defaultType.FullName)) : path;
		}

		/// <summary>
		/// Maps the resolved type to a control type. Boolean and flags enums get CheckBox, other
		/// enums get ComboBox when no value is stored and RadioButton otherwise, Double and Int32
		/// get NumberBox, other types get TextBox, and an unresolved path gets Default. Widget data
		/// survives only for enum types.
		/// </summary>
		private void SetPath(string path)
		{
			_path.Text = path;
			_appliedPath = path;
			Type type = GetPathType(path);
			bool clearValue = true;
			if (type != null)
			{
				if (type.Equals(typeof(Boolean)))
				{
					_jobItem.ControlType = CogDesignerGUIItemType.CheckBox;
				}
				else if (IsFlagsEnum(type))
				{
					_jobItem.ControlType = CogDesignerGUIItemType.CheckBox;
					if (_jobItem.ControlWidgetData == "")
					{
						// Default stored value for a flags enum that has none yet.
						_jobItem.ControlWidgetData = "-1";
					}
					clearValue = false;
				}
				else if (type.IsEnum)
				{
					_jobItem.ControlType = _jobItem.ControlWidgetData == "" ? CogDesignerGUIItemType.ComboBox : CogDesignerGUIItemType.RadioButton;
					clearValue = false;
				}
				else if (type.Equals(typeof(Double)) || type.Equals(typeof(Int32)))
				{
					_jobItem.ControlType = CogDesignerGUIItemType.NumberBox;
				}
				else
				{
					_jobItem.ControlType = CogDesignerGUIItemType.TextBox;
				}
			}
			else
			{
				_jobItem.ControlType = CogDesignerGUIItemType.Default;
			}

			if (clearValue)
			{
				_jobItem.ControlWidgetData = "";
			}

			RefreshControls();
		}

		private void _path_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke writes the raw text to JobPath; Validating later replaces it with the
			// typed form.
			_jobItem.JobPath = _path.Text;
		}

		/// <summary>
		/// A path that fails to type keeps focus (Cancel) and reverts the text to the last applied path.
		/// </summary>
		private void _path_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// On success the typed path is stored, and _path_Validated then applies it through
				// SetPath.
				_jobItem.JobPath = StronglyTypedPath(_path.Text);
			}
			catch (Exception)
			{
				_path.Text = _appliedPath;
				e.Cancel = true;
			}		
		}

		private void _path_Validated(object sender, System.EventArgs e)
		{
			// Runs only when Validating did not cancel.
			SetPath(_jobItem.JobPath);
		}

		private void _path_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter applies the path without leaving the box. Assigning _path.Text raises
			// _path_TextChanged, which updates JobPath before SetPath runs.
			if (e.KeyChar == '\r')
			{
				try
				{
					_path.Text = StronglyTypedPath(_path.Text);
				}
				catch (Exception)
				{
					_path.Text = _appliedPath;
					return;
				}
				SetPath(_path.Text);
			}
		}

		private void _value_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_jobItem != null)
			{
				// Only an enum entry is stored as widget data; the unrestricted string entry or no
				// selection clears it.
				bool clear = true;
				if (_value.SelectedIndex != -1)
				{
					Type selectedType = _value.Items[_value.SelectedIndex].GetType();
					if (selectedType != null && selectedType.IsEnum)
					{
						_jobItem.ControlWidgetData = ((int)_value.Items[_value.SelectedIndex]).ToString();
						clear = false;
					}
				}

				if (clear)
				{
					_jobItem.ControlWidgetData = "";
				}

				Type type = GetPathType(_jobItem.JobPath);
				// Same rule as SetPath for non-flags enums: selecting unrestricted gives "" and
				// ComboBox, and a stored value gives RadioButton.
				if (type != null && type.IsEnum && !IsFlagsEnum(type))
				{
					_jobItem.ControlType = _jobItem.ControlWidgetData == "" ? CogDesignerGUIItemType.ComboBox : CogDesignerGUIItemType.RadioButton;
				}

				// Uses the base refresh so the combo is not rebuilt from inside its own selection
				// event.
				base.RefreshControls();
			}
		}


		//
		// Localized string functions
		//
		private void localizeGUI()
		{
			_captionFieldCaption.Text	= CogLocalizer.GetString(typeof(CogResourceKeys), "RkCaption");
			_valueCaption.Text			= CogLocalizer.GetString(typeof(CogResourceKeys), "RkValue");
			_pathCaption.Text			= CogLocalizer.GetString(typeof(CogResourceKeys), "RkPath");
		}

	}
}
