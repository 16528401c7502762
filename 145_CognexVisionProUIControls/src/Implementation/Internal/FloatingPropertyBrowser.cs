using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Provides a floating form with a PropertyBrowser control. Subclass of System.Windows.Form.
	/// </summary>
	public class FloatingPropertyBrowser : System.Windows.Forms.Form
	{
		/// <summary>
		/// The PropertyTree (see <see cref="PropertyGrid">Cognex.VisionProUI.Controls.PropertyGrid</see>) containing the subject's
		/// displayed properties.
		/// </summary> 
		protected PropertyGrid PropertyTree;

		/// <summary>
		/// Event raised when a user initiates the addition of a new input terminal. </summary>
		protected readonly System.EventHandler AddInputTerminal;

		/// <summary>
		/// Event raised when a user initiates the addition of a new output terminal.
		/// </summary>
		protected readonly System.EventHandler AddOutputTerminal;

		protected System.Windows.Forms.Panel Panel1;
		protected System.Windows.Forms.Button AddInput;
		protected System.Windows.Forms.Button AddOutput;
		protected System.Windows.Forms.Button CloseCmd;
		protected System.Windows.Forms.Panel Panel2;
		protected System.Windows.Forms.Label PropertyTreeCaption;
		protected System.Windows.Forms.Label DisplayedNameCaption;
		protected System.Windows.Forms.TextBox DisplayedName;
		protected System.Windows.Forms.ToolTip DisplayedNameToolTip;
		protected System.Windows.Forms.Label SearchNameCaption;
		protected System.Windows.Forms.TextBox SearchName;
		private System.ComponentModel.Container _components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			Panel1 = new System.Windows.Forms.Panel();
			CloseCmd = new System.Windows.Forms.Button();
			AddOutput = new System.Windows.Forms.Button();
			AddInput = new System.Windows.Forms.Button();
			Panel2 = new System.Windows.Forms.Panel();
			PropertyTree = new PropertyGrid();
			PropertyTreeCaption = new System.Windows.Forms.Label();
			DisplayedNameCaption = new System.Windows.Forms.Label();
			DisplayedName = new System.Windows.Forms.TextBox();
			_components = new System.ComponentModel.Container();
			DisplayedNameToolTip = new System.Windows.Forms.ToolTip(_components);
			SearchNameCaption = new System.Windows.Forms.Label();
			SearchName = new System.Windows.Forms.TextBox();
			Panel1.SuspendLayout();
			Panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			Panel1.CausesValidation = false;
			Panel1.Controls.Add((System.Windows.Forms.Control)this.CloseCmd);
			Panel1.Controls.Add((System.Windows.Forms.Control)this.AddOutput);
			Panel1.Controls.Add((System.Windows.Forms.Control)this.AddInput);
			Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			Panel1.Location = new System.Drawing.Point(0, 294);
			Panel1.Name = "Panel1";
			Panel1.Size = new System.Drawing.Size(632, 48);
			Panel1.TabIndex = 1;
			// 
			// CloseCmd
			// 
			this.CloseCmd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseCmd.CausesValidation = false;
			this.CloseCmd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseCmd.Location = new System.Drawing.Point(380, 8);
			this.CloseCmd.Name = "CloseCmd";
			this.CloseCmd.Size = new System.Drawing.Size(88, 32);
			this.CloseCmd.TabIndex = 2;
			this.CloseCmd.Text = "Close";
			// 
			// AddOutput
			// 
			this.AddOutput.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.AddOutput.Location = new System.Drawing.Point(268, 8);
			this.AddOutput.Name = "AddOutput";
			this.AddOutput.Size = new System.Drawing.Size(92, 32);
			this.AddOutput.TabIndex = 1;
			this.AddOutput.Text = "Add Output";
			this.AddOutput.Click += new System.EventHandler(this.AddOutput_Click);
			// 
			// AddInput
			// 
			this.AddInput.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.AddInput.Location = new System.Drawing.Point(164, 8);
			this.AddInput.Name = "AddInput";
			this.AddInput.Size = new System.Drawing.Size(92, 32);
			this.AddInput.TabIndex = 0;
			this.AddInput.Text = "Add Input";
			this.AddInput.Click += new System.EventHandler(this.AddInput_Click);
			// 
			// Panel2
			// 
			Panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				 | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Panel2.Controls.Add(PropertyTree);
			Panel2.Location = new System.Drawing.Point(8, 87);
			Panel2.Name = "Panel2";
			Panel2.Size = new System.Drawing.Size(616, 201);
			Panel2.TabIndex = 3;
			// 
			// PropertyTree
			// 
			PropertyTree.Dock = System.Windows.Forms.DockStyle.Fill;
			PropertyTree.Location = new System.Drawing.Point(0, 0);
			PropertyTree.Name = "PropertyTree";
			PropertyTree.Size = new System.Drawing.Size(614, 199);
			PropertyTree.Subject = null;
			PropertyTree.TabIndex = 3;
			// 
			// PropertyTreeCaption
			// 
			PropertyTreeCaption.Location = new System.Drawing.Point(4, 70);
			PropertyTreeCaption.Name = "PropertyTreeCaption";
			PropertyTreeCaption.Size = new System.Drawing.Size(616, 16);
			PropertyTreeCaption.TabIndex = 4;
			PropertyTreeCaption.Text = "Path to Property:";
			// 
			// DisplayedNameCaption
			// 
			DisplayedNameCaption.Location = new System.Drawing.Point(4, 29);
			DisplayedNameCaption.Name = "DisplayedNameCaption";
			DisplayedNameCaption.Size = new System.Drawing.Size(616, 13);
			DisplayedNameCaption.TabIndex = 5;
			DisplayedNameCaption.Text = "Displayed Name:";
			// 
			// DisplayedName
			// 
			DisplayedName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			DisplayedName.Location = new System.Drawing.Point(7, 45);
			DisplayedName.Name = "DisplayedName";
			DisplayedName.Size = new System.Drawing.Size(616, 20);
			DisplayedName.TabIndex = 6;
			DisplayedName.TextChanged += new System.EventHandler(this.displayedName_TextChanged);
			DisplayedName.Leave += new System.EventHandler(this.displayedName_Leave);
			// 
			// SearchNameCaption
			// 
			SearchNameCaption.Location = new System.Drawing.Point(4, 10);
			SearchNameCaption.Name = "SearchNameCaption";
			SearchNameCaption.Size = new System.Drawing.Size(50, 13);
			SearchNameCaption.Text = "Search:";
			// 
			// SearchName
			// 
			SearchName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			SearchName.Location = new System.Drawing.Point(55, 8);
			SearchName.Name = "SearchName";
			SearchName.Size = new System.Drawing.Size(568, 20);
			SearchName.Text = String.Empty;
			SearchName.Enabled = true;
			// 
			// FloatingPropertyBrowser
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CausesValidation = false;
			ClientSize = new System.Drawing.Size(632, 342);
			this.Controls.Add(SearchName);
			this.Controls.Add(SearchNameCaption);
			this.Controls.Add(DisplayedName);
			this.Controls.Add(DisplayedNameCaption);
			this.Controls.Add(PropertyTreeCaption);
			this.Controls.Add(Panel2);
			this.Controls.Add(Panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(312, 112);
			this.Name = "FloatingPropertyBrowser";
			this.Text = "Member Browser";
			Panel1.ResumeLayout(false);
			Panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void LocalizeGui()
		{
			this.CloseCmd.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkCloseCmdCogFloatingPropertyBrowser;
			this.AddOutput.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkAddOutputCogFloatingPropertyBrowser;
			this.AddInput.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkAddInputCogFloatingPropertyBrowser;
			this.PropertyTreeCaption.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkcogPropertyTreeCaptionCogFloatingPropertyBrowser;
			this.DisplayedNameCaption.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkdisplayedNameCaptionCogFloatingPropertyBrowser;
			this.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkCogFloatingPropertyBrowser;
		}

		private void SearchNameOnTextChanged(object sender, EventArgs e)
		{
			this.PropertyTree.FilterPropTreeNodes(SearchName.Text);
		}

		/// <summary>
		/// Default Constructor. It's protected to prevent anyone from accidentally calling it.
		/// </summary>
		protected FloatingPropertyBrowser()
			: this(null, null)
		{
			//Make AddInput and AddOutput invisible
			//and stop them from taking up form space
			Panel1.Visible = false;
			// Undocking stops the hidden button panel from still claiming its strip at the bottom
			// of the form.
			Panel1.Dock = DockStyle.None;
			// Pushing the panel below the form's height keeps it out of the client area even
			// though it is no longer docked.
			Panel1.Top = this.Height;
		}

		/// <summary>
		/// Constructor that expects terminal addition event handlers.
		/// </summary>
		/// <param name="inputHandler">Handler for the AddInput button.</param>
		/// <param name="outputHandler">Handler for the AddOutput button.</param>
		public FloatingPropertyBrowser(EventHandler inputHandler, EventHandler outputHandler)
		{
			// The designer controls must exist before the handlers are attached and the buttons
			// are shown, hidden or moved below.
			InitializeComponent();

			if (inputHandler != null)
			{
				// AllowInputTerminals is true only when this handler was given, so a null handler
				// turns input support off.
				AddInputTerminal += inputHandler;
			}
			AddInput.Visible = (inputHandler != null);
			if (outputHandler != null)
			{
				AddOutputTerminal += outputHandler;
			}
			AddOutput.Visible = (outputHandler != null);
			// If only one button is to be visible, move the other to where that one is
			if ((inputHandler == null) || (outputHandler == null))
			{
				// With one button hidden, each button moves half of the other's width toward the
				// centre so the visible one ends up centred. For example, two 92-pixel buttons at
				// 164 and 268 move to 210 and 222.
				AddInput.Left = AddInput.Left + (AddOutput.Width / 2);
				AddOutput.Left = AddOutput.Left - (AddInput.Width / 2);
				// Close moves left by half the width of the hidden button so the remaining pair
				// stays centred.
				CloseCmd.Left = CloseCmd.Left - (inputHandler == null ? (AddInput.Width / 2) : (AddOutput.Width / 2));
			}

			// react to property selection
			PropertyTree.SelectedPropertyChanged += new PropertyGrid.SelectedPropertyChangedEventHandler(this.PropertyTree_SelectedPropertyChanged);
			// An invalid selection shows a message and closes the dialog with Cancel instead of
			// leaving it open on a path that cannot be used.
			PropertyTree.SelectedPropertyInvalid += new EventHandler(this.PropertyTree_SelectedPropertyInvalid);

			// Set initial button enabled states
			AddInput.Enabled = CanAddInput();
			// Both the buttons and AllowInputTerminals/AllowOutputTerminals depend on the handlers
			// attached above, so this check must come after them.
			AddOutput.Enabled = CanAddOutput();

			SearchName.TextChanged += new EventHandler(this.SearchNameOnTextChanged);
			// Localizing last replaces the designer's default captions after all other setup is
			// done.
			LocalizeGui();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_components != null)
				{
					_components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets/sets the subject object whose arbitrary property will be selected.
		/// The property browser displays a tree representation of the collection 
		/// of members in the subject.
		/// </summary>
		public virtual object Subject
		{
			get
			{
				return this.PropertyTree.Subject;
			}
			set
			{
				this.PropertyTree.Subject = value;
			}
		}

		/// <summary>
		/// Gets/sets the proposed displayed name of either an input or output terminal.
		/// </summary>
		public virtual string DisplayName
		{
			get
			{
				return this.DisplayedName.Text;
			}
			set
			{
				this.DisplayedName.Text = value;
			}
		}

		/// <summary>
		/// Gets the property path in this property browser. The property path is a 
		/// collection of Cognex.Rbbt.IMetaData objects.
		/// </summary>
		public virtual global::Cognex.VisionProUI.Controls.Implementation.Internal.PropertyGrid.PropertyPath Path
		{
			get
			{
				return this.PropertyTree.SelectedProperty;
			}
			set
			{
				// The base browser only reports the selection; FloatingTerminalEditor overrides
				// this to allow setting it.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets support for input pins.
		/// </summary>
		public virtual bool AllowInputTerminals
		{
			get
			{
				return this.AddInputTerminal != null;
			}
		}

		/// <summary>
		/// Gets support for output pins.
		/// </summary>
		public virtual bool AllowOutputTerminals
		{
			get
			{
				return this.AddOutputTerminal != null;
			}
		}

		#region "Events"
		private void AddInput_Click(object sender, EventArgs e)
		{
			if (AddInputTerminal != null)
			{
				AddInputTerminal(this, e);
			}

			// The terminal addition may have been denied (because the path, or 
			// the display name, are already in use), so refresh the display name and add buttons.
			this.RefreshDisplayNameAddButtons((MivaNix.ITool)this.Subject);
		}

		private void AddOutput_Click(object sender, System.EventArgs e)
		{
			if (this.AddOutputTerminal != null)
			{
				this.AddOutputTerminal(this, e);
			}

			// The terminal addition may have been denied (because the path, or 
			// the display name, are already in use), so refresh the display name and add buttons.
			this.RefreshDisplayNameAddButtons((MivaNix.ITool)this.Subject);
		}

		private void PropertyTree_SelectedPropertyChanged(object sender, PropertyGrid.SelectedPropertyChangeEventArgs e)
		{
			if (e.UserSelection)
			{
				// Only a selection the user makes replaces the proposed name; a selection set from
				// code keeps the name already typed.
				this.DisplayedName.Text = MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(e.Path.Path, e.Path.Subject);
			}
			// A name already used by an existing input disables Add Input even when the property
			// itself is writable.
			this.AddInput.Enabled = this.CanAddInput(e.Path) && !this.IsDuplicateInputName((MivaNix.ITool)e.Path.Subject);
			this.AddOutput.Enabled = this.CanAddOutput(e.Path) && !this.IsDuplicateOutputName((MivaNix.ITool)e.Path.Subject);
		}

		private void PropertyTree_SelectedPropertyInvalid(object sender, EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyInvalidCogFloatingPropertyBrowser, Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyInvalidCaptionCogFloatingPropertyBrowser, System.Windows.Forms.MessageBoxButtons.OK);
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void displayedName_Leave(object sender, EventArgs e)
		{
			if (this.DisplayedName.Text == String.Empty && this.PropertyTree.SelectedProperty != null)
			{
				// An empty name is not kept; leaving the box fills it with the selected property's
				// path as the default name.
				this.DisplayedName.Text = MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(this.PropertyTree.SelectedProperty.Path, this.PropertyTree.SelectedProperty.Subject);
			}
		}

		private void displayedName_TextChanged(object sender, EventArgs e)
		{
			// If both buttons are disabled then no need to refresh
			if (this.CanAddInput(this.PropertyTree.SelectedProperty) || this.CanAddOutput(this.PropertyTree.SelectedProperty))
			{
				MivaNix.ITool t = (MivaNix.ITool)this.Subject; // the one being edited
				this.RefreshDisplayNameAddButtons(t);
			}
		}
		#endregion // event handlers

		#region "Protected members"
		/// <summary>
		/// Access function for determining where to enable AddInput button.
		/// </summary>
		/// <returns>Whether or not to enable Add Input button</returns>
		/// <remarks>
		/// In cases where the AI button's availability cannot
		/// is not simply determined by whether writing permission and terminal support exist.
		/// </remarks>
		protected bool CanAddInput()
		{
			return CanAddInput(this.PropertyTree.SelectedProperty);
		}

		/// <summary>
		/// Access function for determining where to enable AddInput button.
		/// </summary>
		/// <param name="pathToTestAccess">Path to determine AI button's availability</param>
		/// <returns>Whether or not to enable Add Input button</returns>
		/// <remarks>
		/// In cases where the AI button's availability cannot
		/// is not simply determined by whether writing permission and terminal support exist.
		/// </remarks>
		protected bool CanAddInput(PropertyGrid.PropertyPath pathToTestAccess)
		{
			// Inputs need a writable property and a non-empty path string, so a selection that
			// converts to "" can never be added.
			return
				this.AllowInputTerminals &&
				(pathToTestAccess != null) &&
				pathToTestAccess.WritableProperty &&
				(MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(pathToTestAccess.Path, pathToTestAccess.Subject) != "");
		}

		/// <summary>
		/// Access function for determining where to enable AddOutput button.
		/// </summary>
		/// <returns>True or false depending on whether or not to enable Add Output button</returns>
		/// <remarks>
		/// In cases where the AO button's availability cannot
		/// is not simply determined by whether reading permission and terminal support exist.
		/// </remarks>
		protected bool CanAddOutput()
		{
			return CanAddOutput(this.PropertyTree.SelectedProperty);
		}

		/// <summary>
		/// Access function for determining where to enable AddOutput button.
		/// </summary>
		/// <param name="pathToTestAccess">Path to determine AO button's availability</param>
		/// <returns>Whether or not to enable Add Output button</returns>
		/// <remarks>
		/// In cases where the AO button's availability cannot
		/// is not simply determined by whether reading permission and terminal support exist.
		/// </remarks>
		protected bool CanAddOutput(PropertyGrid.PropertyPath pathToTestAccess)
		{
			// Outputs need a readable property; otherwise these rules match CanAddInput.
			return
				this.AllowOutputTerminals &&
				(pathToTestAccess != null) &&
				pathToTestAccess.ReadableProperty &&
				(MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(pathToTestAccess.Path, pathToTestAccess.Subject) != "");
		}

		/// <summary>
		/// Determines whether a name is already in use by a pin of the specified tool. Works by calling IsDuplicateOutputName and IsDuplicateInputName.
		/// </summary>
		/// <param name="tool">tool to check</param>
		/// <returns>Whether the name is a duplicate</returns>
		protected bool IsDuplicateName(MivaNix.ITool tool)
		{
			// Are either of the add buttons enabled?
			if (this.CanAddInput() && this.CanAddOutput())
			{
				// When both kinds can be added, the name counts as a duplicate only if both the
				// inputs and the outputs already use it, so the user may still add the other kind.
				return (this.IsDuplicateInputName(tool) && this.IsDuplicateOutputName(tool));
			}
			if (this.CanAddInput())
			{
				return this.IsDuplicateInputName(tool);
			}
			else if (this.CanAddOutput())
			{
				return this.IsDuplicateOutputName(tool);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Determines whether a pin with the same path already exists
		/// </summary>
		/// <param name="tool">tool to test path duplication</param>
		/// <returns>Whether path is a duplicate</returns>
		protected bool IsDuplicatePath(MivaNix.ITool tool)
		{
			// This path is built against the given tool, not the selection's own subject, and is
			// compared with the Path of each existing pin.
			string path = MivaNix.Meta.TypeMeta.ConvertMemberMetaCollectionToPath(this.Path.Path, (object)tool);
			if (this.CanAddInput())
			{
				// Inputs are checked only when input addition is allowed for the current
				// selection, so the path can clash with pins only of kinds the user can add.
				foreach (MivaNix.Implementation.ToolPin i in (MivaNix.Implementation.TrackingCollectionOfToolPinPtr)tool.Inputs)
				{
					if (i.Path == path)
					{
						return true;
					}
				}
			}
			if (this.CanAddOutput())
			{
				foreach (MivaNix.Implementation.ToolPin o in (MivaNix.Implementation.TrackingCollectionOfToolPinPtr)tool.Outputs)
				{
					if (o.Path == path)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Determines whether the input name already is in use
		/// </summary>
		/// <param name="tool">tool to test name duplication</param>
		/// <returns>Whether input name is a duplicate</returns>
		protected bool IsDuplicateInputName(MivaNix.ITool tool)
		{
			// Pins are keyed by name, so this is an exact lookup of the typed text among existing
			// inputs.
			return ((MivaNix.Implementation.TrackingCollectionOfToolPinPtr)tool.Inputs).ContainsKey(this.DisplayedName.Text);
		}
		/// <summary>
		/// Determines whether the output name already is in use
		/// </summary>
		/// <param name="tool">tool to test name duplication</param>
		/// <returns>Whether output name is a duplicate</returns>
		protected bool IsDuplicateOutputName(MivaNix.ITool tool)
		{
			return ((MivaNix.Implementation.TrackingCollectionOfToolPinPtr)tool.Outputs).ContainsKey(this.DisplayedName.Text);
		}
		/// <summary>
		/// Updates the appearance of DisplayName, AddInput and AddOutput based on the
		/// displayed name's text, and enables or disables the add buttons accordingly.
		/// </summary>
		/// <param name="tool">
		/// The tool whose terminals are checked to see if the proposed name and path are already in use.
		/// </param>
		protected void RefreshDisplayNameAddButtons(MivaNix.ITool tool)
		{
			// The name is accepted if it is valid in at least one pin mode.
			bool showAll = MivaNix.Implementation.ToolPin.IsValidName(this.DisplayedName.Text, MivaNix.PinModeConstants.Input) ||
				MivaNix.Implementation.ToolPin.IsValidName(this.DisplayedName.Text, MivaNix.PinModeConstants.Output);
			// An invalid or duplicate name disables both buttons and returns early, before the
			// enable step at the end.
			if (!showAll || (IsDuplicateName(tool)))
			{
				this.DisplayedName.BackColor = System.Drawing.Color.LightPink;
				this.DisplayedNameToolTip.SetToolTip(this.DisplayedName,
					!showAll ?
					Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyInvalidNameFloatingPropertyBrowser :
					Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyDuplicateNameFloatingPropertyBrowser);
				this.AddInput.Enabled = false;
				this.AddOutput.Enabled = false;
				return;
			}
			else if (IsDuplicatePath(tool))
			{
				// A duplicate path only turns the box yellow as a warning; the buttons are still
				// enabled below.
				this.DisplayedName.BackColor = System.Drawing.Color.LightYellow;
				this.DisplayedNameToolTip.SetToolTip(this.DisplayedName, Cognex.VisionProUI.Controls.Properties.Resources.RkpropertyDuplicatePathFloatingPropertyBrowser);
			}
			else
			{
				this.DisplayedName.BackColor = System.Drawing.SystemColors.Window;
				// Clearing the tooltip removes any earlier invalid-name or duplicate-name message.
				this.DisplayedNameToolTip.SetToolTip(this.DisplayedName, null);
			}
			// Enable like regular would
			this.AddInput.Enabled = this.CanAddInput(this.PropertyTree.SelectedProperty);
			this.AddOutput.Enabled = this.CanAddOutput(this.PropertyTree.SelectedProperty);
		}

		#endregion // protected members
	}
}
