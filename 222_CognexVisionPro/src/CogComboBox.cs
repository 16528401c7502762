/*
 * Binds a combo box selection to a property reached through a subject object and a path, and
 * provides a dialog that edits the combo's name and value pairs. The display names in Items pair
 * by index with the entries of Values. Setting Subject or Path, or a widget change notification,
 * selects the index whose value matches the property (setValue). A user commit writes the selected
 * value back (updateTool) and, when Electric is set, invokes Run on the subject. An optional
 * CogSyncObject guards those writes: if TryLock fails, the write is deferred and replayed on the
 * UI thread when Unlocked is raised. CogComboItemsDialog shows the pairs in a grid and, on OK,
 * rewrites both lists of the combo it was given.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmapAttribute(typeof(Cognex.VisionPro.CogComboBox), "Bitmaps.CogComboBox.bmp")] 
	public class CogComboBox : System.Windows.Forms.ComboBox, IWidgetBaseClass
	{
	#region Private Instance Data

        /// <summary>
        /// Set when ToolSyncObject receives null or a deferred update cannot be marshalled.
        /// mSync_Unlocked then unhooks from the sync object and drops it.
        /// </summary>
        private bool exited = false; // Record whether the form has been closed.

        /// <summary>
        /// Client and non-client paint messages. After the base class paints, the electric border
        /// is drawn on top, so the base painting cannot cover it.
        /// </summary>
        private const int WM_PAINT = 0x000F;
        private const int WM_NC_PAINT = 0x0085;

        /// <summary>
        /// Optional lock shared with the application. When it is null, commits write the property
        /// without locking.
        /// </summary>
        private CogSyncObject mSync;

        /// <summary>
        /// The widget resolves Subject and Path into ParentSource and ParentProperty, which every
        /// read and write here uses.
        /// </summary>
        private CogWidgetBase widget; // Handle the common properties for the Gui
                                      // components of any Cognex toolblock.
        private ArrayList mValues;

        /// <summary>
        /// False means the last commit could not take the lock and is still pending. mSync_Unlocked
        /// replays it. It starts true, so nothing is pending.
        /// </summary>
        private bool gotLock = true;

		#endregion Private Instance Data

        /// <summary>
        /// Constructor.
        /// </summary>
        public CogComboBox()
        {
            // The widget's Changed event drives combo updates from the property.
            // SelectionChangeCommitted is raised by WinForms only for user selections, not when
            // SelectedIndex is set in code.
            widget = new CogWidgetBase(this);
            widget.Changed += new CogEventCatch.CogCatchEventHandler(widget_Changed);
            SelectionChangeCommitted += new EventHandler(CogComboBox_SelectionChangeCommitted);
            // Parallel to Items: the value at index i belongs to the name at index i.
            mValues = new ArrayList();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PAINT:
                    base.WndProc(ref m);
                    widget.DrawElectric(typeof(CogComboBox), this);
                    break;

                case WM_NC_PAINT:
                    base.WndProc(ref m);
                    widget.DrawElectric(typeof(CogComboBox), this);
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Parent subject.
        /// </summary>
        [
            System.ComponentModel.Browsable(false)
        ]
        public object Subject
        {
            get
            {
                return widget.Subject;
            }
            set
            {
                widget.Subject = value;
                if (DesignMode == false)
                {
                    // Outside the designer, the control is disabled whenever there is no subject.
                    Enabled = (value == null ? false : true);
                }
                // SetComboState returns early until Subject, Path and items all exist, so Subject
                // and Path may be set in either order.
                SetComboState();
            }
        }

        /// <summary>
        /// Parent property path.
        /// </summary>
        [System.ComponentModel.Category("Cognex")]
        public string Path
        {
            get
            {
                return widget.Path;
            }
            set
            {
                widget.Path = value;
                SetComboState();
            }
        }

        /// <summary>
        /// Tooltip text of the widget.
        /// </summary>
        [System.ComponentModel.Category("Cognex")]
        public string ToolTipText
        {
            get
            {
                return widget.ToolTipText;
            }
            set
            {
                widget.ToolTipText = value;
            }
        }

        /// <summary>
        /// Show toolTip or not.
        /// </summary>
        [System.ComponentModel.Category("Cognex")]
        public bool ShowToolTips
        {
            get
            {
                return widget.ShowToolTips;
            }
            set
            {
                widget.ShowToolTips = value;
            }
        }

        /// <summary>
        /// Red border or not.
        /// </summary>
        [System.ComponentModel.Category("Cognex")]
        public bool Electric
        {
            get
            {
                return widget.Electric;
            }
            set
            {
                // The border is erased only on a true-to-false change. Turning it on invalidates
                // the control, so the next WM_PAINT draws it.
                if (widget.Electric && !value)
                {
                    widget.EraseElectric(typeof(CogComboBox), this);
                }
                widget.Electric = value;
                if (value == true)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sync up with appplication.
        /// </summary>
        /// <param name="objSync"> The designated CogSyncObject. </param>
        /// <param name="autoUpdate"> Whether or not to autoupdate. </param>
        public void ToolSyncObject(CogSyncObject objSync, bool autoUpdate)
        {
            // A null sync object means detach. With autoUpdate, the handler is removed and the
            // lock released only if TryLock succeeds; otherwise the handler stays and the exited
            // flag makes mSync_Unlocked drop it later.
            if (objSync == null)
            {
                exited = true;
                if (autoUpdate == false)
                    return;
                if (mSync != null)
                {
                    if (mSync.TryLock())
                    {
                        mSync.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
                        mSync.Unlock();
                    }
                }
                return;
            }
            exited = false;
            // The old object's handler is removed first, so only the current sync object triggers
            // deferred writes.
            if (mSync != null)
            {
                mSync.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
            }
            mSync = objSync;
            // Without autoUpdate nothing listens for Unlocked, so a commit that fails to lock is
            // simply dropped.
            if (autoUpdate)
            {
                mSync.Unlocked += new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
            }
        }

        [
        System.ComponentModel.Category("Cognex"),
        System.ComponentModel.Editor(typeof(CogComboItemsEditor), typeof(System.Drawing.Design.UITypeEditor)),
        System.ComponentModel.TypeConverter(typeof(ArrayList)),
        System.ComponentModel.DesignerSerializationVisibility(
             System.ComponentModel.DesignerSerializationVisibility.Content),
        ]
        public ArrayList Values
        {
            get
            {
                return mValues;
            }
        }

        [
            System.ComponentModel.Browsable(false)
        ]
        public new System.Windows.Forms.ComboBox.ObjectCollection Items
        {
            get
            {
                return base.Items;
            }
        }

        [
            System.ComponentModel.Browsable(false)
        ]
        public new bool Sorted
        {
            get
            {
                return false;
            }
            set
            {
                base.Sorted = false;
            }
        }

        /// <summary>
        /// Add a name to the combobox and its corresponding value.
        /// </summary>
        /// <param name="name"> Name to be displayed in the combobox. </param>
        /// <param name="itemValue"> This combobox item's value. </param>
        public void AddItems(string name, int itemValue)
        {
            // Names and values are appended together to keep the indexes aligned. One combo should
            // hold a single value type, since the lookups cast every entry to int or to string.
            Items.Add(name);
            mValues.Add(itemValue);
        }
        public void AddItems(string name, string itemValue)
        {
            Items.Add(name);
            mValues.Add(itemValue);
        }

        /// <summary>
        /// Turns the selection into a value of the property's type. For an enum property, an int
        /// entry is parsed through its text (2 becomes "2", then the member whose value is 2), and
        /// a string entry is parsed by member name. With nothing selected, findIndex returns -1 and
        /// the list indexer throws.
        /// </summary>
        private object ConvertValue
        {
            get
            {
                PropertyInfo p = widget.ParentProperty;
                if (p == null)
                    return null;
                if (p.PropertyType.IsEnum)
                {
                    if (mValues[findIndex()].GetType() == typeof(int))
                    {
                        return Enum.Parse(p.PropertyType, mValues[findIndex()].ToString());
                    }
                    else
                    {
                        return Enum.Parse(p.PropertyType, (string)mValues[findIndex()]);
                    }
                }
                else
                {
                    return mValues[findIndex()];
                }
            }
        }

        /// <summary>
        /// A linear scan that returns -1 when there is no match. The cast throws if an entry is not
        /// a boxed int, and the scan throws if Values is shorter than Items.
        /// </summary>
        private int findIndex(int itemValue)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if ((int)mValues[i] == itemValue)
                {
                    return i;
                }

            }
            return -1;
        }

        private int findIndex(string itemValue)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if ((string)mValues[i] == itemValue)
                {
                    return i;
                }

            }
            return -1;
        }

        /// <summary>
        /// Matches by display text, so if names repeat, the first item with that name wins. Items
        /// are cast to string.
        /// </summary>
        private int findIndex()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if ((string)Items[i] == (string)SelectedItem)
                {
                    return i;
                }

            }
            return -1;
        }

        /// <summary>
        /// Reads the property and selects the matching index. For an enum property, the type of the
        /// first Values entry decides between lookup by number and lookup by member name. A
        /// non-enum property must hold an int. No match gives index -1, which clears the selection.
        /// </summary>
        private void setValue(PropertyInfo p)
        {
            int index;
            object o = p.GetValue(widget.ParentSource, null);
            if (p.PropertyType.IsEnum)
            {
                if (mValues[0].GetType() == typeof(int))
                {
                    index = findIndex((int)o);
                }
                else
                {
                    index = findIndex(Enum.GetName(p.PropertyType, o));
                }
            }
            else
            {
                index = findIndex((int)o);
            }
            SelectionChangeCommitted -= new EventHandler(CogComboBox_SelectionChangeCommitted);
            SelectedIndex = index;
            SelectionChangeCommitted += new EventHandler(CogComboBox_SelectionChangeCommitted);
        }

        private void SetComboState()
        {
            // Nothing happens until the subject, a non-empty path, items and a resolvable property
            // all exist. Errors are shown in a message box rather than propagated.
            if (Subject == null || Path == null || Path == string.Empty)
            {
                return;
            }
            try
            {
                if (Items.Count == 0)
                {
                    return;
                }
                PropertyInfo p = widget.ParentProperty;
                if (p == null)
                    return;
                setValue(p);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
            }
        }

        private void updateTool()
        {
            PropertyInfo p = widget.ParentProperty;
            if (p == null)
                return;

            // Remove the change catch.
            widget.GUIChanged = true;
            // Writes the converted selection to the property on ParentSource. This can throw when
            // nothing is selected, and the callers catch that.
            p.SetValue(widget.ParentSource, ConvertValue, null);

            // Run the code if it's electric.
            if (Electric)
            {
                // Run is found by name through reflection with no arguments. A subject without
                // such a method throws MissingMethodException, which the callers report.
                Subject.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, Subject, null);
            }
        }

        private void CogComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reset before the attempt. If TryLock fails, it stays false to mark a commit that
            // mSync_Unlocked must replay.
            gotLock = false;
            bool unlockNeeded = false;

            try
            {
                // The lock is taken only when mSync.ThreadID differs from the current managed
                // thread. Otherwise the write goes ahead directly.
                if (mSync != null && mSync.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    gotLock = mSync.TryLock();
                    if (gotLock == false)
                    {
                        // Returns without writing. The finally block does not unlock, because
                        // unlockNeeded is still false.
                        return;
                    }
                    unlockNeeded = true;
                }

                gotLock = true;
                updateTool();
            }
            catch (Exception exc)
            {
                // Errors are reported only while a subject is set.
                if (Subject != null)
                {
                    MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
                }
            }
            finally
            {
                if (unlockNeeded)
                {
                    mSync.Unlock();
                }
            }
        }

        /// <summary>
        /// Lets setValue be marshalled to the control's thread through BeginInvoke.
        /// </summary>
        private delegate void updateValue(PropertyInfo p);

        private void widget_Changed(object sender, EventArgs e)
        {
            try
            {
                PropertyInfo p = widget.ParentProperty;
                if (p == null)
                    return;
                if (InvokeRequired)
                {
                    // Runs setValue on the UI thread and blocks the caller, checking completion
                    // every 300 ms. EndInvoke rethrows any exception from setValue into the catch
                    // below.
                    IAsyncResult ar = BeginInvoke(new updateValue(setValue), p);
                    do
                    {
                    } while (!ar.IsCompleted && ar.AsyncWaitHandle.WaitOne(300, false) == false);
                    EndInvoke(ar);
                }
                else
                {
                    setValue(p);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
            }
        }

        /// <summary>
        /// Replays a pending commit on the UI thread. Setting gotLock to true first keeps later
        /// Unlocked events from replaying it again.
        /// </summary>
        private void reflectGUI()
        {
            gotLock = true;
            try
            {
                updateTool();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
            }
        }

        private void mSync_Unlocked(object sender, EventArgs e)
        {
            // Acts only when Unlocked is raised off the UI thread, and marshals reflectGUI only if
            // a commit is pending.
            if (InvokeRequired)
            {
                // Set the exited to true if the form has been closed.
                try
                {
                    if (gotLock == false)
                    {
                        IAsyncResult ar = BeginInvoke(new MethodInvoker(reflectGUI));
                        do
                        { } while (!ar.IsCompleted && ar.AsyncWaitHandle.WaitOne(300, false) == false);
                        EndInvoke(ar);
                    }
                }
                catch
                {
                    // BeginInvoke fails once the window handle is gone, for example after the form
                    // closes. That failure counts as exited.
                    exited = true;
                }
                // Release the mutex and its connection to this control
                // if the form has been closed.
                if (exited)
                {
                    if (mSync != null)
                    {
                        mSync.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
                    }
                    mSync = null;
                }
            }
        }
	}

	/// <summary>
	/// A modal editor showing the combo's names and values as rows of a DataGrid. OK validates the
	/// rows and, when a combo was supplied, rewrites its Items and Values.
	/// </summary>
	public class CogComboItemsDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private bool canExit; // Whether the form can be closed (True: can, False: cannot).
        private CogComboBox mCombo;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="names"> All the names to be displayed. </param>
        /// <param name="values"> All the values corresponding to the names. </param>
        public CogComboItemsDialog(ArrayList names, ArrayList values)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The grid is bound to a DataView over the table, so grid edits land in the table rows
            // that btnOK_Click reads.
            DataTable lookupTable = new DataTable("LookupTable");
            DataView view = new DataView(lookupTable);
            dataGrid1.DataSource = view;

            //Define the table columns
            lookupTable.Columns.Add("Name", System.Type.GetType("System.String"));
            // Values are held as strings. After OK, every entry in Values is a string, so the
            // combo's later lookups go by string or member name.
            lookupTable.Columns.Add("Value", System.Type.GetType("System.String"));

            //No blank entries in combobox.
            lookupTable.Columns["Name"].AllowDBNull = false;
            // A null cell is rejected, but an empty string is still allowed; btnOK_Click checks
            // empty names.
            lookupTable.Columns["Value"].AllowDBNull = false;

            DataRow row;

            // names and values must have the same count, or values[i] throws. This constructor
            // leaves mCombo null, so OK only validates.
            for (int i = 0; i < names.Count; i++)
            {
                row = lookupTable.NewRow();
                row["Name"] = names[i];
                row["Value"] = values[i];
                lookupTable.Rows.Add(row);
            }
        }
        public CogComboItemsDialog(CogComboBox combo)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mCombo = combo;
            DataTable lookupTable = new DataTable("LookupTable");
            DataView view = new DataView(lookupTable);
            dataGrid1.DataSource = view;

            //Define the table columns
            lookupTable.Columns.Add("Name", System.Type.GetType("System.String"));
            lookupTable.Columns.Add("Value", System.Type.GetType("System.String"));

            //No blank entries in combobox.
            lookupTable.Columns["Name"].AllowDBNull = false;
            lookupTable.Columns["Value"].AllowDBNull = false;

            DataRow row;

            // Iterates Values, so Items must have at least as many entries.
            for (int i = 0; i < combo.Values.Count; i++)
            {
                row = lookupTable.NewRow();
                row["Name"] = mCombo.Items[i];
                row["Value"] = mCombo.Values[i];
                lookupTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(382, 340);
            this.dataGrid1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(31, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 40);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(192, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CogComboItemsDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(310, 404);
            this.ControlBox = false;
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CogComboItemsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CogComboItemsDialog";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CogComboItemsDialog_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Returns the trimmed text after the last dot: "Kind.First" gives "First", and text
		/// without a dot is returned unchanged. A dot at index 0 is kept, so ".First" stays
		/// ".First". Null or empty input gives null.
		/// </summary>
		private string LastString(string target)
		{
			string tstr;
			int i;
			if (target == null || target == string.Empty)
			{
				return null;
			}
			target = target.Trim();
			i = target.LastIndexOf("."); 
			if (i > 0)
			{	
				tstr = target.Substring(i + 1, target.Length - i - 1);
				return tstr;
			}
			else
			{
				return target;
			}
		}
        /// <summary>
        /// Runs before the OK button's DialogResult closes the form. Leaving canExit false makes
        /// the Closing handler keep the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Decide whether the form can be closed.
            DataView view = (DataView)dataGrid1.DataSource;
            for (int i = 0; i < (int)view.Count; i++)
            {
                if ((string)view.Table.Rows[i]["Name"] == "")
                {
                    MessageBox.Show("A name cannot be empty.");
                    canExit = false;
                    return;
                }
            }

            // Confirm the dialog.
            if (mCombo == null)
            {
                canExit = true;
                return;
            }
            // Both lists are cleared and refilled in table row order, keeping the indexes paired.
            // LastString reduces a qualified name to its final segment.
            mCombo.Values.Clear();
            mCombo.Items.Clear();
            for (int i = 0; i < (int)view.Count; i++)
            {
                mCombo.Items.Add(view.Table.Rows[i]["Name"]);
                mCombo.Values.Add(LastString((string)view.Table.Rows[i]["Value"]));
            }
            canExit = true;

            return;
        }

        /// <summary>
        /// Keep the form open unless it may be closed.
        /// </summary>
        /// <param name="sender"> Inherited parameter. </param>
        /// <param name="e"> Inherited parameter. </param>
        private void CogComboItemsDialog_Closing(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled unless the last button handler allowed it.
            e.Cancel = !canExit;
        }

        /// <summary>
        /// Cancel the dialog.
        /// </summary>
        /// <param name="sender"> Inherited parameter. </param>
        /// <param name="e"> Inherited parameter. </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel always allows the form to close and leaves the combo untouched.
            canExit = true;
        }
	}
}
