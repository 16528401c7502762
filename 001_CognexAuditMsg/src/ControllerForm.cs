using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Cognex.AuditMsg;
using Cognex.AuditMsg.Demo.Resources;

namespace Cognex.AuditMsg
{
    public partial class ControllerForm : Form
    {
        /// <summary>
        /// Provides a central location for saving settings.
        /// </summary>
        private FileInfo saveFile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Cognex\\AuditMessageServer\\DemoSettings.xml");

        /// <summary>
        /// Provides in-memory container of audit message server settings.
        /// </summary>
        private ServerSettings settings = new ServerSettings();

        /// <summary>
        /// Holds the running message servers, one per configured port.
        /// </summary>
        public List<AuditMsgServer> _servers = new List<AuditMsgServer>();

        /// <summary>
        /// Used to marked when saved variables have been changed.
        /// </summary>
        private bool changed = false;

        /// <summary>
        /// Tracks the status of the message servers.
        /// </summary>
        private bool _serversRunning = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerForm"/> class.
        /// </summary>
        public ControllerForm()
        {
            InitializeComponent();

            // Configure title bar for Version number
            Assembly appAssembly = Assembly.GetExecutingAssembly();
            Version appVersion = appAssembly.GetName().Version;
            this.Text = this.Text + " - " + appVersion.ToString(2) + "." + appVersion.Revision.ToString();

            // UpdateStatus runs before the settings are loaded, so the first status shown is
            // always Stopped. UpdateIPAddressLabel must run after ReadAndApplySettings because it
            // reads the loaded IP_Address.
            UpdateStatus();
            ReadAndApplySettings();
            UpdateIPAddressLabel();
        }

