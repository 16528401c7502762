using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// The ClassSelector control allows for graphical selection of any Vision Pro class instance.
	/// Classes can be registered with the control via the AddAllClasses() and/or AddClass()
	/// method.
	/// </summary>
	/// 
	[ToolboxItem(false)]
	public partial class ClassSelector : EditControlBase
	{
		/// <summary>
		/// The editor created from the subject type's EditorAttribute. It is null when there is no
		/// subject or no editor was found.
		/// </summary>
		private Control _mEditControl = null;

		/// <summary>
		/// This list runs parallel to the combo items: index i in both refers to the same class.
		/// AddClass and ClearList change both together to keep them aligned.
		/// </summary>
		ArrayList _mClassTypes = new ArrayList();
		private System.Windows.Forms.ComboBox _comboBox1;

		/// <summary>
		/// Constructs a new ClassSelector control.
		/// </summary>
		public ClassSelector() 
		{
			InitializeComponent();
		}

		protected override void OnSubjectChanged(EventArgs e)
		{
			base.OnSubjectChanged(e);

			UpdateSelection();
			UpdateEditControl();
		}

		private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Selection changes made by code inside ControlUpdate are ignored.
			if (!UpdatingControl) {
				Type subjectType = null;

				if (Subject != null) {
					subjectType = Subject.GetType();
				}

				Type selectedType = null;

				if (_comboBox1.SelectedIndex != -1) {
					selectedType = (Type) _mClassTypes[_comboBox1.SelectedIndex];
				}

				// Choosing the current type again keeps the existing instance. Any other type gets
				// a new instance from its parameterless constructor. Setting Subject then runs
				// OnSubjectChanged.
				if (subjectType != selectedType) {
					if (selectedType == null) {
						// Setting to null
						Subject = null;
					} else {
						// Setting to a new instance
						Subject = Activator.CreateInstance(selectedType);
					}
				}
			}
		}

		/// <summary>
		/// Updates the control with the specified subject.
		/// </summary>
		private void mEditControl_HandleCreated(object sender, EventArgs e)
		{
			Control c = sender as Control;
			if (c != null) {
				// This handler is one-shot: it detaches itself before handing over the subject.
				c.HandleCreated -= mEditControl_HandleCreated;
			}

			SetControlSubject(Subject);
		}

		/// <summary>
		/// Adds all of the classes that are of the specified type and which are included within
		/// the specified Assembly to the list of available classes.
		/// </summary>
		/// <param name="baseType">The base class type or interface to search for.</param>
		/// <param name="assembly">The assembly in which to search for classes.</param>
		public void AddAllClasses(Type baseType, Assembly assembly)
		{
			using (ControlUpdate()) {
				foreach (Type t in assembly.GetExportedTypes()) {
					if (t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && baseType.IsAssignableFrom(t)) {
						AddClass(t, t.Name);
					}
				}

				UpdateSelection();
				UpdateEditControl();
			}
		}

		/// <summary>
		/// Adds the specified class to the list of available classes.
		/// </summary>
		/// <param name="classType">The class Type.</param>
		/// <param name="displayString">The display string for the class.</param>
		public void AddClass(Type classType, String displayString)
		{
			using (ControlUpdate()) {
				_mClassTypes.Add(classType);

				_comboBox1.Items.Add(displayString);

				// Each add re-runs selection, so a subject whose type was just registered becomes
				// selected.
				UpdateSelection();
				UpdateEditControl();
			}
		}

		/// <summary>
		/// Removes all entries from the list of available classes.
		/// </summary>
		public void ClearList()
		{
			// Only the list is cleared; Subject and the current editor are left unchanged.
			using (ControlUpdate()) {
				// Clear the User Interface list
				_mClassTypes.Clear();
				_comboBox1.Items.Clear();
			}
		}

		/// <summary>
		/// Gets or sets the subject of the control - an instance of a Vision Pro class.
		/// </summary>
		public Object Subject
		{
			get {
				return GetSubject();
			}
			set {
				SetSubject(value);
			}
		}

		private void UpdateSelection()
		{
			using (ControlUpdate()) {
				Type subjectType = null;

				if (Subject != null) {
					subjectType = Subject.GetType();
				}

				// The first match wins, so a type registered twice selects its earliest entry.
				for (int i = 0; i < _mClassTypes.Count; ++i) {
					if (subjectType == (Type) _mClassTypes[i]) {
						_comboBox1.SelectedIndex = i;
						return;
					}
				}

				// Didn't find the desired Type - add a new entry, if possible.
				if (subjectType != null) {
					// If the Class wasn't registered on this form, we will add it.
					AddClass(subjectType, subjectType.Name);
					// AddClass appends, so the new entry is the last index.
					_comboBox1.SelectedIndex = _comboBox1.Items.Count - 1;
				} else {
					// Empty list or nothing selected
					_comboBox1.SelectedIndex = -1;
				}
			}
		}

		private void UpdateEditControl()
		{
			if (Subject == null) {
				DisposeEditControl();
				return;
			}

			Type editorControlType = null;

			object[] attrs = Subject.GetType().GetCustomAttributes(typeof(EditorAttribute), true);
			if (attrs.Length > 0) {
				// Only the first EditorAttribute is used. If Type.GetType cannot resolve the name
				// it returns null; then no editor is created and any old one is disposed.
				editorControlType = Type.GetType(((EditorAttribute) attrs[0]).EditorTypeName);
			}

			// Dispose the old control, if it exists and its type is incorrect
			if (_mEditControl != null && _mEditControl.GetType() != editorControlType) {
				DisposeEditControl();
			}

			if (editorControlType != null) {
				if (_mEditControl == null || _mEditControl.GetType() != editorControlType) {
					// A new editor receives the subject from mEditControl_HandleCreated, not here,
					// which is why this path returns early.
					_mEditControl = (Control) Activator.CreateInstance(editorControlType);
					_mEditControl.HandleCreated += mEditControl_HandleCreated;
					// The editor is placed 2 px below the combo box. For example, a 21 px combo
					// puts it at 23.
					_mEditControl.Top = _comboBox1.Height + 2;
					this.Controls.Add(_mEditControl);
					return;
				}
			}

			// Hand the subject on to the existing editing control, if any.
			SetControlSubject(Subject);
		}

		private void SetControlSubject(Object value)
		{
			if (_mEditControl != null) {
				// Set the Subject on the current controls - we use reflection so that this doesn't
				// depend on the type of editing control

				// We can't set the property on COM objects until the handles are created.
				if (_mEditControl.IsHandleCreated || !(_mEditControl is AxHost)) {
					// The editor must expose a public instance settable Subject property;
					// InvokeMember throws otherwise.
					_mEditControl.GetType().InvokeMember("Subject", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, _mEditControl, new object[] { value });
				}
			}
		}

		private void DisposeEditControl()
		{
			if (_mEditControl != null) {
				// The subject is detached before disposal so the old editor lets go of it.
				SetControlSubject(null);
				this.Controls.Remove(_mEditControl);
				_mEditControl.Dispose();
				_mEditControl = null;
			}
		}

		private void InitializeComponent()
		{
			this._comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this._comboBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this._comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBox1.Location = new System.Drawing.Point(0, 0);
			this._comboBox1.Name = "_comboBox1";
			this._comboBox1.Size = new System.Drawing.Size(248, 21);
			this._comboBox1.TabIndex = 0;
			this._comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
			// 
			// ClassSelector
			// 
			this.Controls.Add(this._comboBox1);
			this.Name = "ClassSelector";
			this.Size = new System.Drawing.Size(248, 296);
			this.ResumeLayout(false);
		}
	}
}
