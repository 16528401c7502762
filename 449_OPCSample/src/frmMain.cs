/*
 * Connects to OPC servers whose registered names contain the In-Sight text, then shows sensors and
 * tags in two lists. On load, and on either sensor refresh command, a new automation server object
 * is asked for its server list, and each match is connected and browsed. RefreshSensorList creates
 * the shared browser and lists its branches as sensors. RefreshTagList then reuses that browser to
 * walk the leaves of each selected sensor into one shared "default" group and the tag grid. Each
 * grid row keeps its item's server handle, which the write button uses to find the item again.
 * Error paths in the refresh handlers drop the connection and reconnect from scratch.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OPCAutomation;

namespace OPCSample
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
		// Constants
		private const int DEFAULT_GROUP_UPDATE_RATE = 100;
		/// <summary>
		/// Applied through the Groups default properties just before the "default" group is added
		/// in RefreshTagList.
		/// </summary>
		private const int DEFAULT_GROUP_DEAD_BAND = 0;
		private const bool DEFAULT_GROUP_IS_ACTIVE = true;
		/// <summary>
		/// Matched with a case-sensitive substring test, so every registered server name containing
		/// this text is used.
		/// </summary>
		private const string PARTIAL_SERVER_NAME = "Cognex In-Sight OPC Server";
		
        private OPCAutomation.OPCServer m_oServer;      // OPCServer object
        private OPCAutomation.OPCGroups m_oGroups;      // OPCGroups object
        private OPCAutomation.OPCGroup m_oGroup;        // OPCGroup object
        private OPCAutomation.OPCBrowser m_oBrowser;    // OPCBrowser object

        /// <summary>
        /// While false, both refresh methods skip browsing and OnClosed skips Disconnect; cleared
        /// on reconnect, on error and on shutdown.
        /// </summary>
        private bool m_bServerConnected;                // Indicates if the OPC Server is connected
        internal System.Windows.Forms.MainMenu MainMenu1;
        internal System.Windows.Forms.MenuItem MenuItem1;
        internal System.Windows.Forms.ListView lstTags;
        internal System.Windows.Forms.ColumnHeader ConfiguredTags;
        internal System.Windows.Forms.ColumnHeader Access;
        internal System.Windows.Forms.ColumnHeader DataType;
        internal System.Windows.Forms.ColumnHeader Value;
        internal System.Windows.Forms.ColumnHeader Quality;
        internal System.Windows.Forms.ListBox lstSensors;
        internal System.Windows.Forms.MenuItem MainMenu_Exit;
        internal System.Windows.Forms.GroupBox grpTags;
        internal System.Windows.Forms.GroupBox grpSensors;
        internal System.Windows.Forms.ContextMenu ContextMenuSensors;
        internal System.Windows.Forms.ContextMenu ContextMenuTags;
        internal System.Windows.Forms.MenuItem TagMenu_Refresh;
        internal System.Windows.Forms.MenuItem TagMenu_EditValue;
        internal System.Windows.Forms.MenuItem SensorMenu_Refresh;
        internal System.Windows.Forms.Button cmdRefresh;
        internal System.Windows.Forms.ColumnHeader TimeStamp;
        internal System.Windows.Forms.Button cmdWrite;
        internal System.Windows.Forms.TextBox txtValue;
        internal System.Windows.Forms.Button cmdRefreshSensors;
        private System.ComponentModel.IContainer components;

        public frmMain()
		{
			InitializeComponent();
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

        /// <summary>
        /// WinForms and the COM automation objects run on this single-threaded apartment thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new frmMain());
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            this.MainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.MenuItem1 = new System.Windows.Forms.MenuItem();
            this.MainMenu_Exit = new System.Windows.Forms.MenuItem();
            this.grpTags = new System.Windows.Forms.GroupBox();
            this.lstTags = new System.Windows.Forms.ListView();
            this.ConfiguredTags = new System.Windows.Forms.ColumnHeader();
            this.Access = new System.Windows.Forms.ColumnHeader();
            this.DataType = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.Quality = new System.Windows.Forms.ColumnHeader();
            this.TimeStamp = new System.Windows.Forms.ColumnHeader();
            this.ContextMenuTags = new System.Windows.Forms.ContextMenu();
            this.TagMenu_Refresh = new System.Windows.Forms.MenuItem();
            this.TagMenu_EditValue = new System.Windows.Forms.MenuItem();
            this.cmdWrite = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.grpSensors = new System.Windows.Forms.GroupBox();
            this.cmdRefreshSensors = new System.Windows.Forms.Button();
            this.lstSensors = new System.Windows.Forms.ListBox();
            this.ContextMenuSensors = new System.Windows.Forms.ContextMenu();
            this.SensorMenu_Refresh = new System.Windows.Forms.MenuItem();
            this.grpTags.SuspendLayout();
            this.grpSensors.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu1
            // 
            this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuItem1});
            // 
            // MenuItem1
            // 
            this.MenuItem1.Index = 0;
            this.MenuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainMenu_Exit});
            this.MenuItem1.Text = "&File";
            // 
            // MainMenu_Exit
            // 
            this.MainMenu_Exit.Index = 0;
            this.MainMenu_Exit.Text = "E&xit";
            this.MainMenu_Exit.Click += new System.EventHandler(this.MainMenu_Exit_Click);
            // 
            // grpTags
            // 
            this.grpTags.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTags.Controls.Add(this.lstTags);
            this.grpTags.Controls.Add(this.cmdWrite);
            this.grpTags.Controls.Add(this.txtValue);
            this.grpTags.Controls.Add(this.cmdRefresh);
            this.grpTags.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.grpTags.Location = new System.Drawing.Point(216, 8);
            this.grpTags.Name = "grpTags";
            this.grpTags.Size = new System.Drawing.Size(599, 473);
            this.grpTags.TabIndex = 1;
            this.grpTags.TabStop = false;
            this.grpTags.Text = "Tags";
            // 
            // lstTags
            // 
            this.lstTags.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ConfiguredTags,
            this.Access,
            this.DataType,
            this.Value,
            this.Quality,
            this.TimeStamp});
            this.lstTags.ContextMenu = this.ContextMenuTags;
            this.lstTags.FullRowSelect = true;
            this.lstTags.GridLines = true;
            this.lstTags.HideSelection = false;
            this.lstTags.Location = new System.Drawing.Point(3, 17);
            this.lstTags.Name = "lstTags";
            this.lstTags.Size = new System.Drawing.Size(593, 416);
            this.lstTags.TabIndex = 3;
            this.lstTags.UseCompatibleStateImageBehavior = false;
            this.lstTags.View = System.Windows.Forms.View.Details;
            // 
            // ConfiguredTags
            // 
            this.ConfiguredTags.Text = ((string)(configurationAppSettings.GetValue("ConfiguredTags.Text", typeof(string))));
            this.ConfiguredTags.Width = ((int)(configurationAppSettings.GetValue("ConfiguredTags.Width", typeof(int))));
            // 
            // Access
            // 
            this.Access.Text = "Access";
            this.Access.Width = 100;
            // 
            // DataType
            // 
            this.DataType.Text = "Data Type";
            this.DataType.Width = 80;
            // 
            // Value
            // 
            this.Value.Text = "Value";
            // 
            // Quality
            // 
            this.Quality.Text = "Quality";
            this.Quality.Width = 70;
            // 
            // TimeStamp
            // 
            this.TimeStamp.Text = "TimeStamp";
            this.TimeStamp.Width = 72;
            // 
            // ContextMenuTags
            // 
            this.ContextMenuTags.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.TagMenu_Refresh,
            this.TagMenu_EditValue});
            // 
            // TagMenu_Refresh
            // 
            this.TagMenu_Refresh.Index = 0;
            this.TagMenu_Refresh.Text = "&Refresh";
            // 
            // TagMenu_EditValue
            // 
            this.TagMenu_EditValue.Index = 1;
            this.TagMenu_EditValue.Text = "&Edit Value";
            // 
            // cmdWrite
            // 
            this.cmdWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdWrite.Enabled = false;
            this.cmdWrite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdWrite.Location = new System.Drawing.Point(8, 441);
            this.cmdWrite.Name = "cmdWrite";
            this.cmdWrite.Size = new System.Drawing.Size(80, 24);
            this.cmdWrite.TabIndex = 7;
            this.cmdWrite.Text = "&Write Value:";
            this.cmdWrite.Click += new System.EventHandler(this.cmdWrite_Click);
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Enabled = false;
            this.txtValue.Location = new System.Drawing.Point(96, 441);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(399, 21);
            this.txtValue.TabIndex = 8;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRefresh.Location = new System.Drawing.Point(503, 441);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(88, 24);
            this.cmdRefresh.TabIndex = 6;
            this.cmdRefresh.Text = "&Refresh Tags";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // grpSensors
            // 
            this.grpSensors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpSensors.Controls.Add(this.cmdRefreshSensors);
            this.grpSensors.Controls.Add(this.lstSensors);
            this.grpSensors.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.grpSensors.Location = new System.Drawing.Point(8, 8);
            this.grpSensors.Name = "grpSensors";
            this.grpSensors.Size = new System.Drawing.Size(208, 473);
            this.grpSensors.TabIndex = 3;
            this.grpSensors.TabStop = false;
            this.grpSensors.Text = "In-Sight Sensors";
            // 
            // cmdRefreshSensors
            // 
            this.cmdRefreshSensors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRefreshSensors.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRefreshSensors.Location = new System.Drawing.Point(104, 441);
            this.cmdRefreshSensors.Name = "cmdRefreshSensors";
            this.cmdRefreshSensors.Size = new System.Drawing.Size(96, 24);
            this.cmdRefreshSensors.TabIndex = 8;
            this.cmdRefreshSensors.Text = "Refresh &Sensors";
            this.cmdRefreshSensors.Click += new System.EventHandler(this.cmdRefreshSensors_Click);
            // 
            // lstSensors
            // 
            this.lstSensors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstSensors.ContextMenu = this.ContextMenuSensors;
            this.lstSensors.IntegralHeight = false;
            this.lstSensors.Location = new System.Drawing.Point(3, 17);
            this.lstSensors.Name = "lstSensors";
            this.lstSensors.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSensors.Size = new System.Drawing.Size(202, 416);
            this.lstSensors.TabIndex = 1;
            this.lstSensors.SelectedIndexChanged += new System.EventHandler(this.lstSensors_SelectedIndexChanged);
            // 
            // ContextMenuSensors
            // 
            this.ContextMenuSensors.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.SensorMenu_Refresh});
            // 
            // SensorMenu_Refresh
            // 
            this.SensorMenu_Refresh.Index = 0;
            this.SensorMenu_Refresh.Text = "&Refresh";
            this.SensorMenu_Refresh.Click += new System.EventHandler(this.SensorMenu_Refresh_Click);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(823, 490);
            this.Controls.Add(this.grpSensors);
            this.Controls.Add(this.grpTags);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Menu = this.MainMenu1;
            this.Name = "frmMain";
            this.Text = "OPC Main - C#";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.grpTags.ResumeLayout(false);
            this.grpTags.PerformLayout();
            this.grpSensors.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Connecting in Load means the lists exist before they are filled.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            ConnectToCognexOPCServer();
            return;
        }

        private void ConnectToCognexOPCServer()
        {
			object strObj = new object();

			try
			{
				// Best-effort disconnect; any exception is swallowed so a dead server cannot block
				// the reconnect.
				try { if ( m_bServerConnected && m_oServer != null ) m_oServer.Disconnect(); } catch (Exception) { }
				// The flag is cleared before the new server is created so that a failed or missing connection
				// makes later refreshes skip browsing.
				m_bServerConnected = false;
                // A fresh server object is created on every call, so state tied to the old one is
                // abandoned.
                m_oServer = new OPCAutomation.OPCServerClass();
                
                // Retrieve list of active servers
				strObj = m_oServer.GetOPCServers(string.Empty);
				// The list arrives as an object; if it is not an array, nothing is connected and
				// the lists keep their old contents.
				if ( strObj is System.Array  )
				{
					System.Array serverArray = ((System.Array)strObj);
					// Bounds are read from the array because COM arrays may start at 1, e.g.
					// bounds 1..2 visit two names.
					for ( int serverArrayIndex = serverArray.GetLowerBound(0); serverArrayIndex <= serverArray.GetUpperBound(0); serverArrayIndex ++ )
					{
						string activeServer = serverArray.GetValue(serverArrayIndex).ToString();

						if ( activeServer.Contains (PARTIAL_SERVER_NAME) )
						{
							// Every matching server connects and refreshes in turn, so with two
							// matches the second one's lists replace the first's.
							ConnectToServer( activeServer, string.Empty);
							RefreshSensorList();
							// -1 asks for no row to be reselected.
							RefreshTagList( -1 );
						}
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Exception in Connect" + Environment.NewLine + exc.ToString());
			}
        }

        private void RefreshSensorList()
        {
			// Cleared first so a disconnected server leaves an empty sensor list.
			lstSensors.Items.Clear();
			if ( m_bServerConnected )
			{	
				// Stored in a field because RefreshTagList moves this same browser between
				// sensors.
				m_oBrowser = m_oServer.CreateBrowser();
				m_oBrowser.AccessRights = Convert.ToInt32(OPCAccessRights.OPCReadable);
				// Zero (VT_EMPTY) places no data-type filter on the browse.
				m_oBrowser.DataType = 0;
				// Each branch at the root is treated as one sensor name.
				m_oBrowser.ShowBranches();
		
				IEnumerator leafEnumerator = m_oBrowser.GetEnumerator();
				while ( leafEnumerator.MoveNext() )
				{
					string strSensor = (string)leafEnumerator.Current;

					lstSensors.Items.Add(strSensor);
				}
			}
			return;
        }


		// Generate a list of all tags connected to selected sensors
		private void RefreshTagList( int index )
        {
			// Removing all groups invalidates the server handles held by existing rows, which is
			// why the grid is cleared with it.
			if ( m_oGroups != null )m_oGroups.RemoveAll();
	        lstTags.Items.Clear();

			// Need to make sure the "default" group exists.  In the following call, we are setting poroperties for that
			// group, and it doesn't already exist, bad things happen.
			m_oGroups.DefaultGroupUpdateRate = DEFAULT_GROUP_UPDATE_RATE;
			m_oGroups.DefaultGroupDeadband = DEFAULT_GROUP_DEAD_BAND;
			m_oGroups.DefaultGroupIsActive = DEFAULT_GROUP_IS_ACTIVE;
			// Adding after setting the defaults gives the new group a 100 update rate, zero
			// deadband and active state.
			m_oGroup = m_oGroups.Add("default");
			
			if ( m_bServerConnected )
			{	
				// Client handles run across all selected sensors, e.g. with three tags on one
				// sensor and two on the next, the last tag gets 4.
				long lTagCounter = 0;
				
				// Once connected, determine how many tags have been configured on each selected sensor.
				// If sensor not running, none exist, so just keep going.
				try // If any exceptions are thrown, the function has failed, so clear the tags and get out.
				{
					// MultiSimple selection allows several sensors; their tags are appended into
					// the one group.
					foreach (string sensorName in lstSensors.SelectedItems)
					{
						string sensorPath = sensorName;
						// Returning to the root first is needed because the browse position
						// carries over from the previous sensor.
						m_oBrowser.MoveToRoot();
						m_oBrowser.MoveDown( sensorPath );	
						m_oBrowser.ShowLeafs( true );

						// Load the tag list
						for ( int tagCounter = 1; tagCounter <= m_oBrowser.Count; tagCounter ++ )																				
						{
							string strPath = string.Empty;
							// Browser items are indexed from 1 up to Count.
							object varTag = m_oBrowser.Item(tagCounter).ToString();
							string strTag = varTag.ToString();

							ListViewItem lvItem = lstTags.Items.Add(strTag);
							m_oGroup.OPCItems.AddItem(strTag, (int)lTagCounter);
							// The item just added is taken as the last one, fetched by Count since
							// the collection is 1-based.
							OPCItem oItem = m_oGroup.OPCItems.Item(m_oGroup.OPCItems.Count);
							
							// The server handle is what cmdWrite_Click passes to GetOPCItem.
							lvItem.Tag = oItem.ServerHandle;
							lTagCounter ++;

							// Reference the tag here.
							object value = strPath;
							object quality = null;
							object TStamp = null;
							// Reads from the cache, not the device, so the value is whatever the
							// group last received.
							oItem.Read(Convert.ToInt16(OPCDataSource.OPCCache), out value, out quality, out TStamp );

							// Gather Real Time Data
							lvItem.SubItems.Add( ConvertAccessRightsToString(oItem.AccessRights));
							lvItem.SubItems.Add( ConvertDataTypeToString(oItem.CanonicalDataType));
							lvItem.SubItems.Add( Convert.ToString(value) );
							lvItem.SubItems.Add( ConvertQualityToString(Convert.ToInt16(quality)));
							// The timestamp is converted through its string form to a DateTime,
							// then shown in local time.
							lvItem.SubItems.Add( (Convert.ToDateTime(TStamp.ToString())).ToLocalTime().ToString() );
						}
					}
				}
				catch (Exception exc)
				{
					// Any failure empties the grid and rebuilds the sensor list, which also drops
					// the sensor selection.
					lstTags.Items.Clear();
					RefreshSensorList();
					MessageBox.Show("Exception in Refresh" + Environment.NewLine + exc.ToString());
				}
			}

			// Write controls are usable only when at least one tag row exists.
			txtValue.Enabled = lstTags.Items.Count > 0;
			cmdWrite.Enabled = lstTags.Items.Count > 0;		
 
			// Restores the row selected before a write; an out-of-range index selects nothing.
			if (index >= 0 && index < lstTags.Items.Count) lstTags.Items[index].Selected = true;
        }        

        /// <summary>
        /// 1 is the readable bit alone and 3 is readable plus writable; any other value gives an
        /// empty string.
        /// </summary>
        private string ConvertAccessRightsToString(int nRights)
        {
            string strConvert = string.Empty;
            switch ( nRights)
            {
                case 1: strConvert = "Read Only"; 
                    break;
                case 3: strConvert = "Read/Write"; 
                    break;
                default: 
                    break;
            }
            return strConvert;
        }

        /// <summary>
        /// Maps VARIANT type codes; types other than these four show as an empty cell.
        /// </summary>
        private string ConvertDataTypeToString(short nType)
        {
            string strConvert = string.Empty;
            switch (nType)
            {
                case (short)(VarEnum.VT_I4): strConvert = "Integer"; 
                    break;
                case (short)(VarEnum.VT_R4): strConvert = "Float"; 
                    break;
                case (short)(VarEnum.VT_BSTR): strConvert = "String"; 
                    break;
                case (short)(VarEnum.VT_BOOL): strConvert = "Boolean"; 
                    break;
                default: 
                    break;
            }
            return strConvert;
        }

        /// <summary>
        /// The whole quality value must equal one constant; a value matching none returns an empty
        /// string.
        /// </summary>
        private string ConvertQualityToString(int nQuality)
        {
            string strConvert = string.Empty;
            switch ( nQuality )
            {
                case (int)OPCQuality.OPCQualityBad: 
                    strConvert = "Bad"; 
                    break;
                case (int)OPCQualityStatus.OPCStatusNotConnected: 
                    strConvert = "Bad - Lost Connection"; 
                    break;
				case (int)OPCQualityStatus.OPCStatusConfigError: 
                    strConvert = "Bad - Config Error"; 
                    break;
				case (int)OPCQualityStatus.OPCStatusDeviceFailure: 
                    strConvert = "Bad - Sensor Failure"; 
                    break;
				case (int)OPCQualityStatus.OPCStatusSensorFailure: 
                    strConvert = "Bad - Sensor Failure"; 
                    break;
				case (int)OPCQualityStatus.OPCStatusLastKnown: 
                    strConvert = "Bad - Last known"; 
                    break;
				case (int)OPCQualityStatus.OPCStatusCommFailure: 
                    strConvert = "Bad - Comm Failure"; 
                    break;
				case (int)OPCQualityStatus.OPCStatusOutOfService: 
                    strConvert = "Out of service"; 
                    break;
				case (int)OPCQuality.OPCQualityUncertain: 
                    strConvert = "Uncertain"; 
                    break;
				case (int)OPCQuality.OPCQualityGood: 
					strConvert = "Good"; 
                    break;
				default:
                    break;
			}
            return strConvert;
        }
		
        private void MainMenu_Exit_Click(object sender, System.EventArgs e)
        {
            Close();
            return;
        }

        /// <summary>
        /// Every selection change rebuilds the whole group and grid.
        /// </summary>
        private void lstSensors_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			try
			{
				RefreshTagList( -1 );	// Refresh the list of tags connected to the selected sensors.
			}
			catch (Exception )
			{
				// On an exception the recorded connection is closed before the server is released.
				try { if ( m_bServerConnected && m_oServer != null ) m_oServer.Disconnect(); } catch (Exception) { }
				// The reset order lets ConnectToCognexOPCServer start from no server and no
				// connected flag.
				m_bServerConnected = false;
				m_oServer = null;
				ConnectToCognexOPCServer();
			}
        }

        private void cmdRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
				this.Cursor = Cursors.WaitCursor;
				// Lets the wait cursor appear before the refresh blocks the UI thread.
				Application.DoEvents();

				// Only running or suspended servers are browsed; any other state just empties the
				// grid.
				if (  m_oServer.ServerState == Convert.ToInt16(OPCServerState.OPCRunning) ||
					  m_oServer.ServerState == Convert.ToInt16(OPCServerState.OPCSuspended)  )
					 
				{
					RefreshTagList( -1 );
				}
				else
				{
					lstTags.Items.Clear();
				}
			}
			catch (Exception exc)
			{
				try { if ( m_bServerConnected && m_oServer != null ) m_oServer.Disconnect(); } catch (Exception) { }
				m_bServerConnected = false;
				m_oServer = null;
				ConnectToCognexOPCServer();
				// The message is shown after the reconnect has already run.
				MessageBox.Show("Exception in refresh" + Environment.NewLine + exc.ToString());
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
        }

        private void cmdWrite_Click(object sender, System.EventArgs e)
        {
            if ( lstTags.SelectedItems.Count > 0 )
            {
				// The same text-box value is written to every selected writable tag.
				for ( int nIndex = 0; nIndex <= lstTags.SelectedItems.Count - 1; nIndex ++ )
				{
					// The item's server handle is kept in the Tag of the list entry
					string strTag = lstTags.SelectedItems[nIndex].Tag.ToString();
	
					// Get the item out of the group to write the new value
					OPCItem oItem = m_oGroup.OPCItems.GetOPCItem( Convert.ToInt32(strTag) );
	
					// Only writeable tags enabled for write requests
					if ((oItem.AccessRights & Convert.ToInt32(OPCAccessRights.OPCWritable)) != 0)
					{
						// Only COM errors are reported per tag here; other exceptions leave the
						// loop.
						try
						{
							// Perform the write.
							oItem.Write(txtValue.Text);
						}
						catch (System.Runtime.InteropServices.COMException ex)
						{
							MessageBox.Show( "Error writing tag: " + ex.Message);
						}
					}
				}
				// The first selected row's index is read before RefreshTagList clears the grid, so
				// that row is reselected afterwards.
				RefreshTagList( lstTags.SelectedItems[0].Index );
				return;
			}                      
			else
			{
				// No write is tried without a selection; focus returns to the grid.
				MessageBox.Show("Please select a tag...");
				lstTags.Focus();
			}
		}
 
		/// <summary>
		/// A full reconnect, not just a re-browse, rebuilds both lists.
		/// </summary>
		private void cmdRefreshSensors_Click(object sender, System.EventArgs e)
        {
			ConnectToCognexOPCServer();
			return;
		}
		private void SensorMenu_Refresh_Click(object sender, System.EventArgs e)
        {
			ConnectToCognexOPCServer();
			return;
		}
		/// <summary>
		/// Empties the grid; the groups are removed and the flag cleared only when a groups object
		/// exists.
		/// </summary>
		private void m_oServer_ServerShutDown(string Reason)
        {
			this.Cursor = Cursors.WaitCursor;
			Application.DoEvents();
			
			if ( m_oGroups != null ) 
			{
				m_oGroups.RemoveAll();
				m_bServerConnected = false;
			}
			lstTags.Items.Clear();

			this.Cursor = Cursors.Default;
			return;
		}

		private void OnClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Disconnect is called only when the flag is set, and the server reference is then
			// dropped.
			if ( m_bServerConnected )m_oServer.Disconnect();
			m_oServer = null;
			return;
		}
	}

}
