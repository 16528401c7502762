/*
 * A Windows Forms dialog for picking a file path from a tree of locations whose node tags are
 * location objects. Selecting or expanding a node runs UpdateDirAndFileInfo, which sets
 * DirectoryPath and FileName from the tag and mirrors them into the name box and the read-only
 * path box. Typing a name rebuilds the path. Select or Cancel sets DialogResult and closes, and
 * closing raises NotifyParent for any subscriber with the joined path as sender. RealLocationInfo
 * and RealFileLocationInfo wrap file system folders and files for the tree, and FileDialogSettings
 * keeps recent locations as XML beside the user's application data folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.WaferID.Controls
{
	/// <summary>
	/// Summary description for InsightFileDialog.
	/// </summary>
	#region public class InsightFileDialog : System.Windows.Forms.Form
	public class InsightFileDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Subscribers receive the combined "DirectoryPath\FileName" string as the sender, not the
		/// form, with empty event args.
		/// </summary>
		public event EventHandler NotifyParent;

		/// <summary>
		/// Raises the <see cref="NotifyParent"/> event.</summary>
		protected void OnNotifyParent()
		{
			if( NotifyParent != null )
				NotifyParent( this.DirectoryPath + "\\" + this.FileName, System.EventArgs.Empty );
		}

		/// <summary>
		/// Image list indexes for tree nodes; icoFile is given to the nodes that paste adds.
		/// </summary>
		private const int icoOpen = 1;
		private const int icoClose = 0;
		private const int icoFile = 13;
		/// <summary>
		/// FileName and DirectoryPath are the dialog's results, read by the caller after it closes
		/// and set by the selection handlers and the name box.
		/// </summary>
		public string FileName;
		public string DirectoryPath;
		/// <summary>
		/// Read by mnuPaste: when false (after a cut) the source file is deleted once the copy
		/// succeeds.
		/// </summary>
		bool copy = true;//cut or copy
		private TreeViewWnd treeView1;
		private System.Windows.Forms.Button SelectButton;
		private System.Windows.Forms.Button myCancelButton;
		private System.Windows.Forms.TextBox FileNameComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;

		private ImageButton MyDocumentsButton;
		private ImageButton USB_Button;
		private ImageButton NetworkButton;
		private ImageButton InSightButton;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label MyComputer_or_USB_label;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private ImageButton MyComputerButton;
		private System.Windows.Forms.ComboBox FileTypeComboBox;

		/// <summary>
		/// In Save mode, selecting a folder keeps the typed name and Select appends the chosen
		/// extension; otherwise, selecting a folder clears the name.
		/// </summary>
		private InsightFileDialogType _dialogType;
		/// <summary>
		/// Either supplied through NetworkListener or created on the first InSight click; once set,
		/// later clicks skip the creation and the wait.
		/// </summary>
		private Cognex.InSight.Net.SolmetorNetworkListener _networkListener;

		/// <summary>
		/// Initializes a new instance of the <see cref="InsightFileDialog"/> class.</summary>
		/// <param name="dialogType">The dialog type.</param>
		/// <param name="extension">The filename extension list formated like: <c>"File Types|*.sprj;*.cmf;*.jpg;*.bmp"</c>.</param>
		/// <param name="cultureInfo">The <see cref="System.Globalization.CultureInfo"/> information.</param>
		public InsightFileDialog( InsightFileDialogType dialogType, string extension, System.Globalization.CultureInfo cultureInfo )
		{
			// Stored before InitializeComponent so the type is known before any handler can run.
			this._dialogType = dialogType;
			InitializeComponent();
			// The string must hold an even number of '|'-separated parts taken as name/filter
			// pairs, or Extentions[i + 1] throws; "File Types|*.sprj;*.cmf" gives one item shown
			// as "File Types" with filter "*.sprj;*.cmf".
			string[] Extentions = extension.Split('|');
			for( int i = 0; i < Extentions.Length; i=i+2)
			{
				FileTypeStruct fts = new FileTypeStruct();
				fts.name = Extentions[i];
				fts.filter = Extentions[i + 1];
				FileTypeComboBox.Items.Add( fts );
			}
			// Selecting index 0 raises SelectedIndexChanged, which already sets the tree's filter
			// and refreshes its nodes.
			FileTypeComboBox.SelectedIndex = 0;
			// The tree starts with the first pair's filter, the same one the combo box now shows.
			this.treeView1.Extension = Extentions[1];

			USB_Button.Hide();

			// The designed size becomes the floor, so the user can enlarge the dialog but not
			// shrink it below its layout.
			this.MinimumSize = this.Size;
			this.RefeshUI();
		}

		#region private string stripExtraSlash(string str)
		/// <summary>
		/// Any string longer than one character that starts with a backslash loses its first two
		/// characters, so @"\\Host\share" becomes "Host\share"; other strings come back unchanged.
		/// </summary>
		public string stripExtraSlash( string str )
		{
			string temp = string.Empty;
			if( str.Length > 1 && str.StartsWith( "\\" ) )
			{
				temp = str.Substring( 2, str.Length - 2 );
			}
			else
			{
				temp = str;
			}
			return temp;
		}
		#endregion

		#region protected override void Dispose( bool disposing )
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Builds the controls from the form's resources and wires every handler; FileNameComboBox
		/// is a TextBox despite its name, and textBox1 only displays the composed path.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(InsightFileDialog));
			this.SelectButton = new System.Windows.Forms.Button();
			this.myCancelButton = new System.Windows.Forms.Button();
			this.FileNameComboBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.MyComputer_or_USB_label = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.FileTypeComboBox = new System.Windows.Forms.ComboBox();
			this.InSightButton = new ImageButton();
			this.treeView1 = new TreeViewWnd();
			this.NetworkButton = new ImageButton();
			this.MyDocumentsButton = new ImageButton();
			this.MyComputerButton = new ImageButton();
			this.USB_Button = new ImageButton();
			this.SuspendLayout();
			// 
			// SelectButton
			// 
			resources.ApplyResources(this.SelectButton, "SelectButton");
			this.SelectButton.Name = "SelectButton";
			this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
			// 
			// myCancelButton
			// 
			resources.ApplyResources(this.myCancelButton, "myCancelButton");
			this.myCancelButton.Name = "myCancelButton";
			this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
			// 
			// FileNameComboBox
			// 
			resources.ApplyResources(this.FileNameComboBox, "FileNameComboBox");
			this.FileNameComboBox.Name = "FileNameComboBox";
			this.FileNameComboBox.TextChanged += new System.EventHandler(this.FileNameComboBox_TextChanged);
			this.FileNameComboBox.GotFocus += new System.EventHandler(this.FileNameComboBox_GotFocus);
			this.FileNameComboBox.LostFocus += new System.EventHandler(this.FileNameComboBox_LostFocus);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.label3.ParentChanged += new System.EventHandler(this.label3_ParentChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// MyComputer_or_USB_label
			// 
			resources.ApplyResources(this.MyComputer_or_USB_label, "MyComputer_or_USB_label");
			this.MyComputer_or_USB_label.Name = "MyComputer_or_USB_label";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FileTypeComboBox
			// 
			resources.ApplyResources(this.FileTypeComboBox, "FileTypeComboBox");
			this.FileTypeComboBox.Name = "FileTypeComboBox";
			this.FileTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.FileTypeComboBox_SelectedIndexChanged);
			// 
			// InSightButton
			// 
			this.InSightButton.Image = ((System.Drawing.Image)(resources.GetObject("InSightButton.Image")));
			resources.ApplyResources(this.InSightButton, "InSightButton");
			this.InSightButton.Name = "InSightButton";
			this.InSightButton.Click += new System.EventHandler(this.InSightButton_Click);
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.Extension = null;
			this.treeView1.Name = "treeView1";
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			// 
			// NetworkButton
			// 
			this.NetworkButton.Image = ((System.Drawing.Image)(resources.GetObject("NetworkButton.Image")));
			resources.ApplyResources(this.NetworkButton, "NetworkButton");
			this.NetworkButton.Name = "NetworkButton";
			this.NetworkButton.Click += new System.EventHandler(this.NetworkButton_Click);
			// 
			// MyDocumentsButton
			// 
			this.MyDocumentsButton.Image = ((System.Drawing.Image)(resources.GetObject("MyDocumentsButton.Image")));
			resources.ApplyResources(this.MyDocumentsButton, "MyDocumentsButton");
			this.MyDocumentsButton.Name = "MyDocumentsButton";
			this.MyDocumentsButton.Click += new System.EventHandler(this.MyDocumentsButton_Click);
			// 
			// MyComputerButton
			// 
			this.MyComputerButton.Image = ((System.Drawing.Image)(resources.GetObject("MyComputerButton.Image")));
			resources.ApplyResources(this.MyComputerButton, "MyComputerButton");
			this.MyComputerButton.Name = "MyComputerButton";
			this.MyComputerButton.Click += new System.EventHandler(this.MyComputer_or_USB_Button_Click);
			// 
			// USB_Button
			// 
			this.USB_Button.Image = ((System.Drawing.Image)(resources.GetObject("USB_Button.Image")));
			resources.ApplyResources(this.USB_Button, "USB_Button");
			this.USB_Button.Name = "USB_Button";
			this.USB_Button.Click += new System.EventHandler(this.MyComputer_or_USB_Button_Click);
			// 
			// InsightFileDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.FileTypeComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.MyComputer_or_USB_label);
			this.Controls.Add(this.InSightButton);
			this.Controls.Add(this.NetworkButton);
			this.Controls.Add(this.MyDocumentsButton);
			this.Controls.Add(this.FileNameComboBox);
			this.Controls.Add(this.myCancelButton);
			this.Controls.Add(this.SelectButton);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.MyComputerButton);
			this.Controls.Add(this.USB_Button);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsightFileDialog";
			this.Load += new System.EventHandler(this.Tree_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Tree_Closing);
			this.ResumeLayout(false);

		}

		#region private void Tree_Load(object sender, System.EventArgs e)
		/// <summary>
		/// The first tree is built when the form loads, after the constructor has set the tree's
		/// filter.
		/// </summary>
		private void Tree_Load(object sender, System.EventArgs e)
		{
			this.treeView1.LoadNewTree();
		}
		#endregion

		#region private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		/// <summary>
		/// Expanding a node also makes it the current location, so DirectoryPath follows the folder
		/// being opened even if it is not selected.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			UpdateDirAndFileInfo( e.Node.Tag );
		}
		#endregion

		#region private void menuItem2_Click(object sender, System.EventArgs e)
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
		#region private void mnuCopy_Click(object sender, System.EventArgs e)
		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			// DirectoryPath here holds the selected node's own full path, which mnuPaste then uses
			// as the copy source.
			DirectoryPath = this.stripExtraSlash( treeView1.SelectedNode.FullPath );
			FileName = treeView1.SelectedNode.Text;
			copy = true;
		}
		#endregion
		#region private void menuCut_Click(object sender, System.EventArgs e)
		private void menuCut_Click(object sender, System.EventArgs e)
		{
			// A cut removes the node from the tree at once; the file itself is deleted only when
			// paste succeeds.
			DirectoryPath = this.stripExtraSlash( treeView1.SelectedNode.FullPath );
			FileName = treeView1.SelectedNode.Text;
			copy = false;
			treeView1.SelectedNode.Remove();
		}
		#endregion
		#region private void mnuPaste_Click(object sender, System.EventArgs e)
		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			// Copies from the path recorded by copy or cut into the selected node's folder under
			// the same name, overwriting any existing file; if the copy throws, no node is added
			// and nothing is deleted.
			File.Copy( DirectoryPath, this.stripExtraSlash( treeView1.SelectedNode.FullPath ) + "\\" + FileName, true );

			TreeNode trNode = new TreeNode();
			trNode.Text = FileName;
			trNode.ImageIndex = icoFile;
			trNode.SelectedImageIndex = icoFile;
			treeView1.SelectedNode.Nodes.Add(trNode);
			if( copy == false )
				File.Delete( this.DirectoryPath );
		}
		#endregion
		#region private void mnuDelete_Click(object sender, System.EventArgs e)
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			// The file is deleted before the node is removed, so a failed delete leaves the tree
			// unchanged.
			File.Delete( this.stripExtraSlash( treeView1.SelectedNode.FullPath ) );
			treeView1.SelectedNode.Remove();
		}
		#endregion

		#region private void menuItem1_Click(object sender, System.EventArgs e)
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();			
		}
		#endregion

		#region private void Tree_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		private void Tree_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs on every close, whether by Select, Cancel or menuItem1, so the parent is
			// notified even after a cancel.
			OnNotifyParent();
		}
		#endregion

		#region private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			UpdateDirAndFileInfo( treeView1.SelectedNode.Tag );
		}
		#endregion

		#region private void UpdateDirAndFileInfo( object tag )
		/// <summary>
		/// Chooses by tag type in a fixed order (file location, then TelvarenFile, then folder
		/// location), and the first match returns; a tag of none of these types changes nothing.
		/// </summary>
		private void UpdateDirAndFileInfo( object tag )
		{
			IFileLocationInfo fileLocationInfo = tag as IFileLocationInfo;

			if( fileLocationInfo != null )
			{
				this.DirectoryPath	= fileLocationInfo.DirectoryName;
				// Setting the text fires FileNameComboBox_TextChanged, which sets FileName and
				// rebuilds textBox1; the next line then overwrites textBox1 with the object's own
				// full path.
				this.FileName	= this.FileNameComboBox.Text = fileLocationInfo.Name;
				this.textBox1.Text = fileLocationInfo.FullPath;

				this.treeView1.RememberLocation( fileLocationInfo.DirectoryName );
				return;
			}

			// If it is a file, we need to remember the parent folder as a location
			TelvarenFile fileInfo = tag as TelvarenFile;
			if( fileInfo != null )
			{
				// A TelvarenFile carries only a name, so its folder is the DirectoryPath left by
				// an earlier selection; a null DirectoryPath at this point throws.
				this.FileName	= this.FileNameComboBox.Text = fileInfo.Name;
				
				if( DirectoryPath.EndsWith("\\") || DirectoryPath.EndsWith("/") )
					textBox1.Text = DirectoryPath + FileName;
				else
					textBox1.Text = DirectoryPath + "\\" + FileName;

				this.treeView1.RememberLocation( DirectoryPath );				
				return;
			}

			ILocationInfo locationInfo = tag as ILocationInfo;
			if( locationInfo != null )
			{
				// Example in Open mode: folder "C:\Data" gives DirectoryPath "C:\Data\", FileName
				// "" and a path box of "C:\Data\".
				this.DirectoryPath	= locationInfo.FullPath;
				if( this._dialogType == InsightFileDialogType.Save ) 
				{
					// In Save mode, whatever the user typed stays as the name in the newly chosen
					// folder.
					this.FileName	 = this.FileNameComboBox.Text;
				}
				else
				{
					this.FileName	= this.FileNameComboBox.Text = "";
				}

				// A trailing separator is added so that the concatenations here and in TextChanged
				// give a well-formed path.
				if( !this.DirectoryPath.EndsWith("\\") && !this.DirectoryPath.EndsWith("/") )
					this.DirectoryPath += "\\";

				this.textBox1.Text = DirectoryPath + FileName;		

				this.treeView1.RememberLocation( DirectoryPath );
			}
		}
		#endregion

		#region private void label3_ParentChanged(object sender, System.EventArgs e)
		private void label3_ParentChanged(object sender, System.EventArgs e)
		{

		}
		#endregion

		#region private void MyComputer_or_USB_Button_Click(object sender, System.EventArgs e)
		private void MyComputer_or_USB_Button_Click(object sender, System.EventArgs e)
		{
			treeView1.Nodes.Clear();
			MessageBox.Show( "Need to support MyComputerLocationInfo");
		}
		#endregion
		#region private void MyDocumentsButton_Click(object sender, System.EventArgs e)
		private void MyDocumentsButton_Click(object sender, System.EventArgs e)
		{
			// The tree is emptied first so the Personal folder becomes the only root.
			treeView1.Nodes.Clear();
			treeView1.TreeCreateLocation( new VirtualLocationInfo( Environment.SpecialFolder.Personal ), true );
		}
		#endregion
		#region private void NetworkButton_Click(object sender, System.EventArgs e)
		private void NetworkButton_Click(object sender, System.EventArgs e)
		{
			treeView1.ShowNetworkLocations();
		}
		#endregion

		#region private void FileNameComboBox_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Keeps the path box in step with typing: DirectoryPath "C:\Data\" plus "a" shows
		/// "C:\Data\a"; with a null DirectoryPath, concatenation treats it as empty and shows "\a".
		/// </summary>
		private void FileNameComboBox_TextChanged(object sender, System.EventArgs e)
		{
			FileName = FileNameComboBox.Text;
			if( DirectoryPath != null && ( DirectoryPath.EndsWith("\\") || DirectoryPath.EndsWith("/") ) )
				this.textBox1.Text = DirectoryPath + FileName;
			else
				this.textBox1.Text = DirectoryPath + "\\" + FileName;			
		}
		#endregion

		#region private void SelectButton_Click(object sender, System.EventArgs e)
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			// Accept the dialog
			DialogResult = DialogResult.OK;

			// If we are saving a file, make sure we have the correct file extension.
			if( this._dialogType == InsightFileDialogType.Save ) 
			{
				// Save mode requires a selected file type, otherwise the method throws before
				// closing.
				FileTypeStruct fts = FileTypeComboBox.SelectedItem as FileTypeStruct;
				if( fts == null ) throw new Exception( "No Extension" );
				// The filter with its asterisks removed is appended unless the name already ends
				// with it, ignoring case: filter "*.cmf" turns "job" into "job.cmf" and leaves
				// "JOB.CMF" alone; a null name becomes ".cmf".
				if( FileName == null || !FileName.ToUpper().EndsWith( fts.filter.Replace("*","").ToUpper() ) ) FileName += fts.filter.Replace("*","");
			}

			// Close
			this.Close();
		}
		#endregion

		#region private void myCancelButton_Click(object sender, System.EventArgs e)
		private void myCancelButton_Click(object sender, System.EventArgs e)
		{
			// Cancel still closes through Tree_Closing, so NotifyParent is raised with whatever
			// path is current.
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion
		/// <summary>
		/// Gets or sets the network listener.</summary>
		/// <value name="NetworkListener">
		/// The network listener.</value>
		#region public Cognex.InSight.Net.SolmetorNetworkListener NetworkListener
		public Cognex.InSight.Net.SolmetorNetworkListener NetworkListener
		{
			// Set-only; a listener supplied here is reused by InSightButton_Click, which then
			// skips creating one and the two-second wait.
			set	{ _networkListener = value; }
		}
		#endregion
		#region private void InSightButton_Click(object sender, System.EventArgs e)
		private void InSightButton_Click(object sender, System.EventArgs e)
		{
			// Clears the existing roots before any sensor locations are added.
			this.treeView1.Nodes.Clear();

			Telvaren.ComponentModel.ITelvarenSystemInformation[] systemInfo = new Telvaren.ComponentModel.ITelvarenSystemInformation[0]; 

			// Create only once.
			if( this._networkListener == null )
			{
				// After creating the listener, the loop pumps window messages until two seconds of
				// UTC time have passed, so the form keeps responding while it waits.
				this._networkListener = new Cognex.InSight.Net.SolmetorNetworkListener();
				Application.DoEvents();
				DateTime sendTime =  DateTime.UtcNow;
				TimeSpan waited;
				do 
				{
					Application.DoEvents();
					waited = DateTime.UtcNow - sendTime;
				} 
				while (waited.TotalMilliseconds < 2000);
			}

			for( int i = 0; i < systemInfo.Length; i++ )
			{
				// Only show 1700 series in the SensorBrowser
				if( systemInfo[i].Model.IndexOf( "17" ) == 0 )
				{
					this.treeView1.TreeCreateLocation( new SensorLocationInfo( systemInfo[ i ] ), false );
					Application.DoEvents();
				}
			}
		}
		#endregion

		private void FileTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A null selection clears the filter, which makes RealLocationInfo.GetFiles return
			// every file.
			FileTypeStruct fts = FileTypeComboBox.SelectedItem as FileTypeStruct;
			
			// Update the file filter used by the TreeviewWnd to populate the file list.
			if( fts != null )
				this.treeView1.Extension = fts.filter;
			else
				this.treeView1.Extension = null;

			// Update the tree location.
			this.RefreshTheTree();
		}

		#region private void RefreshNodes(TreeNodeCollection Nodes)
		/// <summary>
		/// Walks the tree recursively: folder nodes (ILocationInfo tags) are refreshed below first
		/// and then have their file children rebuilt under the current filter, while nodes with
		/// other non-null tags are treated as old file nodes and dropped; nodes without tags are
		/// kept.
		/// </summary>
		private void RefreshNodes(TreeNodeCollection Nodes)
		{
			ILocationInfo info;
			ArrayList extraFileNodes = new ArrayList();
			foreach( TreeNode node in Nodes )
			{
				info = node.Tag as ILocationInfo;
				if( info == null )
				{
					if( node.Tag != null )
						extraFileNodes.Add( node );
				}
				else
				{
					RefreshNodes( node.Nodes );
					this.treeView1.CreateFileSubNodes( info, node );
				}
			}

			// remove the extra nodes
			foreach( TreeNode node in extraFileNodes )
				Nodes.Remove( node );
		}
		#endregion
		#region private void RefreshTheTree()
		private void RefreshTheTree()
		{
			RefreshNodes( treeView1.Nodes );
		}
		#endregion

		private void FileNameComboBox_GotFocus(object sender, System.EventArgs e)
		{
		}

		private void FileNameComboBox_LostFocus(object sender, System.EventArgs e)
		{
		}

		#region private void RefeshUI()
		private void RefeshUI()
		{
		}
		#endregion
	
		/// <summary>
		/// Struct to hold combobox data
		/// </summary>
		public class FileTypeStruct
		{
			/// <summary>
			/// File type name
			/// </summary>
			public string name;
			/// <summary>
			/// File extension filter.
			/// </summary>
			public string filter;
			/// <summary>
			/// Returns the <see cref="string"/> representation of this object.</summary>
			public override string ToString()
			{
				// The combo box shows each item through ToString, so the user sees the type name,
				// not the filter.
				return name;
			}
		}
	}
	#endregion

	#region RealFileLocationInfo
	/// <summary>
	/// File system based File
	/// </summary>
	public class RealFileLocationInfo : IFileLocationInfo
	{
		#region public RealFileLocationInfo( string fullPath )
		/// <summary>
		/// Constructor for RealFileLocationInfo
		/// </summary>
		/// <param name="fullPath"></param>
		public RealFileLocationInfo( string fullPath )
		{
			// The path must contain a backslash; "C:\a\b.txt" gives directory "C:\a" and name
			// "\b.txt", because the name keeps its leading separator.
			_directoryName = fullPath.Substring( 0, fullPath.LastIndexOf( "\\" ) );
			_name = fullPath.Substring( fullPath.LastIndexOf( "\\" ) );
			// With no dot in the file name, Extension stays null.
			if(fullPath.LastIndexOf(".")>fullPath.LastIndexOf("\\"))
				_extension = fullPath.Substring(fullPath.LastIndexOf("."));
			
			_fullPath = fullPath;
		}
		#endregion

		#region public RealFileLocationInfo( string dirPath, string fileName )
		/// <summary>
		/// Constructor for RealFileLocationInfo
		/// </summary>
		/// <param name="dirPath"></param>
		/// <param name="fileName"></param>
		public RealFileLocationInfo( string dirPath, string fileName )
		{
			_directoryName = dirPath;
			_name = fileName;
			// The extension includes the dot, e.g. ".bmp"; a name without a dot gives an empty one.
			_extension = fileName.LastIndexOf( "." ) >= 0 ? fileName.Substring( fileName.LastIndexOf( "." ) ) : string.Empty;
			
			// The separator is added only when missing: ("C:\a", "b.txt") and ("C:\a\", "b.txt")
			// both give "C:\a\b.txt".
			if( dirPath.EndsWith("\\") || dirPath.EndsWith("/") )
				_fullPath = dirPath + fileName;
			else
				_fullPath = dirPath + "\\" + fileName;
		}
		#endregion
		#region private string _directoryName;
		private string _directoryName;
		#endregion

		#region public string DirName
		/// <summary>
		/// The directory name
		/// </summary>
		public string DirectoryName
		{
			get { return _directoryName; }
		}
		#endregion

		#region private string _name;
		private string _name;
		#endregion

		#region public string Name
		/// <summary>
		/// The name
		/// </summary>
		public string Name
		{
			get { return _name; }
		}
		#endregion

		#region private string _extension;
		private string _extension;
		#endregion

		#region public string Extension
		/// <summary>
		/// The file extension
		/// </summary>
		public string Extension
		{
			get
			{
				return _extension;
			}
		}
		#endregion

		#region private string _fullPath;
		private string _fullPath;
		#endregion

		#region public string FullPath
		/// <summary>
		/// The full file path
		/// </summary>
		public string FullPath
		{
			get { return _fullPath; }
		}
		#endregion
	}
	#endregion

	#region RealLocationInfo
	/// <summary>
	/// Real File Locator
	/// </summary>
	public class RealLocationInfo : ILocationInfo
	{
		private string _path;
		private string _displayName;
		/// <summary>
		/// Built from the normalized path whenever FullPath is set; Exists, SubFolders and GetFiles
		/// all read from it.
		/// </summary>
		private DirectoryInfo _dirInfo;

		/// <summary>
		/// Constructor for RealLocationInfo
		/// </summary>
		/// <param name="aPath"></param>
		public RealLocationInfo( string aPath )
		{
			FullPath = aPath;
			// The display name falls back step by step: "C:\Data" shows "Data"; "C:\Data\" has no
			// file name part and shows "C:\Data"; the root "C:\" has neither and shows "C:\".
			DisplayName = Path.GetFileName( FullPath );
			if( DisplayName == null || DisplayName == "" )
				DisplayName = Path.GetDirectoryName( FullPath );
			if( DisplayName == null || DisplayName == "" )
				DisplayName = FullPath;
		}

		/// <summary>
		/// Constructor for  RealLocationInfo
		/// </summary>
		/// <param name="aPath"></param>
		/// <param name="aDisplayName"></param>
		public RealLocationInfo( string aPath , string aDisplayName )
		{
			FullPath = aPath;
			DisplayName = aDisplayName;
		}

		/// <summary>
		/// File path
		/// </summary>
		public string FullPath
		{
			get	{ return _path; }
			set
			{
				// GetFullPath makes a relative path absolute against the current directory and
				// throws on an invalid path, so a bad path fails at construction.
				_path = Path.GetFullPath( value );
				_dirInfo = new DirectoryInfo( _path );
			}
		}

		/// <summary>
		/// Display name for tree
		/// </summary>
		public string DisplayName
		{
			get{ return _displayName; }
			set { _displayName = value; }
		}

		/// <summary>
		/// Does the file exist.
		/// </summary>
		public bool Exists 
		{
			get{ return _dirInfo.Exists; }
		}

		/// <summary>
		/// Get SubFolders
		/// </summary>
		public ArrayList SubFolders
		{
			get
			{
				// Every access reads the disk again; on failure, such as access denied, a message
				// box is shown and whatever was collected before the failure is returned.
				ArrayList items = new ArrayList();
				try
				{
					foreach( DirectoryInfo subDir in _dirInfo.GetDirectories() )
					{
						RealLocationInfo subDirInfo = new RealLocationInfo( subDir.FullName );
						items.Add( subDirInfo );
					}
				}
				catch( Exception x )
				{
					MessageBox.Show( x.Message );
				}
				return items;
			}
		}

		#region public ArrayList GetFiles()
		/// <summary>
		/// Returns files
		/// </summary>
		/// <returns></returns>
		public ArrayList GetFiles()
		{
			ArrayList items = new ArrayList();
			try
			{
				foreach( FileInfo infFile in _dirInfo.GetFiles() )
				{
					RealFileLocationInfo subDirInfo = new RealFileLocationInfo( infFile.DirectoryName, infFile.Name );
					items.Add( subDirInfo );
				}
			}
			catch( Exception x )
			{
				MessageBox.Show( x.Message );
			}
			return items;
		}
		#endregion

		#region public ArrayList GetFiles( string extension )
		/// <summary>
		/// Returns specific extension files
		/// </summary>
		/// <param name="extension"></param>
		/// <returns></returns>
		public ArrayList GetFiles( string extension )
		{
			// A null filter, or any filter containing "*.*", lists every file.
			if( extension == null || extension.IndexOf("*.*") > -1 )
				return GetFiles();

			// do if extension has filter
			string[] extensions = extension.Split(';');
			ArrayList items = new ArrayList();
			try
			{
				foreach( FileInfo infFile in _dirInfo.GetFiles() )
				{
					// Matches the file extension, ignoring case, against each ';'-separated entry
					// with its asterisk removed: "*.jpg;*.BMP" matches "a.JPG" and "b.bmp". A file
					// is added once, at its first matching entry.
					foreach	( string n in extensions )
					{
						if( infFile.Extension.ToUpper() == n.Replace("*","").ToUpper() )
						{
							RealFileLocationInfo subDirInfo = new RealFileLocationInfo( infFile.DirectoryName, infFile.Name );
							items.Add( subDirInfo );
							break;
						}
					}
				}
			}
			catch( Exception x )
			{
				MessageBox.Show( x.Message );
			}
			return items;
		}
		#endregion
	}
	#endregion

	#region public class FileDialogSettings
	/// <summary>
	/// Serialized with XmlSerializer, which writes the public fields and the RecentNetworkLocations
	/// list.
	/// </summary>
	public class FileDialogSettings
	{
		public string					Extension;		
		public string					LastRealLocation;
		ArrayList m_recentNetworkLocations = new ArrayList();

		public ArrayList RecentNetworkLocations
		{
			get
			{
				return m_recentNetworkLocations;
			}
		}

		#region public bool SaveAppSettingstoFile()
		/// <summary>
		/// Saves App settings to a local file. 
		/// </summary>
		public bool SaveAppSettingstoFile()
		{
			// The writer is closed in finally whether serialization succeeds or fails, and the
			// false argument overwrites any existing file.
			StreamWriter writer = null;
			System.Xml.Serialization.XmlSerializer serializer = null;
			try 
			{
				serializer = new System.Xml.Serialization.XmlSerializer(typeof(FileDialogSettings));
				// The file goes one level above UserAppDataPath, leaving out its last path
				// segment. Failures show a message box and return false.
				writer = new StreamWriter(Application.UserAppDataPath.Substring(0,Application.UserAppDataPath.LastIndexOf("\\")) + "\\WIDView.explorer.config",false);
				serializer.Serialize(writer, this );
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			finally
			{
				if ( writer != null)
					writer.Close();
			}
			return true;
		}
		#endregion
		#region public bool LoadAppSettingsFromFile()
		/// <summary>
		/// Loads App Settings from a local file.
		/// </summary>
		public bool LoadAppSettingsFromFile()
		{
			System.Xml.Serialization.XmlSerializer serializer = null;
			FileStream fs = null;
			bool fileLoaded = false;

			// Starts as this object, so when the file is missing or unreadable, the copies at the
			// end assign the current values back unchanged.
			FileDialogSettings settingsObject = this;

			try
			{
				serializer = new System.Xml.Serialization.XmlSerializer(typeof(FileDialogSettings));
				// Same location as the save: from a data path of "A\B\C", the file is
				// "A\B\WIDView.explorer.config".
				FileInfo file = new FileInfo(Application.UserAppDataPath.Substring(0,Application.UserAppDataPath.LastIndexOf("\\")) + "\\WIDView.explorer.config" );
				if ( file.Exists )
				{
					fs = file.OpenRead();
					settingsObject = (FileDialogSettings)serializer.Deserialize(fs);
					fileLoaded = true;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if ( fs != null )
					fs.Close();
			}

			// Only the recent locations and LastRealLocation come from the file; Extension keeps
			// its current value.
			this.m_recentNetworkLocations = settingsObject.RecentNetworkLocations;
			this.LastRealLocation = settingsObject.LastRealLocation;

			// True only when the file existed and deserialized without error.
			return fileLoaded;
		}
		#endregion
	}
	#endregion
}
