/*
 * Lets the user type or browse to an assembly file and resolves the entry into a
 * ReferencedAssembly when the text box is validated. A blank entry sets the result to null. A bare
 * file name is searched for in the system path, then the VisionPro path, then each of
 * ExtraSearchPaths. Text containing a slash or backslash is checked as a full path and labelled by
 * its directory. A successful check stores a new ReferencedAssembly in _mRefAsm, which callers
 * read back through the ReferencedAssembly property; a failed check shows a message and cancels
 * validation, so the dialog stays open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Cognex.VisionProUI.Controls.Properties;

using Cognex.VisionProUI.Controls.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	///<summary>
	/// Dialog for entering or browsing to the name of a referenced assembly.
	///</summary>
	public class AssemblyNameEdit : System.Windows.Forms.Form
	{
        /// <summary>
        /// Browse and Cancel are set to CausesValidation false, so they still work while the text
        /// box holds a name that fails validation.
        /// </summary>
        private System.Windows.Forms.Button _btnBrowse;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;

        private System.ComponentModel.Container _components;

        /// <summary>
        /// The resolved assembly: set through the property setter, replaced by each successful
        /// validation, and reset to null when the text box is blank at validation.
        /// </summary>
        private ReferencedAssembly _mRefAsm = null;
        private System.Windows.Forms.TextBox _txtAsmName;

        public AssemblyNameEdit()
		{
			InitializeComponent();
            // This must run after InitializeComponent, because it overwrites the designer's texts
            // on controls that exist only once that call has run.
            LocalizeGui();
        }

		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if (_components != null) 
				{
                    _components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		///<summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
            this._txtAsmName = new System.Windows.Forms.TextBox();
            this._btnBrowse = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _txtAsmName
            // 
            this._txtAsmName.Location = new System.Drawing.Point(8, 8);
            this._txtAsmName.Name = "_txtAsmName";
            this._txtAsmName.Size = new System.Drawing.Size(500, 20);
            this._txtAsmName.TabIndex = 0;
            this._txtAsmName.Validating += new System.ComponentModel.CancelEventHandler(this.AssemblyNameEdit_Validating);
            // 
            // _btnBrowse
            // 
            this._btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowse.CausesValidation = false;
            this._btnBrowse.Location = new System.Drawing.Point(512, 8);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(72, 20);
            this._btnBrowse.TabIndex = 1;
            this._btnBrowse.Text = "Browse...";
            this._btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(128, 40);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(88, 24);
            this._btnOK.TabIndex = 2;
            this._btnOK.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.CausesValidation = false;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(328, 40);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(88, 24);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel";
            // 
            // AssemblyNameEdit
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 76);
            this.ControlBox = false;
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnBrowse);
            this.Controls.Add(this._txtAsmName);
            this.MaximumSize = new System.Drawing.Size(2400, 104);
            this.MinimumSize = new System.Drawing.Size(300, 104);
            this.Name = "AssemblyNameEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter Assembly Name";
            this.SizeChanged += new System.EventHandler(this.AssemblyNameEdit_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public ReferencedAssembly ReferencedAssembly
		{
			get
			{
                return this._mRefAsm;
			}

			set
			{
                this._mRefAsm = value;
                // A null value leaves the text box unchanged rather than clearing it.
                if (this._mRefAsm != null)
				{
                    this._txtAsmName.Text = this._mRefAsm.FullName;
				}
			}
		}

		/// <summary>
		/// The foreach in ValidateShortName casts each element to string, so a non-string entry
		/// throws there; ValidateAssemblyName catches that and reports the name as not valid.
		/// </summary>
		public ArrayList ExtraSearchPaths { get; set; }

		private void btnBrowse_Click(object sender, EventArgs e)
		{
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            ofd.DefaultExt = "dll";
            ofd.Filter = Resources.RkAssemblyNameEditFilter;
			ofd.Multiselect = false;
            ofd.Title = Resources.RkAssemblyNameEditOpenDlg;

			// Opens the file dialog at the current reference's expanded directory and file name,
			// so browsing starts where the assembly already is.
			if (this._mRefAsm != null)
			{
                ofd.InitialDirectory = this._mRefAsm.ExpandedDirectoryPath;
                ofd.FileName = this._mRefAsm.Name;
			}

            // Only OK replaces the text, and the chosen file is not checked here; it is validated
            // when focus next leaves the text box.
            if (ofd.ShowDialog() == DialogResult.OK)
			{
                this._txtAsmName.Text = ofd.FileName;
			}

            this._txtAsmName.Focus();
            ofd.Dispose();
		}

        private void AssemblyNameEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (!ValidateAssemblyName())
			{
                string expandedAssemblyName = ReferencedAssembly.RegularizePath(Environment.ExpandEnvironmentVariables(this._txtAsmName.Text));
                string extFromName = null;
				try
				{
                    extFromName = Path.GetExtension(expandedAssemblyName);
				}
				catch (ArgumentException)
				{
					extFromName = null;
				}

				// A missing extension, or one whose length is not four (a dot plus three
				// characters), adds a third hint line to the message; for example "foo" gets three
				// lines, while "foo.dll" gets two.
				if ( (null == extFromName) || (string.Empty == extFromName) || (4 != extFromName.Length) )
				{
                    MessageBox.Show(String.Format(Resources.RkAssemblyNameEditMsgBox1, expandedAssemblyName + Environment.NewLine + Resources.RkAssemblyNameEditMsgBox2 + Environment.NewLine + Resources.RkAssemblyNameEditMsgBox3));
				}
				else
				{
                    MessageBox.Show(String.Format(Resources.RkAssemblyNameEditMsgBox1, expandedAssemblyName + Environment.NewLine + Resources.RkAssemblyNameEditMsgBox2));
				}

                // Cancelling keeps focus in the text box and stops the OK button from closing the
                // dialog, and selecting all the text lets the user retype at once.
                e.Cancel = true;
                this._txtAsmName.Select(0, this._txtAsmName.Text.Length);
			}
		}

		private void AssemblyNameEdit_SizeChanged(object sender, EventArgs e)
		{
            // Example at form width 600 with a 72-wide Browse button: the text box becomes 504
            // wide, OK's left edge is 300-88-60=152 and Cancel's is 360, so the two buttons sit a
            // fifth of the width apart around the centre.
            this._txtAsmName.Width = this.Width - this._btnBrowse.Width - 24;

            this._btnOK.Left = this.Width / 2 - this._btnOK.Width - this.Width / 10;
            this._btnCancel.Left = this.Width / 2 + this.Width / 10;

		}

		private bool ValidateAssemblyName()
		{
			// If there is no text, then the assembly is explicitly null.
			// So clear out the ReferencedAssembly field and don't complain about the assembly name.
            if (this._txtAsmName.Text == null || this._txtAsmName.Text.Trim().Length == 0)
			{
                this._mRefAsm = null;
				return true;
			}

			// Try to validate the assembly path

            string expandedAssemblyName = Environment.ExpandEnvironmentVariables(this._txtAsmName.Text);
			try
			{
                // The slash test runs on the expanded text, but both helpers read the raw text box
                // value.
                if (-1 == expandedAssemblyName.LastIndexOfAny(new char[] { '\\', '/' }))
				{
					return ValidateShortName();
				}
				else
				{
					return ValidateLongName();
				}
			}
			catch (Exception)
			{
				// Any exception from the lookups, such as a path with illegal characters, counts
				// as not valid.
				return false;
			}
		}

		/// <summary>
		/// The first directory in which the name is a valid assembly wins, and that directory
		/// decides which path kind is stored.
		/// </summary>
		private bool ValidateShortName()
		{
            if (ValidateShortName(this._txtAsmName.Text, ReferencedAssembly.ExpandedSystemPath, Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.SystemPath))
			{
				return true;
			}

            if (ValidateShortName(this._txtAsmName.Text, ReferencedAssembly.ExpandedVisionProPath, Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.VisionProPath))
			{
				return true;
			}

            if (null == this.ExtraSearchPaths)
			{
				return false;
			}

            foreach (string path in this.ExtraSearchPaths)
			{
                if (ValidateShortName(this._txtAsmName.Text, path, Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.CustomPath))
				{
					return true;
				}
			}

			return false;
		}

		private bool ValidateShortName(string shortName, string path, Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants pathEnum)
		{
            if (ReferencedAssembly.IsValidAssembly(Path.Combine(path, shortName)))
			{
                // Stores the short name as typed, together with the directory and path kind in
                // which it was found.
                this._mRefAsm = new ReferencedAssembly(shortName, path, pathEnum);
				return true;
			}
			
			return false;
		}

		private bool ValidateLongName()
		{
            // Validity is checked on the expanded text, but the split uses the raw text, so
            // environment variables stay unexpanded in the stored path; for example
            // "%X%\lib\a.dll" splits into "%X%\lib" and "a.dll".
            if (ReferencedAssembly.IsValidAssembly(Environment.ExpandEnvironmentVariables(this._txtAsmName.Text)))
			{
                int splitIdx = this._txtAsmName.Text.LastIndexOfAny(new char[] { '\\', '/' });
                string shortName = this._txtAsmName.Text.Substring(splitIdx + 1);
                string path = this._txtAsmName.Text.Substring(0, splitIdx);

				Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants enm;
                // The directory is compared with the system path first and then with the VisionPro
                // path; any other directory is stored as CustomPath.
                if (ReferencedAssembly.EqualsSystemPath(path))
				{
					enm = Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.SystemPath;
				}
                else if (ReferencedAssembly.EqualsVisionProPath(path))
				{
					enm = Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.VisionProPath;
				}
				else
				{
					enm = Cognex.VisionProUI.Implementation.Internal.ReferencedAssemblyPathConstants.CustomPath;
				}

                this._mRefAsm = new ReferencedAssembly(shortName, path, enm);

				return true;
			}
			else
			{
				return false;
			}
		}

		private void LocalizeGui()
		{
            this._btnBrowse.Text = Resources.RkAssemblyNameEditBrowse;
            this._btnOK.Text = Resources.RkbtnOK;
            this._btnCancel.Text = Resources.RkbtnCancel;

            this.Text = Resources.RkAssemblyNameEditTitle;
		}
	}
}
