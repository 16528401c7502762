/*
 * Runs a Windows Forms client for OPC Automation servers. On load it connects to registered
 * servers whose names contain PARTIAL_SERVER_NAME and lists the browser's branches as sensors. The
 * sensors the user selects become one active OPC group, and that group's leaf tags fill a details
 * list with access, type, value, quality and timestamp. All handlers share the connection state in
 * m_bServerConnected, m_oServer, m_oGroups, m_oGroup and m_oBrowser, and RefreshTagList needs
 * RefreshSensorList to have created m_oBrowser and ConnectToServer to have set m_oGroups. COM
 * failures in the handlers lead back to a full reconnect, and a server shutdown clears the tags
 * and marks the connection down.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using OPCAutomation;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OPCExample
{
	public class frmMain : Form
	{
		[AccessedThroughProperty("m_oServer")]
		private OPCServer _m_oServer;

		[AccessedThroughProperty("m_oGroups")]
		private OPCGroups _m_oGroups;

		[AccessedThroughProperty("m_oGroup")]
		private OPCGroup _m_oGroup;

		private IContainer components;

		[AccessedThroughProperty("MainMenu1")]
		private MainMenu _MainMenu1;

		[AccessedThroughProperty("MenuItem1")]
		private MenuItem _MenuItem1;

		[AccessedThroughProperty("lstTags")]
		private ListView _lstTags;

		[AccessedThroughProperty("ConfiguredTags")]
		private ColumnHeader _ConfiguredTags;

		[AccessedThroughProperty("Access")]
		private ColumnHeader _Access;

		[AccessedThroughProperty("DataType")]
		private ColumnHeader _DataType;

		[AccessedThroughProperty("Value")]
		private ColumnHeader _Value;

		[AccessedThroughProperty("Quality")]
		private ColumnHeader _Quality;

		[AccessedThroughProperty("lstSensors")]
		private ListBox _lstSensors;

		[AccessedThroughProperty("MainMenu_Exit")]
		private MenuItem _MainMenu_Exit;

		[AccessedThroughProperty("grpTags")]
		private GroupBox _grpTags;

		[AccessedThroughProperty("grpSensors")]
		private GroupBox _grpSensors;

		[AccessedThroughProperty("ContextMenuSensors")]
		private ContextMenu _ContextMenuSensors;

		[AccessedThroughProperty("ContextMenuTags")]
		private ContextMenu _ContextMenuTags;

		[AccessedThroughProperty("TagMenu_Refresh")]
		private MenuItem _TagMenu_Refresh;

		[AccessedThroughProperty("TagMenu_EditValue")]
		private MenuItem _TagMenu_EditValue;

		[AccessedThroughProperty("SensorMenu_Refresh")]
		private MenuItem _SensorMenu_Refresh;

		[AccessedThroughProperty("cmdRefresh")]
		private Button _cmdRefresh;

		[AccessedThroughProperty("TimeStamp")]
		private ColumnHeader _TimeStamp;

		[AccessedThroughProperty("cmdWrite")]
		private Button _cmdWrite;

		[AccessedThroughProperty("txtValue")]
		private TextBox _txtValue;

		[AccessedThroughProperty("cmdRefreshSensors")]
		private Button _cmdRefreshSensors;

		/// <summary>
		/// Created anew by each RefreshSensorList and reused by RefreshTagList to walk from the
		/// root down into each selected sensor.
		/// </summary>
		private OPCBrowser m_oBrowser;

		private OPCItems m_oItems;

		private OPCItem m_oItem;

		private OPCAccessRights m_oBrowserAccessRights;

		private OPCAccessRights m_oAccessRights;

		/// <summary>
		/// Set by ConnectToServer and cleared by ConnectToCognexOPCServer and
		/// opcServer_ServerShutDown; the browse, tag refresh and exit paths check it before
		/// touching the server.
		/// </summary>
		private bool m_bServerConnected;

		private long m_nDataTypeFilter;

		private double m_nUpdateRate;

		private string m_sServerName;

		/// <summary>
		/// RefreshTagList sets the group defaults with literals equal to these three values, so
		/// changing a constant alone changes nothing.
		/// </summary>
		private const int DEFAULT_GROUP_UPDATE_RATE = 100;

		private const int DEFAULT_GROUP_DEAD_BAND = 0;

		private const bool DEFAULT_GROUP_IS_ACTIVE = true;

		/// <summary>
		/// Matched case-insensitively as a substring of each registered server name, so longer
		/// names containing it also match.
		/// </summary>
		private const string PARTIAL_SERVER_NAME = "Cognex In-Sight OPC Server";

		/// <summary>
		/// Each assignment, including null on exit, unhooks opcServer_ServerShutDown from the
		/// previous server object and hooks it to the new one, so only the current object can raise
		/// it; Synchronized locks the form instance during the swap.
		/// </summary>
		private OPCServer m_oServer
		{
			[CompilerGenerated]
			get
			{
				return this._m_oServer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				DIOPCServerEvent_ServerShutDownEventHandler value2 = new DIOPCServerEvent_ServerShutDownEventHandler(this.opcServer_ServerShutDown);
				if (this._m_oServer != null)
				{
					this._m_oServer.ServerShutDown -= value2;
				}
				this._m_oServer = value;
				if (this._m_oServer != null)
				{
					this._m_oServer.ServerShutDown += value2;
				}
			}
		}

		/// <summary>
		/// Replaced by each ConnectToServer with the connected server's group collection;
		/// RefreshTagList calls into it without a null check past RemoveAll.
		/// </summary>
		private OPCGroups m_oGroups
		{
			[CompilerGenerated]
			get
			{
				return this._m_oGroups;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._m_oGroups = value;
			}
		}

		/// <summary>
		/// The single group named default that RefreshTagList recreates on every refresh;
		/// cmdWrite_Click looks tags up in it by server handle, so a refresh invalidates handles
		/// taken earlier.
		/// </summary>
		private OPCGroup m_oGroup
		{
			[CompilerGenerated]
			get
			{
				return this._m_oGroup;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._m_oGroup = value;
			}
		}

		internal virtual MainMenu MainMenu1
		{
			[CompilerGenerated]
			get
			{
				return this._MainMenu1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._MainMenu1 = value;
			}
		}

		internal virtual MenuItem MenuItem1
		{
			[CompilerGenerated]
			get
			{
				return this._MenuItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._MenuItem1 = value;
			}
		}

		internal virtual ListView lstTags
		{
			[CompilerGenerated]
			get
			{
				return this._lstTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._lstTags = value;
			}
		}

		internal virtual ColumnHeader ConfiguredTags
		{
			[CompilerGenerated]
			get
			{
				return this._ConfiguredTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._ConfiguredTags = value;
			}
		}

		internal virtual ColumnHeader Access
		{
			[CompilerGenerated]
			get
			{
				return this._Access;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._Access = value;
			}
		}

		internal virtual ColumnHeader DataType
		{
			[CompilerGenerated]
			get
			{
				return this._DataType;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._DataType = value;
			}
		}

		internal virtual ColumnHeader Value
		{
			[CompilerGenerated]
			get
			{
				return this._Value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._Value = value;
			}
		}

		internal virtual ColumnHeader Quality
		{
			[CompilerGenerated]
			get
			{
				return this._Quality;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._Quality = value;
			}
		}

		internal virtual ListBox lstSensors
		{
			[CompilerGenerated]
			get
			{
				return this._lstSensors;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				// Same swap pattern as m_oServer: the selection handler follows whichever ListBox
				// is assigned, and InitializeComponent assigns it once.
				EventHandler value2 = new EventHandler(this.lstSensors_SelectedIndexChanged);
				if (this._lstSensors != null)
				{
					this._lstSensors.SelectedIndexChanged -= value2;
				}
				this._lstSensors = value;
				if (this._lstSensors != null)
				{
					this._lstSensors.SelectedIndexChanged += value2;
				}
			}
		}

		internal virtual MenuItem MainMenu_Exit
		{
			[CompilerGenerated]
			get
			{
				return this._MainMenu_Exit;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				EventHandler value2 = new EventHandler(this.MainMenu_Exit_Click);
				if (this._MainMenu_Exit != null)
				{
					this._MainMenu_Exit.Click -= value2;
				}
				this._MainMenu_Exit = value;
				if (this._MainMenu_Exit != null)
				{
					this._MainMenu_Exit.Click += value2;
				}
			}
		}

		internal virtual GroupBox grpTags
		{
			[CompilerGenerated]
			get
			{
				return this._grpTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._grpTags = value;
			}
		}

		internal virtual GroupBox grpSensors
		{
			[CompilerGenerated]
			get
			{
				return this._grpSensors;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._grpSensors = value;
			}
		}

		internal virtual ContextMenu ContextMenuSensors
		{
			[CompilerGenerated]
			get
			{
				return this._ContextMenuSensors;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._ContextMenuSensors = value;
			}
		}

		internal virtual ContextMenu ContextMenuTags
		{
			[CompilerGenerated]
			get
			{
				return this._ContextMenuTags;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._ContextMenuTags = value;
			}
		}

		internal virtual MenuItem TagMenu_Refresh
		{
			[CompilerGenerated]
			get
			{
				return this._TagMenu_Refresh;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._TagMenu_Refresh = value;
			}
		}

		internal virtual MenuItem TagMenu_EditValue
		{
			[CompilerGenerated]
			get
			{
				return this._TagMenu_EditValue;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._TagMenu_EditValue = value;
			}
		}

		internal virtual MenuItem SensorMenu_Refresh
		{
			[CompilerGenerated]
			get
			{
				return this._SensorMenu_Refresh;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				EventHandler value2 = new EventHandler(this.SensorMenu_Refresh_Click);
				if (this._SensorMenu_Refresh != null)
				{
					this._SensorMenu_Refresh.Click -= value2;
				}
				this._SensorMenu_Refresh = value;
				if (this._SensorMenu_Refresh != null)
				{
					this._SensorMenu_Refresh.Click += value2;
				}
			}
		}

		internal virtual Button cmdRefresh
		{
			[CompilerGenerated]
			get
			{
				return this._cmdRefresh;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				EventHandler value2 = new EventHandler(this.cmdRefresh_Click);
				if (this._cmdRefresh != null)
				{
					this._cmdRefresh.Click -= value2;
				}
				this._cmdRefresh = value;
				if (this._cmdRefresh != null)
				{
					this._cmdRefresh.Click += value2;
				}
			}
		}

		internal virtual ColumnHeader TimeStamp
		{
			[CompilerGenerated]
			get
			{
				return this._TimeStamp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._TimeStamp = value;
			}
		}

		internal virtual Button cmdWrite
		{
			[CompilerGenerated]
			get
			{
				return this._cmdWrite;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				EventHandler value2 = new EventHandler(this.cmdWrite_Click);
				if (this._cmdWrite != null)
				{
					this._cmdWrite.Click -= value2;
				}
				this._cmdWrite = value;
				if (this._cmdWrite != null)
				{
					this._cmdWrite.Click += value2;
				}
			}
		}

		internal virtual TextBox txtValue
		{
			[CompilerGenerated]
			get
			{
				return this._txtValue;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				this._txtValue = value;
			}
		}

		internal virtual Button cmdRefreshSensors
		{
			[CompilerGenerated]
			get
			{
				return this._cmdRefreshSensors;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			[CompilerGenerated]
			set
			{
				EventHandler value2 = new EventHandler(this.cmdRefreshSensors_Click);
				if (this._cmdRefreshSensors != null)
				{
					this._cmdRefreshSensors.Click -= value2;
				}
				this._cmdRefreshSensors = value;
				if (this._cmdRefreshSensors != null)
				{
					this._cmdRefreshSensors.Click += value2;
				}
			}
		}

		/// <summary>
		/// Windows Forms and the COM OPC objects are used from this single-threaded apartment
		/// thread; the message loop runs the form instance exposed by My.MyProject.Forms.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(OPCExample.My.MyProject.Forms.frmMain);
		}

		/// <summary>
		/// Handlers are hooked before InitializeComponent. frmMain_Resize reads only cmdWrite,
		/// lstTags and lstSensors, and the designer code creates all three before it sets any size.
		/// </summary>
		public frmMain()
		{
			base.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Resize += new EventHandler(this.frmMain_Resize);
			base.Load += new EventHandler(this.frmMain_Load);
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ConfiguredTags header text and width come from the application settings through
		/// AppSettingsReader, so both keys must be present for the form to build. lstSensors uses
		/// MultiSimple selection, so each click toggles one sensor and raises SelectedIndexChanged.
		/// cmdWrite and txtValue start disabled until RefreshTagList finds tags.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.Configuration.AppSettingsReader appSettingsReader = new System.Configuration.AppSettingsReader();
			this.MainMenu1 = new MainMenu();
			this.MenuItem1 = new MenuItem();
			this.MainMenu_Exit = new MenuItem();
			this.grpTags = new GroupBox();
			this.lstTags = new ListView();
			this.ConfiguredTags = new ColumnHeader();
			this.Access = new ColumnHeader();
			this.DataType = new ColumnHeader();
			this.Value = new ColumnHeader();
			this.Quality = new ColumnHeader();
			this.TimeStamp = new ColumnHeader();
			this.ContextMenuTags = new ContextMenu();
			this.TagMenu_Refresh = new MenuItem();
			this.TagMenu_EditValue = new MenuItem();
			this.cmdWrite = new Button();
			this.txtValue = new TextBox();
			this.cmdRefresh = new Button();
			this.grpSensors = new GroupBox();
			this.cmdRefreshSensors = new Button();
			this.lstSensors = new ListBox();
			this.ContextMenuSensors = new ContextMenu();
			this.SensorMenu_Refresh = new MenuItem();
			this.grpTags.SuspendLayout();
			this.grpSensors.SuspendLayout();
			this.SuspendLayout();
			this.MainMenu1.MenuItems.AddRange(new MenuItem[]
			{
				this.MenuItem1
			});
			this.MenuItem1.Index = 0;
			this.MenuItem1.MenuItems.AddRange(new MenuItem[]
			{
				this.MainMenu_Exit
			});
			this.MenuItem1.Text = "&File";
			this.MainMenu_Exit.Index = 0;
			this.MainMenu_Exit.Text = "E&xit";
			this.grpTags.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.grpTags.Controls.Add(this.lstTags);
			this.grpTags.Controls.Add(this.cmdWrite);
			this.grpTags.Controls.Add(this.txtValue);
			this.grpTags.Controls.Add(this.cmdRefresh);
			this.grpTags.ForeColor = SystemColors.ActiveCaption;
			this.grpTags.Location = new System.Drawing.Point(216, 8);
			this.grpTags.Name = "grpTags";
			this.grpTags.Size = new System.Drawing.Size(608, 496);
			this.grpTags.TabIndex = 1;
			this.grpTags.TabStop = false;
			this.grpTags.Text = "Tags";
			this.lstTags.Columns.AddRange(new ColumnHeader[]
			{
				this.ConfiguredTags,
				this.Access,
				this.DataType,
				this.Value,
				this.Quality,
				this.TimeStamp
			});
			this.lstTags.ContextMenu = this.ContextMenuTags;
			this.lstTags.Dock = DockStyle.Top;
			this.lstTags.FullRowSelect = true;
			this.lstTags.GridLines = true;
			this.lstTags.HideSelection = false;
			this.lstTags.Location = new System.Drawing.Point(3, 17);
			this.lstTags.Name = "lstTags";
			this.lstTags.Size = new System.Drawing.Size(602, 439);
			this.lstTags.TabIndex = 3;
			this.lstTags.View = View.Details;
			this.ConfiguredTags.Text = Conversions.ToString(appSettingsReader.GetValue("ConfiguredTags.Text", typeof(string)));
			this.ConfiguredTags.Width = Conversions.ToInteger(appSettingsReader.GetValue("ConfiguredTags.Width", typeof(int)));
			this.Access.Text = "Access";
			this.Access.Width = 100;
			this.DataType.Text = "Data Type";
			this.DataType.Width = 80;
			this.Value.Text = "Value";
			this.Quality.Text = "Quality";
			this.Quality.Width = 70;
			this.TimeStamp.Text = "TimeStamp";
			this.TimeStamp.Width = 72;
			this.ContextMenuTags.MenuItems.AddRange(new MenuItem[]
			{
				this.TagMenu_Refresh,
				this.TagMenu_EditValue
			});
			this.TagMenu_Refresh.Index = 0;
			this.TagMenu_Refresh.Text = "&Refresh";
			this.TagMenu_EditValue.Index = 1;
			this.TagMenu_EditValue.Text = "&Edit Value";
			this.cmdWrite.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cmdWrite.Enabled = false;
			this.cmdWrite.ForeColor = SystemColors.ControlText;
			this.cmdWrite.Location = new System.Drawing.Point(8, 464);
			this.cmdWrite.Name = "cmdWrite";
			this.cmdWrite.Size = new System.Drawing.Size(80, 24);
			this.cmdWrite.TabIndex = 7;
			this.cmdWrite.Text = "&Write Value:";
			this.txtValue.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.txtValue.Enabled = false;
			this.txtValue.Location = new System.Drawing.Point(96, 464);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(408, 21);
			this.txtValue.TabIndex = 8;
			this.txtValue.Text = "";
			this.cmdRefresh.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.cmdRefresh.ForeColor = SystemColors.ControlText;
			this.cmdRefresh.Location = new System.Drawing.Point(512, 464);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(88, 24);
			this.cmdRefresh.TabIndex = 6;
			this.cmdRefresh.Text = "&Refresh Tags";
			this.grpSensors.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.grpSensors.Controls.Add(this.cmdRefreshSensors);
			this.grpSensors.Controls.Add(this.lstSensors);
			this.grpSensors.ForeColor = SystemColors.ActiveCaption;
			this.grpSensors.Location = new System.Drawing.Point(8, 8);
			this.grpSensors.Name = "grpSensors";
			this.grpSensors.Size = new System.Drawing.Size(208, 496);
			this.grpSensors.TabIndex = 3;
			this.grpSensors.TabStop = false;
			this.grpSensors.Text = "In-Sight Sensors";
			this.cmdRefreshSensors.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cmdRefreshSensors.ForeColor = SystemColors.ControlText;
			this.cmdRefreshSensors.Location = new System.Drawing.Point(104, 464);
			this.cmdRefreshSensors.Name = "cmdRefreshSensors";
			this.cmdRefreshSensors.Size = new System.Drawing.Size(96, 24);
			this.cmdRefreshSensors.TabIndex = 8;
			this.cmdRefreshSensors.Text = "Refresh &Sensors";
			this.lstSensors.ContextMenu = this.ContextMenuSensors;
			this.lstSensors.Dock = DockStyle.Top;
			this.lstSensors.IntegralHeight = false;
			this.lstSensors.Location = new System.Drawing.Point(3, 17);
			this.lstSensors.Name = "lstSensors";
			this.lstSensors.SelectionMode = SelectionMode.MultiSimple;
			this.lstSensors.Size = new System.Drawing.Size(202, 439);
			this.lstSensors.TabIndex = 1;
			this.ContextMenuSensors.MenuItems.AddRange(new MenuItem[]
			{
				this.SensorMenu_Refresh
			});
			this.SensorMenu_Refresh.Index = 0;
			this.SensorMenu_Refresh.Text = "&Refresh";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(832, 513);
			this.Controls.Add(this.grpSensors);
			this.Controls.Add(this.grpTags);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Menu = this.MainMenu1;
			this.Name = "frmMain";
			this.Text = "OPC Main";
			this.grpTags.ResumeLayout(false);
			this.grpSensors.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Connecting at load fills both lists before the user can interact.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			this.ConnectToCognexOPCServer();
		}

		/// <summary>
		/// Connects to every registered server whose name contains PARTIAL_SERVER_NAME, then
		/// rebuilds both lists. If several servers match, each connect replaces the previous one,
		/// so the last match wins. If none match, nothing connects and both lists stay as they
		/// were. A connection still open is closed first, also when its server is gone.
		/// </summary>
		private void ConnectToCognexOPCServer()
		{
			if (this.m_bServerConnected)
			{
				this.m_bServerConnected = false;
				try
				{
					this.m_oServer.Disconnect();
				}
				catch (COMException)
				{
				}
			}
			this.m_oServer = new OPCServerClass();
			object servers = RuntimeHelpers.GetObjectValue(this.m_oServer.GetOPCServers(""));
			// Bounds are read from the late-bound array itself, so the loop works whatever its
			// base index is.
			int lowerBound = Information.LBound((Array)servers, 1);
			int upperBound = Information.UBound((Array)servers, 1);
			for (int i = lowerBound; i <= upperBound; i = checked(i + 1))
			{
				// InStr returns a 1-based position and 0 when absent, so any position above 0
				// means the name contains the phrase; CompareMethod.Text ignores case.
				if (Strings.InStr(Conversions.ToString(NewLateBinding.LateIndexGet(servers, new object[]
				{
					i
				}, null)), PARTIAL_SERVER_NAME, CompareMethod.Text) > 0)
				{
					this.ConnectToServer(Conversions.ToString(NewLateBinding.LateIndexGet(servers, new object[]
					{
						i
					}, null)), "");
					// The sensor list is rebuilt first and that clears its selection, so the
					// following RefreshTagList finds no selected sensors. It only recreates the
					// empty group and disables writing.
					this.RefreshSensorList();
					this.RefreshTagList();
				}
			}
		}

		private void RefreshSensorList()
		{
			// Clearing unconditionally leaves an empty sensor list when disconnected.
			this.lstSensors.Items.Clear();
			if (this.m_bServerConnected)
			{
				this.m_oBrowser = this.m_oServer.CreateBrowser();
				this.m_oBrowser.AccessRights = (int)OPCAccessRights.OPCReadable;
				this.m_oBrowser.DataType = 0;
				// Each branch name the browser reports becomes one sensor entry; RefreshTagList
				// later passes that same text to MoveDown.
				this.m_oBrowser.ShowBranches();
				IEnumerator enumerator = default(IEnumerator);
				try
				{
					enumerator = this.m_oBrowser.GetEnumerator();
					while (enumerator.MoveNext())
					{
						string text = Conversions.ToString(enumerator.Current);
						this.lstSensors.Items.Add(text);
					}
				}
				finally
				{
					// Disposing in finally releases the enumerator even if adding to the list
					// fails midway.
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
			}
		}

		private void RefreshTagList()
		{
			IEnumerator enumerator = default(IEnumerator);
			// Removing every group drops all items from the last refresh, so their server handles
			// stop being valid before the new group is built.
			if (this.m_oGroups != null)
			{
				this.m_oGroups.RemoveAll();
			}
			this.lstTags.Items.Clear();
			this.m_oGroups.DefaultGroupUpdateRate = 100;
			this.m_oGroups.DefaultGroupDeadband = 0f;
			this.m_oGroups.DefaultGroupIsActive = true;
			this.m_oGroup = this.m_oGroups.Add("default");
			if (this.m_bServerConnected)
			{
				// Client handles count 0, 1, 2 across all selected sensors and restart at 0 on
				// every refresh.
				long clientHandle = 0L;
				try
				{
					enumerator = this.lstSensors.SelectedItems.GetEnumerator();
					while (enumerator.MoveNext())
					{
						string sensorName = Conversions.ToString(enumerator.Current);
						// Returning to the root first makes MoveDown independent of where the
						// previous sensor left the browser.
						this.m_oBrowser.MoveToRoot();
						this.m_oBrowser.MoveDown(sensorName);
						this.m_oBrowser.ShowLeafs(true);
						int count = this.m_oBrowser.Count;
						// Browser items are indexed from 1 to Count inclusive.
						for (int index = 1; index <= count; index = checked(index + 1))
						{
							object value = null;
							object quality = null;
							object timeStamp = null;
							object browserItem = this.m_oBrowser.Item(index);
							string tagName = browserItem.ToString();
							ListViewItem listViewItem = this.lstTags.Items.Add(tagName);
							this.m_oGroup.OPCItems.AddItem(tagName, checked((int)clientHandle));
							// OPCItems is 1-based and AddItem appends, so the item at index Count
							// is the one just added. For example, the third tag added gives Count
							// 3 and Item(3).
							OPCItem item = this.m_oGroup.OPCItems.Item(this.m_oGroup.OPCItems.Count);
							// The server handle stored in Tag is what cmdWrite_Click later uses to
							// find this tag in m_oGroup.
							listViewItem.Tag = RuntimeHelpers.GetObjectValue(item.ServerHandle);
							clientHandle = checked(clientHandle + 1L);
							item.Read(Convert.ToInt16(1), out value, out quality, out timeStamp);
							listViewItem.SubItems.Add(this.ConvertAccessRightsToString(item.AccessRights));
							listViewItem.SubItems.Add(this.ConvertDataTypeToString(item.CanonicalDataType));
							listViewItem.SubItems.Add(Convert.ToString(value));
							// Quality is narrowed to short and widened back to int for the lookup;
							// a value outside short range would throw and end in the catch below.
							listViewItem.SubItems.Add(this.ConvertQualityToString(Conversions.ToShort(quality)));
							listViewItem.SubItems.Add(Conversions.ToString(Conversions.ToDate(timeStamp)));
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure while building empties the tag list and rebuilds the sensor
					// list, which also clears the selection, so no partial tag list stays on
					// screen.
					ProjectData.SetProjectError(ex);
					this.lstTags.Items.Clear();
					this.RefreshSensorList();
					ProjectData.ClearProjectError();
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
			}
			// Writing is allowed only while at least one tag is listed, whether or not a server is
			// connected.
			this.txtValue.Enabled = (this.lstTags.Items.Count > 0);
			this.cmdWrite.Enabled = (this.lstTags.Items.Count > 0);
		}

		/// <summary>
		/// Maps only the exact values 1 and 3; any other value, for example 2, gives an empty
		/// string.
		/// </summary>
		private string ConvertAccessRightsToString(int nRights)
		{
			string result;
			switch (nRights)
			{
			case 1:
				result = "Read Only";
				break;
			case 3:
				result = "Read/Write";
				break;
			default:
				result = "";
				break;
			}
			return result;
		}

		/// <summary>
		/// Canonical type codes 3, 4, 8 and 11 get labels; every other code shows an empty Data
		/// Type cell.
		/// </summary>
		private string ConvertDataTypeToString(short nType)
		{
			string result;
			switch (nType)
			{
			case 3:
				result = "Integer";
				break;
			case 4:
				result = "Float";
				break;
			case 8:
				result = "String";
				break;
			case 11:
				result = "Boolean";
				break;
			default:
				result = "";
				break;
			}
			return result;
		}

		/// <summary>
		/// Matches whole quality values without masking, so 192 gives Good but 193 gives an empty
		/// string. Both 12 and 16 give the same label.
		/// </summary>
		private string ConvertQualityToString(int nQuality)
		{
			string result;
			switch (nQuality)
			{
			case 0:
				result = "Bad";
				break;
			case 8:
				result = "Bad - Lost Connection";
				break;
			case 4:
				result = "Bad - Config Error";
				break;
			case 12:
				result = "Bad - Sensor Failure";
				break;
			case 16:
				result = "Bad - Sensor Failure";
				break;
			case 20:
				result = "Bad - Last known";
				break;
			case 24:
				result = "Bad - Comm Failure";
				break;
			case 28:
				result = "Out of service";
				break;
			case 64:
				result = "Uncertain";
				break;
			case 192:
				result = "Good";
				break;
			default:
				result = "";
				break;
			}
			return result;
		}

		/// <summary>
		/// Clearing m_oServer through its property also unhooks the shutdown handler before EndApp
		/// ends the application.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private void MainMenu_Exit_Click(object sender, EventArgs e)
		{
			if (this.m_bServerConnected)
			{
				this.m_oServer.Disconnect();
			}
			this.m_oServer = null;
			ProjectData.EndApp();
		}

		/// <summary>
		/// Every toggle rebuilds the whole tag list from all currently selected sensors, not just
		/// the one clicked.
		/// </summary>
		private void lstSensors_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.RefreshTagList();
			}
			catch (COMException ex)
			{
				ProjectData.SetProjectError(ex);
				// This closes the connection still open and connects again.
				this.ConnectToCognexOPCServer();
				ProjectData.ClearProjectError();
			}
		}

		private void ConnectToServer(string sServerName, string sNodeName = "")
		{
			// An empty server name makes this do nothing, leaving m_bServerConnected unchanged.
			if (Operators.CompareString(sServerName, "", false) != 0)
			{
				if (!this.m_bServerConnected)
				{
					// A fresh server object is created only when disconnected; the else branch
					// disconnects and reconnects the existing object instead.
					this.m_oServer = new OPCServerClass();
					this.m_oServer.Connect(sServerName, sNodeName);
					this.m_bServerConnected = true;
					// The group collection is taken only after Connect succeeds, so a failed
					// Connect leaves m_oGroups and m_bServerConnected as they were.
					this.m_oGroups = this.m_oServer.OPCGroups;
				}
				else
				{
					this.m_oServer.Disconnect();
					this.m_oServer.Connect(sServerName, sNodeName);
					this.m_bServerConnected = true;
					this.m_oGroups = this.m_oServer.OPCGroups;
				}
				this.m_oServer.ClientName = "VBSampleOPC_ClientApp";
			}
		}

		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// DoEvents lets the wait cursor paint before the blocking COM calls.
				Application.DoEvents();
				// The non-short-circuit | reads ServerState twice. Only states 1 and 4 rebuild the
				// tags, and any other state just empties the list.
				if (this.m_oServer.ServerState == 1 | this.m_oServer.ServerState == 4)
				{
					this.RefreshTagList();
				}
				else
				{
					this.lstTags.Items.Clear();
				}
			}
			catch (COMException ex)
			{
				ProjectData.SetProjectError(ex);
				// A COM failure from the state read or the refresh triggers a full reconnect.
				this.ConnectToCognexOPCServer();
				ProjectData.ClearProjectError();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Mirrors MainMenu_Exit_Click: disconnects only when a connection is flagged, then drops
		/// the server object so its shutdown handler is unhooked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.m_bServerConnected)
			{
				this.m_oServer.Disconnect();
			}
			this.m_oServer = null;
			ProjectData.EndApp();
		}

		private void cmdWrite_Click(object sender, EventArgs e)
		{
			if (this.lstTags.SelectedItems.Count > 0)
			{
				int lastIndex = checked(this.lstTags.SelectedItems.Count - 1);
				for (int i = 0; i <= lastIndex; i = checked(i + 1))
				{
					// Tag holds the boxed server handle; it goes through string to long and then,
					// checked, to int for GetOPCItem.
					long serverHandle = Conversions.ToLong(Conversions.ToString(this.lstTags.SelectedItems[i].Tag));
					OPCItem oPCItem = this.m_oGroup.OPCItems.GetOPCItem(checked((int)serverHandle));
					// Bit 2 is set in the value 3 that ConvertAccessRightsToString shows as
					// Read/Write and clear in 1, so read-only tags are skipped silently.
					if ((oPCItem.AccessRights & 2) != 0)
					{
						try
						{
							oPCItem.Write(this.txtValue.Text);
						}
						catch (COMException ex)
						{
							ProjectData.SetProjectError(ex);
							// A failed write shows one message per tag and the loop goes on with
							// the remaining selected tags.
							Interaction.MsgBox("Error writing tag: " + ex.Message, MsgBoxStyle.OkOnly, null);
							ProjectData.ClearProjectError();
						}
					}
				}
				// The refresh rereads values after the writes. It also rebuilds the group with new
				// handles and clears the tag selection.
				this.RefreshTagList();
			}
			else
			{
				Interaction.MsgBox("Please select a tag...", MsgBoxStyle.OkOnly, null);
				this.lstTags.Focus();
			}
		}

		/// <summary>
		/// Both lists end 25 pixels above the anchored write button. With the designer's button top
		/// of 464 that gives 439, the lists' initial height, and the lists follow the button as the
		/// form resizes.
		/// </summary>
		private void frmMain_Resize(object sender, EventArgs e)
		{
			this.lstTags.Height = checked(this.cmdWrite.Top - 25);
			this.lstSensors.Height = checked(this.cmdWrite.Top - 25);
		}

		/// <summary>
		/// Refreshing sensors runs a full reconnect, which also empties the tag list through the
		/// selection it clears.
		/// </summary>
		private void cmdRefreshSensors_Click(object sender, EventArgs e)
		{
			this.ConnectToCognexOPCServer();
		}

		/// <summary>
		/// Same full reconnect as the Refresh Sensors button.
		/// </summary>
		private void SensorMenu_Refresh_Click(object sender, EventArgs e)
		{
			this.ConnectToCognexOPCServer();
		}

		/// <summary>
		/// The Reason text is not shown. Groups are removed and the flag is cleared, so the next
		/// ConnectToCognexOPCServer skips Disconnect; the sensor list is left as it is.
		/// </summary>
		private void opcServer_ServerShutDown(string Reason)
		{
			this.Cursor = Cursors.WaitCursor;
			Application.DoEvents();
			if (this.m_oGroups != null)
			{
				this.m_oGroups.RemoveAll();
			}
			this.m_bServerConnected = false;
			this.lstTags.Items.Clear();
			this.Cursor = Cursors.Default;
		}
	}
}
