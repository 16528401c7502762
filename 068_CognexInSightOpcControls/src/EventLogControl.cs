using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight.Opc.Controls.Internal;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Summary description for EventLogControl.
	/// </summary>
	public class EventLogControl : ListViewEx, IEventLogControl
	{
		#region Private Fields
		private static readonly TraceSwitch _EventLog = new TraceSwitch(_TraceCategory, "Trace Level");
		private int _CurrentItem;

		private OpcEventLog _Subject;
		#endregion
		#region Public Constants
		public const int MinimumLength = 10;

		private const string _TraceCategory = "EventLog";
		#endregion

		private System.ComponentModel.Container components;
		private ColumnHeader colSource;
		private ColumnHeader colTime;
		private ColumnHeader colDate;
		private ColumnHeader colDescription;
		private readonly Font _PrintLogFont;
		private readonly EventLogController _Controller;
		private SaveFileDialog saveFileDialog1;
		private PrintDialog printDialog1;
		private PrintDocument printDocument1;

		#region Public Methods
		/// <summary>
		/// Constructor for an EventLogControl.  The columns are initialized, all the columns are
		///	added to the list of columns for this ListView and the controller is constructed.
		///	</summary>
		public EventLogControl()
		{
			InitializeComponent();

			InitializeColumns();

			// This fixes the column order that AddItem, Save and printing rely on: Source, Time,
			// Date, Description.
			this.Columns.AddRange(new ColumnHeader[] { colSource, colTime, colDate, colDescription });

			printDocument1.DocumentName = OpcControls.EventLogName;

			_Controller = new EventLogController();
			_PrintLogFont = new Font("Courier New", 10);
			DoubleBuffered = true;
		}//end constructor

		/// <summary>
		/// Keep this object from being closed from the client side.
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			ILease lease = (ILease)base.InitializeLifetimeService();
			if ( lease.CurrentState == LeaseState.Initial )
			{
				// A zero initial lease time gives the lease no expiry, so a remote client cannot
				// cause this object to be collected. Only a lease still in its Initial state can
				// be changed.
				lease.InitialLeaseTime = TimeSpan.Zero;
			}//end if 
			return lease;
		}//end InitializeLifetimeService

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ListView.ColumnHeaderCollection Columns
		{
			get
			{
				return base.Columns;
			}//end get
		}//end Columns

		/// <summary>
		/// Clears the selected log.
		/// </summary>
		public void Clear()
		{
			_Subject.Clear();
		}//end Clear

		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		/// <summary>
		/// Sets or gets the log to subscribe to.
		///	</summary>
		public OpcEventLog Subject
		{
			get
			{
				return _Subject;
			}//end get
			set
			{
				// The handler on the old log is detached first; the list is then cleared and
				// refilled from the new log's current items. Setting null leaves the list empty
				// and keeps the earlier reference in _Subject.
				if ( _Subject != null )
				{
					_Subject.EventLogChanged -= new OpcEventLogChangedEventHandler( _Subject_EventLogChanged );
				}//end if
				this.Items.Clear();
				if ( value != null )
				{
					_Subject = value;
					_Subject.EventLogChanged += new OpcEventLogChangedEventHandler( _Subject_EventLogChanged );

					foreach ( OpcEventLogItem item in _Subject.GetItems() )
					{
						this.AddItem( item );
					}//end foreach
				}//end if
			}//end set
		}//end Subject
		#endregion

		#region Protected Methods
		/// <summary>
		/// Clean up any resources being used.
		///	</summary>
		protected override void Dispose( bool disposing )
		{
			Trace.WriteLineIf( _EventLog.TraceInfo, "Dispose" );
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
				if ( _PrintLogFont != null )
					_PrintLogFont.Dispose();
				// Setting Subject to null detaches the change handler, so the log no longer calls
				// into this control after it is disposed.
				Subject = null;
				// Ends remoting access to this control so clients can no longer reach it.
				RemotingServices.Disconnect( this );
			}//end if
			base.Dispose( disposing );
		}//end Dispose
		#endregion

		#region Private Methods
		/// <summary>
		/// Creates the columns for this control.
		/// </summary>
		private void InitializeColumns()
		{
			this.colSource = new ColumnHeader();
			this.colDescription = new ColumnHeader();
			this.colTime = new ColumnHeader();
			this.colDate = new ColumnHeader();
			this.colSource.Text = OpcControls.Source;
			this.colSource.Width = 119;
			this.colDescription.Text = OpcControls.Description;
			this.colDescription.Width = 177;
			this.colTime.Text = OpcControls.Time;
			this.colTime.Width = 93;
			this.colDate.Text = OpcControls.Date;
			this.colDate.Width = 99;
		}//end InitializeColumns
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Initialize the controls on this EventLogControl.
		///	</summary>
		private void InitializeComponent()
		{
			this.saveFileDialog1 = new SaveFileDialog();
			this.printDialog1 = new PrintDialog();
			this.printDocument1 = new PrintDocument();
			this.printDialog1.AllowPrintToFile = false;
			this.printDialog1.Document = this.printDocument1;
			this.printDocument1.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
			this.printDocument1.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
			this.Dock = DockStyle.Fill;
			this.Size = new System.Drawing.Size(496, 192);
			this.View = View.Details;
			this.ColumnClick += new ColumnClickEventHandler(lvwEventLog_ColumnClick);
		}
		#endregion
		#region Event Handlers
		private void lvwEventLog_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			_Controller.OnColumnClick(sender as ListView, e.Column);
		}//end lvwEventLog_ColumnClick
		#endregion
		#region Public Methods
		/// <summary>
		/// Save the currently selected event log
		/// </summary>
		public void Save()
		{
			try
			{
				DataSet events = new DataSet();
				events.DataSetName = "ServerEvents";
				DataTable errors = events.Tables.Add(OpcControls.EventLogColumn);
				errors.Columns.Add("Source");
				errors.Columns.Add("Time");
				errors.Columns.Add("Date");
				errors.Columns.Add("Description");
				for ( int index = 0; index < this.Items.Count; index++ )
				{
					DataRow row = errors.NewRow();
					// Each item is assumed to hold at least four SubItems, one for each column in
					// the order Source, Time, Date, Description, as built in AddItem.
					row[0] = this.Items[index].SubItems[0].Text;
					row[1] = this.Items[index].SubItems[1].Text;
					row[2] = this.Items[index].SubItems[2].Text;
					row[3] = this.Items[index].SubItems[3].Text;
					errors.Rows.Add(row);
				}//end for

				saveFileDialog1.Filter = OpcControls.EventLog_SaveAsType;
				saveFileDialog1.FilterIndex = 0;
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				saveFileDialog1.Title = OpcControls.SaveEventLog;
				if ( saveFileDialog1.ShowDialog() == DialogResult.OK )
				{
					string extension = Path.GetExtension( saveFileDialog1.FileName ).ToLower();
					// Only a ".xml" extension, in any letter case, is written as XML without a
					// schema. Every other extension is written as UTF-8 text with tabs between the
					// fields.
					if ( extension == ".xml" )
					{
						events.WriteXml( saveFileDialog1.FileName, XmlWriteMode.IgnoreSchema );
					}
					else
					{
						using ( StreamWriter writer = new StreamWriter( saveFileDialog1.FileName, false, Encoding.UTF8 ) )
						{
							// Write column headers first
							for ( int column = 0; column < errors.Columns.Count; column++ )
							{
								if ( column > 0 )
								{
									writer.Write( '\t' );
								}
								writer.Write( errors.Columns[column].ColumnName );
							}//end for
							writer.WriteLine();

							// Write each row
							foreach ( DataRow row in errors.Rows )
							{
								for ( int column = 0; column < errors.Columns.Count; column++ )
								{
									if ( column > 0 )
									{
										writer.Write( '\t' );
									}
									// Each cell was set from a SubItem's text, so the cast to
									// string holds for every row.
									writer.Write( (string)row[column] );
								}//end for
								writer.WriteLine();
							}//end foreach
							writer.Flush();
						}//end using
					}//end else
				}//end if
			}
			catch ( Exception Exception )
			{
				SolmetorMessageBox.Show( string.Format( "{0}\n{1}", 
					OpcControls.LogSaveFailed, Exception.Message ),
					OpcControls.ServerTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
			}
		}//end Save

		/// <summary>
		/// Print the eventlog.
		/// </summary>
		public void Print()
		{
			try
			{
				// Items start at zero even when the dialog is cancelled; BeginPrint resets this
				// again when printing actually starts.
				_CurrentItem = 0;
				if ( printDialog1.ShowDialog( this ) == DialogResult.OK )
				{
					printDocument1.Print();
				}
			}
			catch ( Exception Exception )
			{
				SolmetorMessageBox.Show( string.Format( "{0}\n{1}", 
					OpcControls.LogPrintFailed, Exception.Message ),
					OpcControls.ServerTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
			}
		}//end Print
		#endregion
		#region Printing EventHandlers
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			float height = _PrintLogFont.GetHeight(e.Graphics);
			float y = e.MarginBounds.Top;
			float x = e.MarginBounds.Left;

			StringFormat format = new StringFormat();
			format.SetTabStops(0.0f, new float[] { 15.0f, 15.0f, 15.0f, 15.0f });
			StringBuilder text = new StringBuilder();

			//Add the column headers...
			foreach ( ColumnHeader header in this.Columns )
			{
				// Each header and cell is padded to at least 16 characters so the Courier New
				// monospaced output lines up in columns. Text longer than 16 characters shifts the
				// rest of that row to the right.
				text.AppendFormat("{0,-16}", header.Text);
			}//end foreach

			//Print the headers...
			e.Graphics.DrawString(text.ToString(), _PrintLogFont, Brushes.Black, x, y, format);
			y += height;					

			// Rows are drawn until the items run out or the next line would start below the margin
			// height. _CurrentItem carries over between calls, so the next page resumes where this
			// one stopped.
			while ( this._CurrentItem < this.Items.Count && y <= e.MarginBounds.Height )
			{
				text.Length = 0;
				foreach ( ListViewItem.ListViewSubItem item in this.Items[_CurrentItem].SubItems )
				{
					text.AppendFormat("{0,-16}", item.Text );
				}//end foreach
				e.Graphics.DrawString(text.ToString(), _PrintLogFont, Brushes.Black, x, y, format);
				y += height;					
				this._CurrentItem++;
			}//end while

			if ( this._CurrentItem < this.Items.Count )
				e.HasMorePages = true;
			else e.HasMorePages = false;
			format.Dispose();
		}//end printDocument_PrintPage

		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			// Reset here as well as in Print, so every print run, including a repeat of the same
			// document, starts again at the first item.
			this._CurrentItem = 0;
		}//end printDocument_BeginPrint
		#endregion

		#region Event handlers

		// Change the item on the list control
		public void _Subject_EventLogChanged(object source, OpcEventLogChangedEventArgs e)
		{
			if ( this.InvokeRequired )
			{
				// Log changes can arrive off the UI thread; the call is posted back to the
				// control's own thread with the same arguments, so list items are only touched
				// there.
				this.BeginInvoke(new OpcEventLogChangedEventHandler(this._Subject_EventLogChanged), new object[] {source, e});
			}//end if 
			else
			{
				switch ( e.Action )
				{
					case OpcEventLogChangedAction.ItemAdded:
						if ( e.Item != null )
						{
							AddItem(e.Item);
						}//end if
						break;
					case OpcEventLogChangedAction.LogCleared:
						this.Items.Clear();
						break;
				}//end Action
			}//end else
		}//end _Subject_EventLogChanged
		#endregion

		#region Helper methods
		private void AddItem(OpcEventLogItem item)
		{
			// Updates are suspended while old rows are removed and the new one is added, so the
			// list redraws only once.
			this.BeginUpdate();

			ListViewItem listViewItem;

			// If the log control is not focused, or the last log line was selected, then when a 
			// new log item comes in, the new log should be selected
			bool selectNewLog = !this.Focused || (this.Items.Count > 0 && 
				this.Items[this.Items.Count-1].Focused);

			// Remove old logs to handle the new log.
			if ( _Subject.MaximumLogLength > 0 )
			{
				// With a positive limit, trimming stops at one below MaximumLogLength so the add
				// below brings the count back to the limit; a limit of 100 keeps 99 here, then
				// 100. A limit of zero or less leaves the list unbounded.
				while ( this.Items.Count > ( _Subject.MaximumLogLength - 1 ) )
				{
					this.Items.RemoveAt( 0 );
				}//end while 
			}//end if

			// Create a new listview item and add it to the end.
			listViewItem = new ListViewItem(new String[]
				{item.Source, item.Time.ToLongTimeString(), item.Time.ToShortDateString(), item.Description});
			listViewItem.Tag = item;
			this.Items.Add(listViewItem);
			if ( selectNewLog )
			{
				// When the user is not in the list, or is sitting on the last row, focus follows
				// each new entry; otherwise the user's position is left unchanged.
				listViewItem.Focused = true;
			}//end if 

			// make sure the last item is visible when a log is added
			if ( this.FocusedItem != null )
			{
				// Scrolls to whichever item has the focus, which may be an older row the user
				// chose rather than the new one.
				this.EnsureVisible(this.FocusedItem.Index);
			}//end if 

			this.EndUpdate();
		}//end AddItem
		#endregion
	}//end EventLogControl
}//end namespace Cognex.InSight.Opc.Controls
