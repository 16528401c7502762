/*
 * Declares a designer-side proxy for a display data editor, derived from CjsTableBaseProxy, that
 * exposes a single saved, bindable Data collection. The class is published under
 * "InSightControllerFunctions".
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System.Security;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Utils;

    [Category("Vision Controls and Displays")]
    [TypeName("CjsDisplayControlDataEditor")]
    [DisplayName("Display Data Editor")]
    [Published("InSightControllerFunctions")]
    [DefaultComponentName("DisplayDataEditor")]
    [Description(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Description")]
    public class CjsDisplayControlDataEditorProxy : CjsTableBaseProxy
    {
        /// <summary>
        /// Private members to store properties.
        /// </summary>
        private CjsDisplayDataCollection dataField;

        [Bindable]
        [Editable(EditableAttribute.EditMode.Instance)]
        [Category(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Props_Data_Category")]
        [Published(TagCreationOption.Get)]
        [DisplayName("Data")]
        [TypeEditor("webhmi_disabled")]
        [Saved]
        public CjsDisplayDataCollection Data
        {
            get
            {
                return dataField;
            }

            set
            {
                // object.Equals lets null or the same instance fall through to the early return,
                // so only a different collection is stored and announced.
                if (Equals(value, dataField))
                {
                    return;
                }

                dataField = value;
                this.NotifyChange("Data");
            }
        }

        /// <summary>
        /// The constructor sets nothing, so Data stays null until it is assigned.
        /// </summary>
        public CjsDisplayControlDataEditorProxy()
        {
        }
    }
}
