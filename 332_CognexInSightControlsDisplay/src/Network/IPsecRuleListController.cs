using System;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

using Resource = Cognex.InSight.Explorer.Resources.Resource;

namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// Edits a private clone of the rule collection and copies it back into the caller's collection
    /// only in OnOK, so closing without OK leaves the caller's rules unchanged.
    /// </summary>
    internal class IPsecRuleListController
    {
        /// <summary>
        /// Creates a new IPsecRuleListController object with a view interface
        /// </summary>
        /// <param name="view">the view receiving the data</param>
        public IPsecRuleListController(IIPsecRuleListControlView view)
        {
            mView = view;
            mIPsecRuleList = null;
        }

        /// <summary>
        /// Object being edited
        /// </summary>
        internal SolmetorIPsecRuleCollection Subject
        {
            get { return mIPsecRuleList; }

            set
            {
                // Setting null throws here, because Clone is called on the value.
                if (mIPsecRuleList != value)
                {
                    // The clone is what the view shows and edits. The original is kept only so
                    // OnOK can overwrite it.
                    mIPsecRuleList = value.Clone() as SolmetorIPsecRuleCollection;
                    mIPsecRuleListRef = value;
                    mView.RefreshListBox();
                    SetButtonEnabledStates();
                }
            }
        }

        /// <summary>
        /// InSight currently connected (may be null for a sensor add)
        /// </summary>
        internal SolmetorInSight InSight
        {
            get { return mInSight; }

            set
            {
                mInSight = value;
                // The helper's camera is static, so setting it here changes it for every user of
                // SolmetorIPsecHelper.
                SolmetorIPsecHelper.InSight = value;
            }
        }

        internal void OnAdd()
        {
            using (AddEditIPsecRuleDialog addEditIPsecDialog = new AddEditIPsecRuleDialog())
            {
                SolmetorIPsecRule ruleToAdd = new SolmetorIPsecRule();

                // Set the sequence to the last sequence + 1
                float sequence = (mIPsecRuleList == null || mIPsecRuleList.Count == 0) ? 0 : mIPsecRuleList[mIPsecRuleList.Count - 1].Precedence;
                ruleToAdd.Precedence = sequence + 1.0f;
                // The Id is one above the highest Id in use, and the mirrored rule takes Id + 1,
                // so the names stay unique after any deletion.
                int nextId = 0;
                if (mIPsecRuleList != null)
                {
                    foreach (SolmetorIPsecRule existingRule in mIPsecRuleList)
                    {
                        if (existingRule.Id >= nextId)
                        {
                            nextId = existingRule.Id + 1;
                        }
                    }
                }
                ruleToAdd.Id = nextId;

                // The name carries the camera MAC address. SetIPsecRules relies on this to find
                // this camera's existing Windows rules.
                ruleToAdd.Name = mInSight.Sensor.MacAddress + '-' + ruleToAdd.Id.ToString();
                ruleToAdd.SrcIPAddress = mInSight.RemoteIPAddress;
                ruleToAdd.Enabled = true;

                addEditIPsecDialog.InSight = mInSight;
                addEditIPsecDialog.AddMode = true;
                addEditIPsecDialog.Subject = ruleToAdd;
                addEditIPsecDialog.ShowDialog();

                if (addEditIPsecDialog.DialogResult == DialogResult.OK)
                {
                    // Before adding the IPsec rule, create its mirrored rule
                    SolmetorIPsecRule mirroredRule = CreateMirroredRule(ruleToAdd);

                    mIPsecRuleList.Add(ruleToAdd);
                    mIPsecRuleList.Add(mirroredRule);

                    mView.ShowSelectedItem = true;
                    // Selects the mirrored rule, which is the last item added.
                    mView.SelectedItemIndex = (mIPsecRuleList.Count - 1);
                    mView.RefreshListBox();
                }

                SetButtonEnabledStates();

                addEditIPsecDialog.InSight = null;
            }
        }

        /// <summary>
        /// Creates a temporary mirrored rule from user's input
        /// </summary>
        /// <param name="ruleToAdd">
        ///     An IP security rule that the user just created 
        ///     (and user will save it when clicking OK in dialog)
        /// </param>
        /// <returns>A rule based on the original rule with swapped ports. Sequence, Id, Name and Direction are different.</returns>
        private SolmetorIPsecRule CreateMirroredRule(SolmetorIPsecRule ruleToAdd)
        {
            // Copies every field from the original, then overrides precedence, Id, name, ports and
            // direction.
            SolmetorIPsecRule mirroredRule = new SolmetorIPsecRule(ruleToAdd);

            // Sequence + 1 (Sequence is a float number)
            ++mirroredRule.Precedence;

            // Set new ID
            mirroredRule.Id = ++mirroredRule.Id; // ID + 1;

            // Set new name
            mirroredRule.Name = mInSight.Sensor.MacAddress + '-' + mirroredRule.Id;

            // Swap source and destination ports
            mirroredRule.SrcPort = ruleToAdd.DestPort;
            // Each port range moves as a pair with its last port, so the ranges are swapped whole,
            // for example 1000..1010 to 2000 becomes 2000 to 1000..1010.
            mirroredRule.LastSrcPort = ruleToAdd.LastDestPort;
            mirroredRule.DestPort = ruleToAdd.SrcPort;
            mirroredRule.LastDestPort = ruleToAdd.LastSrcPort;

            // If original rule is outbound, this one is inbound
            // Or if original rule is inbound, this one is outbound
            mirroredRule.Outbound = !ruleToAdd.Outbound;

            return mirroredRule;
        }

        /// <summary>
        /// The edit dialog changes the rule in place in the cloned list. The list is refreshed
        /// whether or not the user pressed OK. Only the first selected index is used.
        /// </summary>
        internal void OnEdit(int[] selectedIndices)
        {
            using (AddEditIPsecRuleDialog addEditIPsecDialog = new AddEditIPsecRuleDialog())
            {
                addEditIPsecDialog.InSight = mInSight;

                if (selectedIndices != null && selectedIndices.Length > 0)
                {
                    int selectedIndex = selectedIndices[0];

                    SolmetorIPsecRule ipsecRule = mIPsecRuleList[selectedIndex];
                    if (ipsecRule != null)
                    {
                        // Show the edit dialog for the specific IPsec rule
                        addEditIPsecDialog.Subject = ipsecRule;
                        addEditIPsecDialog.AddMode = false;
                        addEditIPsecDialog.ShowDialog();

                        // Refresh the list box in the current tab
                        mView.ShowSelectedItem = true;
                        mView.SelectedItemIndex = selectedIndex;
                        mView.RefreshListBox();
                    }
                }

                SetButtonEnabledStates();

                addEditIPsecDialog.InSight = null;
            }
        }

        internal void OnDeleteAll()
        {
            string msg = Resource.ConfirmIPsecRuleDeleteMessage;
            if (SolmetorMessageBox.Show(msg, Resource.GeneralStringConfirmDelete, SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.OK)
            {
                mIPsecRuleList.Clear();
                mView.RefreshListBox();
            }

            SetButtonEnabledStates();
        }

        internal void OnDelete(int[] selectedIndices)
        {
            if (selectedIndices != null && selectedIndices.Length > 0)
            {
                string msg = Resource.ConfirmIPsecRuleDeleteMessage;
                if (selectedIndices.Length > 1)
                {
                    msg = InSightDisplay.ConfirmIPsecRulesDeleteMessage;
                }

                if (SolmetorMessageBox.Show(msg, Resource.GeneralStringConfirmDelete, SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.OK)
                {
                    // Remove from the highest index down so the remaining indices stay valid
                    int[] sortedIndices = (int[])selectedIndices.Clone();
                    Array.Sort(sortedIndices);
                    // Removing in descending order means an index that has been removed never
                    // shifts one still waiting. For example, with {1,3}, 3 goes first and 1 stays
                    // valid.
                    for (int i = sortedIndices.Length - 1; i >= 0; --i)
                    {
                        int selectedIndex = sortedIndices[i];

                        // Find the chosen rule in the list
                        SolmetorIPsecRule ipsecRule = mIPsecRuleList[selectedIndex];
                        if (ipsecRule != null)
                        {
                            mIPsecRuleList.RemoveAt(selectedIndex);
                            // After the last item is removed, the selection moves to the item
                            // before it. When the list becomes empty this gives -1.
                            int newSelectedIndex = (selectedIndex < mIPsecRuleList.Count) ? selectedIndex : selectedIndex - 1;
                            mView.ShowSelectedItem = true;
                            mView.SelectedItemIndex = newSelectedIndex;
                        }
                    }

                    mView.RefreshListBox();
                }
            }

            SetButtonEnabledStates();
        }

        /// <summary>
        /// the selection of the Subject's collection has changed.
        /// </summary>
        /// <param name="count"></param>
        internal void OnSelectedIndexChanged(int count)
        {
            SetButtonEnabledStates();

            if (count > 0) { mView.ShowSelectedItem = true; }
        }

        internal void OnOK()
        {
            // The caller's collection is emptied and refilled rather than replaced, so the object
            // the caller holds sees the edited rules.
            mIPsecRuleListRef.Clear();

            foreach (SolmetorIPsecRule rule in mIPsecRuleList)
            {
                mIPsecRuleListRef.Add(rule);
            }
        }

        /// <summary>
        /// Moves the selected item up one sequence position
        /// </summary>
        /// <param name="selectedIndices"></param>
        internal void OnUp(int[] selectedIndices)
        {
            // Assumes a selection whose first index is greater than 0. SetButtonEnabledStates
            // enables Move Up only in that case.
            int currentIndex = selectedIndices[0];
            float tempSequence = mIPsecRuleList[currentIndex - 1].Precedence;
            mIPsecRuleList[currentIndex - 1].Precedence = mIPsecRuleList[currentIndex].Precedence;
            mIPsecRuleList[currentIndex].Precedence = tempSequence;

            // This is a hack since we cannot assign a new sequence order to the existing SolmetorIPsecRuleCollection via its interface
            // which causes the sorting to not physically happen
            Cognex.InSight.Sensor.SolmetorIPsecRuleCollection tmpList = new SolmetorIPsecRuleCollection();
            foreach (SolmetorIPsecRule rule in mIPsecRuleList)
            {
                tmpList.Add(rule);
            }
            mIPsecRuleList = tmpList;

            mView.SelectedItemIndex = --currentIndex;
            mView.RefreshListBox();

            SetButtonEnabledStates();
        }

        /// <summary>
        /// Moves the selected item down one sequence position
        /// </summary>
        /// <param name="selectedIndices"></param>
        internal void OnDown(int[] selectedIndices)
        {
            // Assumes the first selected index is below the last index. Move Down is enabled only
            // in that case.
            int currentIndex = selectedIndices[0];
            float currRuleSequence = mIPsecRuleList[currentIndex + 1].Precedence;
            mIPsecRuleList[currentIndex + 1].Precedence = mIPsecRuleList[currentIndex].Precedence;
            mIPsecRuleList[currentIndex].Precedence = currRuleSequence;

            // This is a hack since we cannot assign a new sequence order to the existing SolmetorIPsecRuleCollection via its interface
            // which causes the sorting to not physically happen
            Cognex.InSight.Sensor.SolmetorIPsecRuleCollection tmpList = new SolmetorIPsecRuleCollection();
            foreach (SolmetorIPsecRule rule in mIPsecRuleList)
            {
                tmpList.Add(rule);
            }
            mIPsecRuleList = tmpList;

            mView.SelectedItemIndex = ++currentIndex;
            mView.RefreshListBox();

            SetButtonEnabledStates();
        }

        /// <summary>
        /// This method saves and updates IPsec rules
        /// </summary>
        /// <param name="inSight"></param>
        /// <param name="enabled">Flag to reflect if this is to be used</param>
        /// <param name="ipsecRuleList">List of IPsec rules to be saved</param>
        /// <returns>method status</returns>
        internal static int SetIPsecRules(SolmetorInSight inSight, SolmetorIPsecRuleCollection ipsecRuleList, bool enabled)
        {
            int retval = 0;

            // Order the given ipsecRuleList by the IP Security rule ID.
            List<SolmetorIPsecRule> ipSecSortedList = new List<SolmetorIPsecRule>();

            foreach (SolmetorIPsecRule rule in ipsecRuleList)
            {
                // Every rule is stamped with the group enable flag before it is sent, and this
                // changes the caller's rule objects.
                rule.GroupEnabled = enabled;

                if (ipSecSortedList.Count == 0)
                {
                    ipSecSortedList.Add(rule);
                }
                else
                {
                    int count = ipSecSortedList.Count;
                    bool wasAdded = false;
                    // Walks the list until it finds the first rule with a higher Id and inserts
                    // before it. If none is higher, the rule is appended. The result is built only
                    // by this insertion logic.
                    for (int index = 0; index < count; index++)
                    {
                        if (rule.Id >= ipSecSortedList[index].Id)
                        {
                            continue;
                        }

                        ipSecSortedList.Insert(index, rule);
                        wasAdded = true;
                        break;
                    }

                    if (!wasAdded)
                    {
                        ipSecSortedList.Add(rule);
                    }
                }
            }

            // Get the existing Windows IPSec rules to be updated
            List<SolmetorIPsecRule> windowsIPsecList = null;
            try
            {
                windowsIPsecList = SolmetorIPsecHelper.GetExistingRules();
                // Windows rules are captured before removal, so the ones for other cameras can be
                // added back at the end.
                SolmetorIPsecHelper.RemoveWindowsIPsecRules();
            }
            catch (Exception exception)
            {
                Trace.TraceError(exception.Message);
                return -1;
            }

            EvMessageHandler messageHandler = inSight.GetInternalIsp().EvMessageHandler;

            // Delete all existing IP Security Rules in the camera
            string evCommand = "SetSystemConfig(\"IpsecDeleteAllRules\")";
            try
            {
                // A failed delete is only traced. The adds below still run.
                retval = messageHandler.SendEvCommand(evCommand);
            }
            catch (Exception exception)
            {
                Trace.TraceError(evCommand + " : " + exception.Message);
            }

            int lastIndex = 0;
            int addFailureCode = 0;
            // Add the IP Security Rules
            foreach (SolmetorIPsecRule rule in ipSecSortedList)
            {
                StringBuilder addCmdBuilder = new StringBuilder();

                addCmdBuilder.Append("SetSystemConfig(\"IpsecAddRule\",");
                // Argument order: precedence, host, destination IP range, source ports,
                // destination ports, protocol, authentication, encryption, hex key, key length,
                // enabled, outbound, constant 1, then a last-rule flag.
                addCmdBuilder.Append(rule.Precedence);
                addCmdBuilder.Append(",\"");
                // Quotes are removed so the host name cannot end the quoted argument early.
                addCmdBuilder.Append(StripQuotes(rule.HostName));
                addCmdBuilder.Append("\",\"");
                // An Any or None destination is sent as an empty string.
                if (!rule.DestIPAddress.Equals(IPAddress.Any) && !rule.DestIPAddress.Equals(IPAddress.None))
                {
                    addCmdBuilder.Append(rule.DestIPAddress);
                }
                addCmdBuilder.Append("\",\"");
                if (!rule.LastDestIPAddress.Equals(IPAddress.None))
                {
                    addCmdBuilder.Append(rule.LastDestIPAddress);
                }
                addCmdBuilder.Append("\",");
                addCmdBuilder.Append(rule.SrcPort);
                addCmdBuilder.Append(",");
                addCmdBuilder.Append(rule.LastSrcPort);
                addCmdBuilder.Append(",");
                addCmdBuilder.Append(rule.DestPort);
                addCmdBuilder.Append(",");
                addCmdBuilder.Append(rule.LastDestPort);
                addCmdBuilder.Append(",");
                addCmdBuilder.Append((int)rule.Protocol);
                addCmdBuilder.Append(",");
                addCmdBuilder.Append((int)rule.AuthenticationAlgorithm);
                addCmdBuilder.Append(",");
                addCmdBuilder.Append((int)rule.EncryptionAlgorithm);
                addCmdBuilder.Append(",\"");
                // The pre-shared key is encrypted with the camera MAC address and sent as
                // lowercase hex, two characters per byte.
                byte[] encPresharedKey = SolmetorIPsecRule.Encrypt(rule.PresharedKey, inSight.Sensor.MacAddress);
                StringBuilder keyHexBuilder = new StringBuilder();
                foreach (byte keyByte in encPresharedKey)
                {
                    keyHexBuilder.Append(keyByte.ToString("x2"));
                }
                addCmdBuilder.Append(keyHexBuilder.ToString());
                addCmdBuilder.Append("\",");
                addCmdBuilder.Append(rule.PresharedKeyLength);
                addCmdBuilder.Append(rule.Enabled ? ",1," : ",0,");
                addCmdBuilder.Append(rule.Outbound ? "1," : "0,");
                addCmdBuilder.Append("1,");
                // Only the final rule's command ends with 1. All the earlier ones end with 0.
                if (lastIndex.Equals(ipSecSortedList.Count - 1))
                {
                    addCmdBuilder.Append("1)");
                }
                else
                {
                    addCmdBuilder.Append("0)");
                }

                evCommand = addCmdBuilder.ToString();
                try
                {
                    retval = messageHandler.SendEvCommand(evCommand);
                    if (retval != 0 && addFailureCode == 0)
                    {
                        addFailureCode = retval;
                    }
                }
                catch (Exception exception)
                {
                    Trace.TraceError("SetSystemConfig(\"IpsecAddRule\") : " + exception.Message);
                    if (addFailureCode == 0)
                    {
                        addFailureCode = -1;
                    }
                }
                lastIndex++;
            }

            // Check to see whether the existing Windows IPSec rules are replaced by the IP Security rules
            if (windowsIPsecList != null && windowsIPsecList.Count > 0)
            {
                // Iterates in reverse so removals do not skip entries. This camera's rules are
                // identified by the MAC address in the name.
                for (int index = windowsIPsecList.Count - 1; index >= 0; index--)
                {
                    // If the Windows IPSec rule belongs to this camera, then remove it from the existing Windows IPSec list
                    if (windowsIPsecList[index].Name.Contains(inSight.Sensor.MacAddress))
                    {
                        windowsIPsecList.Remove(windowsIPsecList[index]);
                    }
                }
            }

            // If there are no Windows IPSec rules then instantiate a list to put all IP Security rules
            if (windowsIPsecList == null)
            {
                windowsIPsecList = new List<SolmetorIPsecRule>();
            }

            // Add the IP Security rules that need to be added in the Windows IPSec
            foreach (SolmetorIPsecRule ipsecRule in ipsecRuleList)
            {
                if (SolmetorIPsecHelper.IsWindowsIPsecRule(ipsecRule))
                {
                    windowsIPsecList.Add(ipsecRule);
                }
            }

            // Set the IPSec states
            try
            {
                bool cameraIPsecEnabled = false;
                bool evFailure = false;
                bool stateKnown = GetIPsecEnabled(inSight, ref cameraIPsecEnabled) == 0;
                // Sends the enable command when the camera's current state differs or cannot be read.
                if (!stateKnown || cameraIPsecEnabled != enabled)
                {
                    evCommand = "SetSystemConfig(\"IpsecEnable\"," + (enabled ? "1" : "0") + ",1)";
                    retval = 0;
                    try
                    {
                        retval = messageHandler.SendEvCommand(evCommand);
                    }
                    catch (Exception setIpsecEnabledException)
                    {
                        // trace this exception but carry on with operations
                        Trace.TraceError(evCommand + " : " + setIpsecEnabledException.Message);
                        evFailure = true;
                    }
                }

                // Windows rules are added back even if the enable command failed. That failure
                // only changes the return value.
                SolmetorIPsecHelper.AddWindowsIPsecRules(windowsIPsecList);
                if (evFailure)
                {
                    return retval;
                }

            }
            catch (Exception exception)
            {
                Trace.TraceError(exception.Message);
                return -1;
            }

            return (addFailureCode != 0) ? addFailureCode : messageHandler.LastResponseCode;
        }

        /// <summary>
        /// Gets the sensor IPsec enable state
        /// </summary>
        /// <param name="inSight">SolmetorInSight</param>
        /// <param name="enabled">sets to True or False depending on sensor ipsec enabled state</param>
        /// <returns>success flag</returns>
        internal static int GetIPsecEnabled(SolmetorInSight inSight, ref bool enabled)
        {
            // With a null camera this returns 0 and leaves enabled unchanged.
            if (inSight == null) { return 0; }

            EvMessageHandler messageHandler = inSight.GetInternalIsp().EvMessageHandler;
            string evCommand = "GetSystemConfig(\"IpsecEnable\")";
            int retval = 0;
            try
            {
                retval = messageHandler.SendEvCommand(evCommand);
            }
            catch (Exception exception)
            {
                Trace.TraceError(evCommand + " : " + exception.Message);
                return -1;
            }

            // Disabling the resolver keeps the response from pulling in external entities.
            XmlTextReader xmlReader = new XmlTextReader(messageHandler.LastResponse, XmlNodeType.Element, null);
            xmlReader.XmlResolver = null;
            if (xmlReader.Read())
            {
                string value = xmlReader.ReadElementContentAsString();
                // Any value other than UNKNOWN, 0 or 1 leaves enabled unchanged and keeps the
                // command's return code.
                if (value.Equals("UNKNOWN"))
                {
                    retval = -1;
                    enabled = false;
                }
                else if (value.Equals("0"))
                {
                    retval = 0;
                    enabled = false;
                }
                else if (value.Equals("1"))
                {
                    retval = 0;
                    enabled = true;
                }
            }

            return retval;
        }

        #region Private Methods

        void SetButtonEnabledStates()
        {
            // All editing buttons need a camera, a loaded list and modify permission on IS.CFG.
            bool enabled = (mInSight != null && mIPsecRuleList != null) ? mInSight.ConnectedUser.HasModifyPermission("IS.CFG") : false;
            int[] indices = mView.SelectedIndices;
            int indexCount = indices == null ? 0 : indices.Length;
            if (indexCount > 0)
            {
                mView.EditEnabled = enabled;
                mView.DeleteEnabled = enabled;
                int indexLow = mView.SelectedIndices[0];
                int indexHigh = mView.SelectedIndices[indexCount - 1];
                mView.MoveUpEnabled = (indexLow > 0) && enabled;
                mView.MoveDownEnabled = (indexHigh < (mIPsecRuleList.Count - 1)) && enabled;
            }
            else
            {
                mView.EditEnabled = false;
                mView.DeleteEnabled = false;
                mView.MoveUpEnabled = false;
                mView.MoveDownEnabled = false;
            }
            mView.DeleteAllEnabled = (mIPsecRuleList.Count > 0) && enabled;
            // Add is disabled at 32 rules. Each add inserts two, so the count can reach 33.
            mView.AddEnabled = (mIPsecRuleList.Count < 32) && enabled;
        }

        /// <summary>
        /// Removes double quotes so a value cannot break out of a quoted command argument
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value == null ? null : value.Replace("\"", String.Empty);
        }

        private readonly IIPsecRuleListControlView mView;  
        private SolmetorIPsecRuleCollection mIPsecRuleList;
        private SolmetorIPsecRuleCollection mIPsecRuleListRef;
        private SolmetorInSight mInSight;
        #endregion
    }
}
