/*
 * Extension helpers for the display UI. They wrap scanner controller types and display items as
 * Telerik list items, prompt to save the job before an action, and prefix form titles with the
 * sensor host name. The list helpers are lazy iterators, so items are built only as the sequence
 * is enumerated, and each pass builds new items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Telerik.WinControls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal.Extensions
{
    public static class SolmetorInSightDisplayExtensions
    {
        public static RadListDataItem CreateRadListDataItem(this SolmetorMCProtocolScannerControllerType type)
        {
            // The list item shows the controller type's display string and carries the enum value
            // as its value.
            return new RadListDataItem(SolmetorMCProtocolScannerSettingsController.GetControllerTypeString(type), type);
        }

        public static IEnumerable<RadListDataItem> CreateRadListDataItems(this IEnumerable<SolmetorMCProtocolScannerControllerType> types)
        {
            // A null sequence throws only when enumeration begins, not at the call, because this
            // method is an iterator.
            foreach (var t in types)
                yield return t.CreateRadListDataItem();
        }

        public static RadListDataItem CreateRadListDataItem<T>(this SolmetorDisplayItem<T> item)
        { return new RadListDataItem(item.Text, item.Type); }
        public static IEnumerable<RadListDataItem> CreateRadListDataItems<T>(this IEnumerable<SolmetorDisplayItem<T>> items)
        {
            foreach (var i in items)
                yield return i.CreateRadListDataItem();
        }

        /// <summary>
        /// This will prompt the user to determine if a job should be saved or if the action should be canceled.
        /// The cancel parameter tells whether the user canceled the action.
        /// </summary>
        public static void PromptAndSaveJob(this SolmetorInSightDisplay display, string saveMessage, string saveCaption, Form ownerForm, out bool cancel)
        {
            cancel = false;
            var sensor = display.InSightInternal;
            // With no sensor or a disconnected one, nothing is asked and cancel stays false, so
            // the caller proceeds.
            if(sensor == null || sensor.State == SolmetorInSightState.Disconnected)
            {
                return;
            }
            var dr = Controls.Internal.SolmetorMessageBox.Show(ownerForm, saveMessage, saveCaption, Controls.Internal.SolmetorMessageBoxButtons.YesNoCancel, Controls.Internal.SolmetorMessageBoxIcons.Question);
            // Yes runs Save Job As, No returns with cancel false, and Cancel sets cancel so the
            // caller can abort.
            if (dr == Controls.Internal.SolmetorDialogResult.Yes)
                display.Edit.SaveJobAs.Execute();
            else if (dr == Controls.Internal.SolmetorDialogResult.Cancel)
                cancel = true;
        }

        /// <summary>
        /// This will update a forms text to include the correct sensor name. 
        /// </summary>
        public static void UpdateText(this Form form, SolmetorInSight inSight, string text)
        {
            try
            {
                // A null form, inSight or sensor throws here, is swallowed, and the title stays as
                // it was; a null or blank host name still yields " - text".
                var sensorName = inSight.Sensor.HostName;
                form.Text = string.Format("{0} - {1}", sensorName, text);
            }
            catch { }
        }
    }
}
