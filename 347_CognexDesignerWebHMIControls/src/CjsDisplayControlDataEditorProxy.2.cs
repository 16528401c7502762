/*
 * Defines a table control whose content is a CjsDisplayDataCollection. The only property added is
 * Data. Its setter stores a new collection and notifies under "Data" only when Object.Equals
 * reports that the collection differs from the stored one.
 */
using System;
using Cognex.Designer.Core;
using ControllerCore = Cognex.Designer.Remote;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsDisplayControlDataEditor")]
    [DefaultComponentName("DisplayDataEditor")]
    [Description(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Description")]
    [DisplayName("Display Data Editor")]
    [Category("In-Sight")]
    public partial class CjsDisplayControlDataEditorProxy : CjsTableBaseProxy
    {
        /// <summary>
        /// The disabled editor key goes with the Published read-only tag option. The collection is
        /// set by assignment or binding, not typed in.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Props_Data_Category")]
        [DisplayName("Data")]
        [TypeEditor("webhmi_disabled", new Object[0])]
        [Editable(0)]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.ReadOnly)]
        [Saved]
        [Bindable]
        public CjsDisplayDataCollection Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                // Editing items inside the current collection does not pass through this setter,
                // so only replacing the collection raises the notification.
                if (!Object.Equals(value, this._Data))
                {
                    this._Data = value;
                    NotifyChange("Data");
                }
            }
        }

    }
} // Cognex.Designer.WebHMI.Controls
