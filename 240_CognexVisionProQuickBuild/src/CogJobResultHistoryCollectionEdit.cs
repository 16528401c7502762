using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Cognex.VisionPro; 

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>Edit control for a job result history collection.</summary>
	[DefaultEvent("SelectedIndexChanged")]
	public class CogJobResultHistoryCollectionEdit : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The wrapped list editor holds the subject, the selection and the selector controls; this
		/// control forwards each property to it and re-raises its two events.
		/// </summary>
		CogListEdit _listEdit;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
    
		/// <summary>Fires when the Subject is changed.</summary>
		public event System.EventHandler SubjectChanged;
        /// <summary>Fires when the value of the SelectedIndex property of this edit control changes.</summary>
		public event System.EventHandler SelectedIndexChanged;

		/// <summary>Initializes a new instance.</summary>
		public CogJobResultHistoryCollectionEdit()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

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
		private void InitializeComponent() {
			this._listEdit = new Cognex.VisionPro.Implementation.Internal.CogListEdit();
			this.SuspendLayout();
			// 
			// _listEdit
			// 
			this._listEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this._listEdit.Location = new System.Drawing.Point(0, 0);
			this._listEdit.Name = "_listEdit";
			this._listEdit.Size = new System.Drawing.Size(584, 352);
			this._listEdit.TabIndex = 0;
			this._listEdit.SubjectChanged += new System.EventHandler(this._listEdit_SubjectChanged);
			this._listEdit.SelectedIndexChanged += new System.EventHandler(this._listEdit_SelectedIndexChanged);
			// 
			// CogJobResultHistoryCollectionEdit
			// 
			this.AutoScroll = true;
			this.Controls.Add(this._listEdit);
			this.Name = "CogJobResultHistoryCollectionEdit";
			this.Size = new System.Drawing.Size(584, 352);
			this.ResumeLayout(false);
		}
		
		/// <summary>Gets or sets the subject to be edited.</summary>
		public Cognex.VisionPro.QuickBuild.CogJobResultHistoryCollection Subject
		{
			get
			{
				// The cast holds because the list editor is private and gets its subject only
				// through the setter below; a null subject comes back as null.
				return (CogJobResultHistoryCollection)_listEdit.Subject;
			}
			set
			{
				// Assigning the collection that is already shown does nothing, so setting the same
				// subject again never reaches the list editor.
				if (value != _listEdit.Subject)
				{
					_listEdit.Subject = value;
				}
			}
		}

        /// <summary>
        /// Gets a dictionary. Keys are CogResultHistoryInfo objects, and values
        /// are the edit controls.
        /// </summary>
        public System.Collections.IDictionary SelectorControls
        {
            get { return _listEdit.SelectorControls; }
        }

		/// <summary>Gets or sets the height of this edit control's individual selectors.</summary>
		public int SelectorControlHeight
		{
			get
			{
				return _listEdit.ItemHeight;
			}
			set
			{
				_listEdit.ItemHeight = value;
			}
		}
				
		/// <summary>Internal method to fire the SubjectChanged event.</summary>
		protected virtual void OnSubjectChanged()
		{
			if (SubjectChanged != null)
			{
				SubjectChanged(this, System.EventArgs.Empty);
			}
		}

        /// <summary>Gets or sets the index of the currently-selected item.</summary>
        public int SelectedIndex
        {
            get
            {
                return _listEdit.SelectedIndex;
            }
            set
            {
                // The same guard as Subject: only a different index is passed on to the list
                // editor.
                if (value != _listEdit.SelectedIndex)
                {
                    _listEdit.SelectedIndex = value;
                }
            }
        }

        /// <summary>Internal method to fire the SelectedIndexChanged event.</summary>
        protected virtual void OnSelectedIndexChanged()
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Events are re-raised with this control as sender, so handlers never see the internal
        /// list editor.
        /// </summary>
        private void _listEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged();
        }

        private void _listEdit_SubjectChanged(object sender, EventArgs e)
        {
            OnSubjectChanged();
        }
	}
}
