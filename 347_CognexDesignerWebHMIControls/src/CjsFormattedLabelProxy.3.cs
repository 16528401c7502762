/*
 * Provides a label control with one change-checked Text property, which stores the new value and
 * calls NotifyChange only when the value differs. Navigation-key handling follows the
 * HandlesClipboard flag.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Remote.View;
using System;
using System.Xml.Serialization;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsFormattedLabelProxy_Description")]
    [Category("Controls")]
    [DefaultComponentName("FormattedLabel")]
    [TypeName("CjsFormattedLabel")]
    [DisplayName("FormattedLabel")]
    public class CjsFormattedLabelProxy : CjsControlBaseProxy, IClipboardProvider
    {
        private string text;

        [Editable(0)]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsFormattedLabelProxy_Props_Text_Category")]
        [Saved]
        [Bindable]
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                // Null and equal strings count as unchanged, so they send no notification.
                if (object.Equals(value, this.text))
                {
                    return;
                }

                this.text = value;
                this.NotifyChange("Text");
            }
        }

        /// <summary>
        /// This forwards to HandlesClipboard, so navigation keys are claimed only while that flag
        /// is true. The flag defaults to false.
        /// </summary>
        public override bool HandleNavigationKey => this.HandlesClipboard;

        public bool HandlesClipboard { get; set; }
    }
}
