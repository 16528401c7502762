using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{

	/// <summary>
	/// Editor form for input and output terminals. This class seeks to provide users with a
	/// simple environment to view and edit terminal existence. Primary differences between the
	/// FloatingTerminalEditor and its superclass (see <see cref="FloatingPropertyBrowser">FloatingPropertyBrowser</see>) is that it has an "Ok" 
	/// button instead of an "Add Input"/"Add Output" button. It also seeks to provide existing
	/// terminal modification capabilities where its superclass does not. i.e. a <c>FloatingTerminalEditor</c>'s <c>DialogResult</c> property has
	/// the same two possibilities as the <c>FloatingPropertyBrowser</c>, however the former <c>FloatingTerminalEditor</c> also provides the <c>previous path</c> -> <c>new path</c>,
	/// <c>previous name</c> -> <c>new name</c> modifications.
	/// </summary>
	/// <seealso cref="FloatingPropertyBrowser">Cognex.VisionProUI.Controls.FloatingPropertyBrowser</seealso>
	public class FloatingTerminalEditor : FloatingPropertyBrowser
	{
		#region "Members"

		/// <summary>
		/// Event raised from the OK button when a user requests modification of a toolblock terminal 
		/// </summary>
		private readonly EventHandler _modifyTerminal;

		/// <summary>
		/// Determines whether this editor is working with an input or output terminal
		/// </summary>
		private readonly bool _inputTerminal;

		private System.Windows.Forms.Button _okButton;

		private System.Windows.Forms.Button _cancelButton;
		#endregion //Members

		/// <summary>
		/// Only the terminal kind fixed at construction is checked, and only against names used by
		/// pins of that kind.
		/// </summary>
		private bool CanModifyTerminal()
		{
			if (null != _modifyTerminal)
			{
				// AllowInputTerminals/AllowOutputTerminals are overridden from _inputTerminal, so
				// exactly one of these checks can pass.
				return _inputTerminal
					? CanAddInput(this.PropertyTree.SelectedProperty) && !IsDuplicateInputName((MivaNix.ITool)Subject)
					: CanAddOutput(this.PropertyTree.SelectedProperty) && !IsDuplicateOutputName((MivaNix.ITool)Subject);
			}
			return false;
		}
		#region --- Designer Code ---
		#region --- Windows Form Designer generated code ---

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			_okButton = new System.Windows.Forms.Button();
			_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PropertyTree
			// 
			PropertyTree.Name = "PropertyTree";
			PropertyTree.SelectedPropertyChanged += new Cognex.VisionProUI.Controls.Implementation.Internal.PropertyGrid.SelectedPropertyChangedEventHandler(this.PropertyTree_SelectedPropertyChanged);
			// 
			// _okButton
			// 
			_okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			_okButton.Location = new System.Drawing.Point(216, 304);
			_okButton.Name = "_okButton";
			_okButton.Size = new System.Drawing.Size(88, 32);
			_okButton.TabIndex = 7;
			_okButton.Text = "OK";
			_okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// _cancelButton
			// 
			_cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			_cancelButton.CausesValidation = false;
			_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(328, 304);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(88, 32);
			_cancelButton.TabIndex = 8;
			_cancelButton.Text = "Cancel";
			// 
			// FloatingTerminalEditor
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(632, 342);
			this.Controls.Add(_cancelButton);
			this.Controls.Add(_okButton);
			this.Name = "FloatingTerminalEditor";
			this.Controls.SetChildIndex(_okButton, 0);
			this.Controls.SetChildIndex(_cancelButton, 0);
			this.ResumeLayout(false);

			this.DisplayedName.TextChanged += new System.EventHandler(this.displayedName_TextChanged);
		}
		#endregion

		#endregion

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public FloatingTerminalEditor() : this(null, false) { }

		#region --- Public intents ---
		/// <summary>
		/// Constructor that takes a standard event handler for use with OK edits.
		/// </summary>
		/// <param name="modifyHandler">Handler for the OK button.</param>
		/// <param name="inputTerminal">Parameter to determine whether <c>FloatingTerminalEditor</c> can modify an output or an input.</param>
		public FloatingTerminalEditor(EventHandler modifyHandler, bool inputTerminal)
		{
			// The base constructor has already built the shared controls, so this adds only the OK
			// and Cancel buttons and the extra handlers.
			InitializeComponent();
			this._inputTerminal = inputTerminal;

			if (null != modifyHandler)
			{
				this._modifyTerminal += modifyHandler;
			}
			// Set initial button enabled state, and let the text box name things properly

			this._okButton.Enabled = CanModifyTerminal();
			// The base constructor ran with null handlers and has already hidden its Add buttons.
			// This call colours the name box for the starting name.
			this.RefreshDisplayNameAddButtons((MivaNix.ITool)Subject);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Gets/Sets the property path in this property browser.
		/// The property path is a collection of IMetaData interfaces.
		/// </summary>
		public override global::Cognex.VisionProUI.Controls.Implementation.Internal.PropertyGrid.PropertyPath Path
		{
			get
			{
				return base.Path;
			}
			set
			{
				// Unlike the base class, setting Path moves the tree's selection, which raises a
				// selection change that is not made by the user.
				this.PropertyTree.SelectedProperty = value;
			}
		}

		/// <summary> 
		/// Get support for input pins. 
		/// </summary>
		public override bool AllowInputTerminals
		{
			get
			{
				return this._inputTerminal;
			}
		}

		/// <summary>
		/// Gets support for output pins.
		/// </summary>
		public override bool AllowOutputTerminals
		{
			get
			{
				return !(this._inputTerminal);
			}
		}
		#endregion //--- Public Intents ---

		#region "Events"
		private void okButton_Click(object sender, EventArgs e)
		{
			if (null != this._modifyTerminal)
			{
				this._modifyTerminal(this, e);
			}
		}

		private void displayedName_TextChanged(object sender, EventArgs e)
		{
			this._okButton.Enabled = CanModifyTerminal();
		}

		/// <summary>
		/// This holds the path selected from code, normally the terminal being edited. Picking that
		/// path again is not treated as a clash with its own pin.
		/// </summary>
		private string _originalPath = "";
		private void PropertyTree_SelectedPropertyChanged(object sender, PropertyGrid.SelectedPropertyChangeEventArgs e)
		{
			if (e.UserSelection)
			{
				string currentPathName = MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(e.Path.Path, e.Path.Subject);
				// Choosing a path that another pin already uses locks the name box and disables
				// OK, but choosing the terminal's own original path is still allowed.
				if (IsDuplicatePath((MivaNix.ITool)e.Path.Subject) && currentPathName != _originalPath)
				{
					DisplayedName.ReadOnly = true;
					DisplayedNameToolTip.SetToolTip(DisplayedName, Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyDuplicateNameFloatingPropertyBrowser + " " +
						Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyDuplicatePathFloatingPropertyBrowser);
					_okButton.Enabled = false;
				}
				else
				{
					DisplayedName.ReadOnly = false;
					_okButton.Enabled = CanModifyTerminal();
				}
				return;
			}
			else
			{
				// A selection made from code records the starting path used by the clash check
				// above.
				_originalPath = MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(Path.Path, Path.Subject);
			}
			_okButton.Enabled = CanModifyTerminal();
		}
		#endregion // Event Handlers
	}
}