        private void UpdateIPAddressLabel()
        {
            string IpString = null;
            if (String.IsNullOrEmpty(settings.IP_Address))
            {
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily != AddressFamily.InterNetworkV6)
                    {
                        // Only the first non-IPv6 host address is kept. If the host has none, the
                        // label and IP_Address are both left null.
                        if (IpString == null)
                        {
                            IpString = ip.ToString();
                        }
                    }
                }
            }
            else
            {
                IpString = settings.IP_Address;
            }
            IPAddress_Label.Text = IpString;
            // The resolved address is written back so StartButton_Click can parse it. It reaches
            // the file only when CopyGuiToSettings next saves.
            settings.IP_Address = IpString;
        }

        private void ReadAndApplySettings()
        {
            FileHelper.Create(saveFile);

            // The current selection is remembered so that a reload after an add or delete keeps
            // roughly the same position. It is clamped to the last port if the list shrank, or set
            // to -1 when the list is empty.
            int selectedIndex = 0; // default to the first index  
            if (Port_ListBox.SelectedIndex >= 0 && Port_ListBox.SelectedIndex < Port_ListBox.Items.Count)
            {
                selectedIndex = Port_ListBox.SelectedIndex;
            }

            // Load the latest settings from our save file.
            settings.LoadFromFile(saveFile);

            // Adjust the selected index if needed.
            if (selectedIndex >= settings.Ports.Count)
            {
                if (settings.Ports.Count > 0) selectedIndex = (settings.Ports.Count - 1);
                else selectedIndex = -1;
            }

            // Fill in the Port list with the latest settings from our file.
            Port_ListBox.Items.Clear();
            for (int i = 0; i < settings.Ports.Count; i++)
            {
                ServerSettings.PortSettings ps = settings.Ports[i];
                string fileName = string.Empty;
                // The file name is shown only when logging is on and the path has a backslash. For
                // example, "C:\logs\cam1.xml" adds " - cam1.xml" to the entry.
                if (ps.enabled && ps.file.Contains(@"\"))
                {
                    fileName = " - " + ps.file.Substring(ps.file.LastIndexOf('\\') + 1);
                }
                Port_ListBox.Items.Add(ps.ToString() + fileName);
            }

            // Adjust the control's enabled status.
            if (selectedIndex == -1)
            {
                Port_ListBox.Text = "";
                FileNameTextBox.Text = "";
                LogToFileCheckBox.Checked = false;
                LogToFileCheckBox.Enabled = false;
                FileNameTextBox.Enabled = false;
                BrowseForFileButton.Enabled = false;
            }
            else
            {
                // Selecting the item raises SelectedIndexChanged, which runs CopySettingsToGui to
                // fill the file controls for that port.
                Port_ListBox.SelectedIndices.Clear();
                Port_ListBox.SelectedIndices.Add(selectedIndex);
            }
        }

        /// <summary>
        /// Copies the port settings to GUI and enables/disables controls and menus appropriately
        /// </summary>
        private void CopySettingsToGui()
        {
            // If nothing is selected, reset it to the first item in the list.
            if (Port_ListBox.SelectedIndex < 0)
            {
                // Setting the index raises SelectedIndexChanged again, which re-enters this method
                // with index 0.
                Port_ListBox.SelectedIndex = 0;
            }

            // Copy the values from the appropriate port settings into our gui.
            int selectedIndex = Port_ListBox.SelectedIndex;
            ServerSettings.PortSettings ps = settings.Ports[selectedIndex];

            // Disable any event handling before changing our text values.
            FileNameTextBox.TextChanged -= new EventHandler(FileName_TextBox_TextChanged);
            // Without detaching these handlers, the assignments below would run CopyGuiToSettings.
            // That would save to disk and rebuild the list entry while the controls are only half
            // updated.
            LogToFileCheckBox.CheckedChanged -= new EventHandler(LogToFile_CheckBox_CheckedChanged);
            checkBoxLocalTime.CheckedChanged -= new EventHandler(checkBox1_CheckedChanged);

            // Update our work-area values.
            LogToFileCheckBox.Checked = ps.enabled;
            FileNameTextBox.Text = ps.file;
            FileNameTextBox.SelectionStart = FileNameTextBox.TextLength;
            FileNameTextBox.ScrollToCaret();
            checkBoxLocalTime.Checked = settings.SyncMessageTimes;

            // Adjust the control's enabled status.
            SetEnabled();

            // Re-enable event handling
            checkBoxLocalTime.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            FileNameTextBox.TextChanged += new EventHandler(FileName_TextBox_TextChanged);
            LogToFileCheckBox.CheckedChanged += new EventHandler(LogToFile_CheckBox_CheckedChanged);

            UpdateFileView();
        }

        /// <summary>
        /// Sets the enabled status of port and file settings controls based on whether the servers are running 
        /// and whether there are any ports configured.
        /// </summary>
        private void SetEnabled()
        {
            // Enable or disable our port settings controls
            bool portSettingsEnabled = settings.Ports.Count > 0;

            // Adjust the controls
            SelectIPAddressButton.Enabled = (_serversRunning ? false : true);
            // While any server runs, all configuration is locked and only Stop is usable. The file
            // box and Browse also follow the Log to File checkbox.
            checkBoxLocalTime.Enabled = (_serversRunning ? false : true);
            FileNameTextBox.Enabled = (_serversRunning ? false : LogToFileCheckBox.Checked);
            BrowseForFileButton.Enabled = (_serversRunning ? false : LogToFileCheckBox.Checked);
            LogToFileCheckBox.Enabled = (_serversRunning ? false : portSettingsEnabled);
            AddPortButton.Enabled = (_serversRunning ? false : true);
            DeletePortButton.Enabled = (_serversRunning ? false : portSettingsEnabled);
            StartButton.Enabled = (_serversRunning ? false : true);
            StopButton.Enabled = (_serversRunning ? true : false);
        }

        /// <summary>
        /// Copies the GUI to settings.
        /// </summary>
        private void CopyGuiToSettings()
        {
            // With no ports nothing is stored. This means the time option and the IP address are
            // not saved while the port list is empty.
            if (settings.Ports.Count == 0 || Port_ListBox.Items.Count == 0)
            {
                return;
            }

            if (Port_ListBox.SelectedIndex == -1)
            {
                Port_ListBox.SelectedIndex = 0;
            }

            // The list box index is used directly as an index into settings.Ports. This relies on
            // the list being built from Ports in the same order.
            settings.Ports[Port_ListBox.SelectedIndex].enabled = LogToFileCheckBox.Checked;
            settings.Ports[Port_ListBox.SelectedIndex].file = FileNameTextBox.Text;
            settings.SyncMessageTimes = checkBoxLocalTime.Checked;
            settings.IP_Address = IPAddress_Label.Text;

            UpdateSelectedPortText();

            SetEnabled();

            // Every GUI change is saved to disk at once.
            SaveSettingsToFile();
        }

        /// <summary>
        /// Saves the settings to file.
        /// </summary>
        private void SaveSettingsToFile()
        {
            settings.SaveToFile(saveFile);
        }

        /// <summary>
        /// Attempts to start each configured port listed in the settings object.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void StartButton_Click(object sender, EventArgs e)
        {
            // First stop any servers that are already running.
            StopServers();
            // If TryParse fails it leaves this null. It stays null if the host has no non-IPv6
            // address either.
            IPAddress localIPAddress;

            if (!IPAddress.TryParse(settings.IP_Address, out localIPAddress))
            {
                MessageBox.Show(string.Format("Unable to start on IP address: {0}", settings.IP_Address), "Error");
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily != AddressFamily.InterNetworkV6)
                    {
                        localIPAddress = ip;
                        break;
                    }
                }
            }

            foreach (ServerSettings.PortSettings port in settings.Ports)
            {
                // One server is created per configured port, and all of them share the same local
                // address and time option.
                AuditMsgServer server = new AuditMsgServer(localIPAddress, port.portNum, settings.SyncMessageTimes);
                server.MessageReceived += new AuditMessageEventHandler(server_MessageReceived);
                _servers.Add(server);

                // Attach a dumper to the server to handlethe dumping of messages to file.
                if (port.enabled && port.file.Length > 0)
                {
                    port.dumper = new DumpMsgToFile(new FileInfo(port.file));
                }
                else
                {
                    port.dumper = null;
                }

                // A failed start is reported, but the loop goes on with the remaining ports. The
                // failed server stays in _servers, so StopServers still stops and disposes it.
                try
                {
                    server.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error starting server: " + ex.Message, "Error");
                }

                // The |= makes the status "Started" when at least one server is running.
                _serversRunning |= server.IsRunning;
            }

            UpdateStatus();
        }

        /// <summary>
        /// Handles appending new message events to the Text box.
        /// </summary>
        /// <param name="sender">AuditMessageServer object</param>
        /// <param name="args"></param>
        void server_MessageReceived(object sender, AuditMessageEventArgs args)
        {
            Messages_TextBox.SuspendLayout();
            Messages_TextBox.Text += (args.AuditMessageXml + "\r\n");

            // If necessary, truncate the message view to avoid running into object size 
            // limitations.  Messages will continue to be dumped to file.
            if (Messages_TextBox.Text.Length > 50000)
            {
                // Once the text passes 50,000 characters, the oldest 10,000 are dropped. For
                // example, 50,500 characters shrink to 40,500.
                Messages_TextBox.Text = Messages_TextBox.Text.Substring(10000);
            }
            // Moving the caret to the end keeps the newest message in view.
            Messages_TextBox.SelectionStart = Messages_TextBox.Text.Length;
            Messages_TextBox.ScrollToCaret();
            Messages_TextBox.ResumeLayout();

            // Dump the message to file
            ServerSettings.PortSettings port = FindPortSettings((sender as AuditMsgServer).Port);
            if (port != null && port.dumper != null)
            {
                // The dumper is started and stopped around every single message.
                port.dumper.Start();
                port.dumper.ProcessMsg(args.AuditMessageXml);
                port.dumper.Stop();
            }

        }

        /// <summary>
        /// Finds the port settings.
        /// </summary>
        /// <param name="portNum">The port num.</param>
        /// <returns></returns>
        private ServerSettings.PortSettings FindPortSettings(int portNum)
        {
            // A linear search that returns the first match, or null when the port is no longer in
            // the settings.
            for (int i = 0; i < settings.Ports.Count; i++)
            {
                if (settings.Ports[i].portNum == portNum)
                {
                    return settings.Ports[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Stops the audit message servers.
        /// </summary>
        private void StopServers()
        {
            // for each server in our collection, stop the server and clear the collection.
            if (_servers.Count > 0)
            {
                // Each server is stopped and then disposed. Clearing the list afterwards means the
                // next Start builds fresh servers.
                foreach (AuditMsgServer server in _servers)
                {
                    server.Stop();
                    server.Dispose();
                }
                _servers.Clear();
            }
            // The flag is reset even when no servers existed, so the controls always unlock.
            _serversRunning = false;
            SetEnabled();
        }

        /// <summary>
        /// Stops the audit message servers.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void StopButton_Click(object sender, EventArgs e)
        {
            StopServers();
            UpdateStatus();
        }

        /// <summary>
        /// Updates the server status display.
        /// </summary>
        private void UpdateStatus()
        {
            // This also runs from the constructor, so resource errors are shown in a message box
            // rather than thrown.
            try
            {
                // Set the status icon.
                if (_serversRunning)
                {
                    Icon serverStarted = Resource1.AuditMsgServerStarted;
                    this.pictureBox1.Image = serverStarted.ToBitmap();
                    this.Icon = serverStarted;
                }
                else
                {
                    Icon serverStopped = Resource1.AuditMsgServerStopped;
                    this.pictureBox1.Image = serverStopped.ToBitmap();
                    this.Icon = serverStopped;
                }
                label1.Text = "Current Status: " + (_serversRunning ? "Started" : "Stopped");

                UpdateFileView();
                SetEnabled();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Handles the Click event of the BrowseButton control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // Configure the Open File dialog
            openFileDialog1.FileName = FileNameTextBox.Text;
            // FilterIndex is 1-based and follows the designer's filter string: 1 is XML and 2 is
            // .log/.txt.
            string filter = FileNameTextBox.Text.ToLower();
            if (filter.EndsWith(".xml"))
            {
                openFileDialog1.FilterIndex = 1;
            }
            else
            {
                openFileDialog1.FilterIndex = 2;
            }

            // Open the dilaog box and capture the result.
            var result = openFileDialog1.ShowDialog();

            // If necessary, create the file.
            if (result == DialogResult.OK)
            {
                // The dialog has CheckFileExists set to false, so a name that does not exist yet
                // can be returned.
                FileInfo newFile = new FileInfo(openFileDialog1.FileName);
                FileHelper.Create(newFile);
                // Setting the text raises TextChanged, which stores and saves the new path.
                FileNameTextBox.Text = newFile.FullName;
                // Update the display.
                UpdateFileView();
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the PortList_ComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PortList_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CopySettingsToGui();
        }

        /// <summary>
        /// Clears the message display when no port is selected.
        /// </summary>
        private void UpdateFileView()
        {
            // The view is cleared only when nothing is selected. With a selection, the received
            // messages stay.
            if (Port_ListBox.Items.Count == 0 || Port_ListBox.SelectedIndex < 0)
            {
                ClearMessagesTextBox();
            }
        }

        private void ClearMessagesTextBox()
        {
            // Clears the message display
            Messages_TextBox.Text = "";
            Messages_TextBox.SelectionStart = 0;
            Messages_TextBox.ScrollToCaret();
        }

        private void ControllerForm_Shown(object sender, EventArgs e)
        {
            UpdateFileView();
            Messages_TextBox.ScrollToCaret();
        }

        private void UpdateSelectedPortText()
        {
            // Update the text for the selected port while preventing itself from being autoselected.
            Port_ListBox.SelectedIndexChanged -= new EventHandler(PortList_ComboBox_SelectedIndexChanged);
            int index = Port_ListBox.SelectedIndex;
            if (index >= 0)
            {
                // We need to replace the selected item so it will be updated.  
                Port_ListBox.Items.RemoveAt(index);
                if (LogToFileCheckBox.Checked)
                {
                    // The text after the last backslash is used. With no backslash, LastIndexOf
                    // returns -1 and the whole text is shown.
                    Port_ListBox.Items.Insert(index, settings.Ports[index].ToString() + " - " + FileNameTextBox.Text.Substring(FileNameTextBox.Text.LastIndexOf('\\') + 1));
                }
                else
                {
                    Port_ListBox.Items.Insert(index, settings.Ports[index].ToString());
                }
            }
            // The handler is reattached before the index is restored. Restoring it therefore
            // raises SelectedIndexChanged and refreshes the controls.
            Port_ListBox.SelectedIndexChanged += new EventHandler(PortList_ComboBox_SelectedIndexChanged);
            Port_ListBox.SelectedIndex = index;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the LogToFile_CheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LogToFile_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            changed = true;

            // The checkbox state is saved first. The browse and reset steps below then act on the
            // stored value.
            CopyGuiToSettings();

            // Error Handling for null FileNameTextBox.Text, if LogToFileCheckBox is clicked first
            if (string.IsNullOrEmpty(FileNameTextBox.Text) && LogToFileCheckBox.Checked == true)
            {
                // Turning logging on with no file opens the browser at once.
                BrowseButton_Click(sender, e); //Open Browse window
            }

            // If the user has navigated away from the file browser with no selected file name, then clear the checkbox
            if (string.IsNullOrEmpty(FileNameTextBox.Text) && LogToFileCheckBox.Checked == true)
            {
                // Unchecking here raises this handler again, which saves the unchecked state.
                LogToFileCheckBox.Checked = false;
            }
            UpdateSelectedPortText();
        }

        /// <summary>
        /// Handles the TextChanged event of the FileName_TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FileName_TextBox_TextChanged(object sender, EventArgs e)
        {
            changed = true;

            CopyGuiToSettings();
        }

        private void ClearLogButton_Click(object sender, EventArgs e)
        {
            try
            {
                ClearMessagesTextBox();
                // The display is cleared first, so it is emptied even if the delete fails. Any
                // exception, including one for an empty path, is ignored.
                File.Delete(FileNameTextBox.Text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the AddPortButton control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AddPortButton_Click(object sender, EventArgs e)
        {
            changed = true;

            AddPortDialog portDialog = new AddPortDialog();
            // The suggestion is computed before the dialog opens. The user's choice is checked for
            // duplicates only after it closes.
            portDialog.PortNumber = GetAvailablePort();
            portDialog.ShowDialog();

            if (portDialog.Result == DialogResult.OK)
            {
                // Can't add a port already defined.
                if (settings.IsPortInList(portDialog.PortNumber))
                {
                    MessageBox.Show("Port: " + portDialog.PortNumber + " is already being used.\nTry using port " + GetAvailablePort() + " instead.");
                    return;
                }

                ServerSettings.PortSettings newPort = new ServerSettings.PortSettings();
                newPort.portNum = portDialog.PortNumber;
                newPort.enabled = false;
                newPort.file = "";
                settings.Ports.Add(newPort);
                // List.Sort needs PortSettings to be comparable. The reload below rebuilds the
                // list box in the new order, so list indices still match Ports.
                settings.Ports.Sort();
                SaveSettingsToFile();
                ReadAndApplySettings();
            }
        }

        /// <summary>
        /// Determines the next available port.
        /// </summary>
        /// <returns></returns>
        private int GetAvailablePort()
        {
            if (Port_ListBox.Items.Count > 0)
            {
                // The search starts at the selected port and counts up past every number in use,
                // wrapping to 1024 from 65535 or above. With 5753 and 5754 in use and 5753
                // selected, the result is 5755.
                int selectedPort = settings.Ports[Port_ListBox.SelectedIndex].portNum;

                if (selectedPort >= 65535)
                {
                    selectedPort = 1024;
                }

                while (settings.IsPortInList(selectedPort)) selectedPort++;
                return selectedPort;
            }
            else
            {
                // This default is used only when no ports exist yet.
                return 5753;  // First in list
            }
        }

        /// <summary>
        /// Handles the Click event of the DeletePort_Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DeletePort_Button_Click(object sender, EventArgs e)
        {
            changed = true;

            // If there are any ports, remove the selected one and then reload all.
            // We need to do this so a default port will be selected.
            if (Port_ListBox.Items.Count > 0)
            {
                // ReadAndApplySettings clamps the selection, so deleting the last entry selects
                // the new last one.
                settings.Ports.Remove(settings.Ports[Port_ListBox.SelectedIndex]);
                SaveSettingsToFile();
                ReadAndApplySettings();
            }
            else
            {
                DeletePortButton.Enabled = false;
            }
        }

        /// <summary>
        /// Handles clicks on the checkbox to display the message timestamps in local time
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            changed = true;
            CopyGuiToSettings();
        }

        /// <summary>
        /// Handles the Click event of the SelectIPAddressButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SelectIPAddressButton_Click(object sender, EventArgs e)
        {
            ChangeIPDialog ipDialog = new ChangeIPDialog();
            ipDialog.Address = IPAddress_Label.Text;
            ipDialog.ShowDialog();
            if (ipDialog.Result == DialogResult.OK)
            {
                IPAddress_Label.Text = ipDialog.Address;
                changed = true;
                // The new address reaches the file only through CopyGuiToSettings, which returns
                // early when no ports exist.
                CopyGuiToSettings();
            }
        }
    }
}
