using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Cognex.VisionPro {
	/// <summary>
	/// .NET UserControl allowing selection of a class derived 
	/// from a particular class.
	/// </summary>
	[ToolboxItem(false)]
	public class CogClassSelector : CogEditControlBase {
		private ArrayList mClassTypes = new ArrayList();
		private Control mEditControl;
		private ComboBox comboBox1;

		/// <summary>
		/// Create an empty CogClassSelector with no classes in the list of selectable classes.
		/// </summary>
		public CogClassSelector() {
			InitializeComponent();
		}

		/// <summary>
		/// Add in all classes in an assembly derived from ...
		/// </summary>
		/// <param name="baseType">
		/// the type from which the public, non-abstract classes defined in <see cref="assembly"/> must 
		/// be derived.
		/// </param>
		/// <param name="assembly">
		/// the assembly in which to look for classes.
		/// </param>
		/// <remarks>
		/// This method is necessary because the designer does not allow you to select all of the 
		/// classes in an assembly that derive from a particular type through the Property Editor.  This method
		/// is designed to be called from the designer.
		/// </remarks>
		public void AddAllClasses(Type baseType, Assembly assembly) {
			using (ControlUpdate()) {
				Type[] types;
				//Get exported types instead of all types (otherwise a much larger
				//number of items is populated)
				types = assembly.GetExportedTypes();
				foreach (Type type in types) {
					//If the given class can be cast to baseType, add it to the list.  Since AbstractClasses
					//cannot be instantiated, they are skipped.
					if (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && baseType.IsAssignableFrom(type)) {
						AddClass(type, type.Name);
					}
				}
				UpdateSelection();
				UpdateEditControl();
			}
		}
		/// <summary>
		/// Add a new class to the list of selectable class types.  This class <i>must</i>
		/// have a default (parameterless) constructor, and be in an assembly that has no
		/// other dependencies (to get this to work with data binding).
		/// </summary>
		/// <param name="classType">
		/// the class type to be added to the list of selectable classes.
		/// </param>
		/// <param name="displayString">
		/// the string to be added to the list of selectable classes.
		/// </param>
		public void AddClass(Type classType, string displayString) {
			using (ControlUpdate()) {
				mClassTypes.Add(classType);
				comboBox1.Items.Add(displayString);
				UpdateSelection();
				UpdateEditControl();
			}
		}
		/// <summary>
		/// Clear the list of selectable class types.
		/// </summary>
		public void ClearList() {
			// The current selection and editor are left as they are.
			using (ControlUpdate()) {
				mClassTypes.Clear();
				comboBox1.Items.Clear();
			}
		}
		/// <summary>
		/// Gets or sets the subject of this control.  Selecting a class in the list sets
		/// a new instance of that class as the subject.
		/// </summary>
		public object Subject {
			get {
				return GetSubject();
			}
			set {
				SetSubject(value);
			}
		}

		protected override void OnSubjectChanged(EventArgs e) {
			base.OnSubjectChanged(e);
			UpdateSelection();
			UpdateEditControl();

		}
		private void UpdateSelection() {
			using (ControlUpdate()) {
				Type type = null;
				if (Subject != null) {
					type = this.Subject.GetType();
				}
				for (int index = 0; index < mClassTypes.Count; ++index) {
					// Only an exact type match counts. A derived type is added as its own entry.
					if (type == (Type)this.mClassTypes[index]) {
						this.comboBox1.SelectedIndex = index;
						return;
					}
				}
				// A subject whose type is not listed is appended under its type name and selected.
				// The list therefore grows with each new subject type.
				if (type != null) {
					AddClass(type, type.Name);
					this.comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
				} else {
					this.comboBox1.SelectedIndex = -1;
				}
			}
		}
		private void UpdateEditControl() {
			//If the given subject is null, dispose of any existing control
			if (Subject == null) {
				DisposeEditControl();
				return;
			}
			Type type = null;
			//Load up the type attributes.
			object[] attribs = this.Subject.GetType().GetCustomAttributes(typeof(EditorAttribute), true);
			//If this has an EditorAttribute, get the EditorTypeName attribute out and use it to 
			//locate the proper Type
			if (attribs.Length > 0) {
				EditorAttribute editorAttrib = (EditorAttribute)attribs[0];
				// Type.GetType returns null when the name cannot be resolved, and that case is
				// handled the same as having no EditorAttribute.
				type = Type.GetType(editorAttrib.EditorTypeName);
			}
			// The old editor is dropped whenever the needed editor type differs. That includes
			// when no editor can be resolved, in which case the subject goes nowhere because
			// mEditControl is then null.
			if (this.mEditControl != null && this.mEditControl.GetType() != type) {
				//It exists, but the subject has changed;
				DisposeEditControl();
			}
			if (type != null) {
				if ((this.mEditControl == null) || (this.mEditControl.GetType() != type)) {
					//It has never existed, or changed already handled
					this.mEditControl = (Control)Activator.CreateInstance(type);
					this.mEditControl.HandleCreated += new EventHandler(mEditControl_HandleCreated);
					// The editor sits 2 pixels below the combo box.
					this.mEditControl.Top = this.comboBox1.Height + 2;
					this.Controls.Add(mEditControl);
					//This causes the control subject to be set in the HandleCreated method.
					return;
				} 
			}
			SetControlSubject(Subject);
		}
		private void SetControlSubject(object value) {
			if (this.mEditControl != null) {
				// An ActiveX editor only gets its subject once its handle exists. Until then,
				// mEditControl_HandleCreated supplies it. Any other control gets the subject at
				// once.
				if (this.mEditControl.IsHandleCreated || !(this.mEditControl is AxHost)) {
					this.mEditControl.GetType().InvokeMember("Subject", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public, 
						null, this.mEditControl, new object[] { value });
				}
			}
		}
		private void DisposeEditControl() {
			if (this.mEditControl != null) {
				// The old editor lets go of the subject before it is removed and disposed.
				SetControlSubject(null);
				this.Controls.Remove(this.mEditControl);
				this.mEditControl.Dispose();
				this.mEditControl = null;
			}
		}

		#region dotNet generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();

			// comboBox1
			this.comboBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(248, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectionChangeCommitted += new EventHandler(this.comboBox1_SelectionChangeCommitted);

			// CogClassSelector
			this.Controls.Add(this.comboBox1);
			this.Name = "CogClassSelector";
			this.Size = new System.Drawing.Size(248, 296);
			this.ResumeLayout(false);
		}
		#endregion

		private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e) {
			// Selections changed by this control itself are ignored, so they never replace the
			// subject.
			if (!this.UpdatingControl) {
				Type oldClassType = null;
				if (Subject != null) {
					oldClassType = this.Subject.GetType();
				}
				Type newClassType = null;
				if (comboBox1.SelectedIndex != -1) {
					newClassType = (Type)this.mClassTypes[this.comboBox1.SelectedIndex]; 
				}
				// Picking the class the subject already has keeps the existing instance and its
				// values rather than creating a fresh one.
				if (oldClassType != newClassType) {
					if (newClassType == null) {
						Subject = null;
					} else {
						Subject = Activator.CreateInstance(newClassType);
					}
				}
			}
		}

		private void mEditControl_HandleCreated(object sender, EventArgs e) {
			Control control = sender as Control;
			if (control != null) {
				// The handler removes itself, so the subject is pushed only on the first handle
				// creation. Later changes arrive through UpdateEditControl instead.
				control.HandleCreated -= new EventHandler(mEditControl_HandleCreated);
			}
			SetControlSubject(this.Subject);
		}
	}
}
