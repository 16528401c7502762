/*
 * Describes a formatted label whose Text is stored, bindable and change-notified, while
 * HandlesClipboard is a plain flag that also decides HandleNavigationKey.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsFormattedLabelProxy_Description")]
    [DefaultComponentName("FormattedLabel")]
    [AutoTagBindTarget("Formatted Label", false, "Text", new System.Type[] {typeof(string)})]
    [TypeName("CjsFormattedLabel")]
    [Category("Data Display")]
    [DisplayName("Formatted Label")]
    public class CjsFormattedLabelProxy : CjsControlBaseProxy, IClipboardProvider
    {
        [AccessedThroughProperty("Text")]
        private string text;

        // This field is not marked Saved, and its setter stores the value without comparing it or
        // calling NotifyChange.
        private bool handlesClipboard;

        [Saved]
        [Editable(0)]
        [Bindable]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsFormattedLabelProxy_Props_Text_Category")]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Text starts null, so assigning null first returns here, while assigning an empty
                // string notifies.
                if (object.Equals(value, text))
                {
                    return;
                }
                text = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1368));
            }
        }

        public bool HandlesClipboard
        {
            get
            {
                return handlesClipboard;
            }
            set
            {
                handlesClipboard = value;
            }
        }

        // Read from HandlesClipboard on every access, so setting that flag to true also makes this
        // override return true.
        public override bool HandleNavigationKey => HandlesClipboard;


        public CjsFormattedLabelProxy()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.yjoOxXDzemsKk();
        }
    }
}
