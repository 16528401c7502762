/*
 * Describes a formatted label control whose one saved, bindable value is its Text, which is
 * announced through NotifyChange only when it changes. It also implements IClipboardProvider
 * through a plain HandlesClipboard flag, and that same flag answers HandleNavigationKey, so the
 * two always agree.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Diagnostics;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Devices;
using Cognex.Designer.Implementation;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The target name and type given here, Text and string, match the Text property declared
    /// below.
    /// </summary>
    [AutoTagBindTarget("Formatted Label", false, "Text", typeof(string))]
    [DefaultComponentName("FormattedLabel")]
    [Category("Data Display")]
    [DisplayName("Formatted Label")]
    [Description(typeof(ControlResources), "CjsFormattedLabelProxy_Description")]
    [TypeName("CjsFormattedLabel")]
    public class CjsFormattedLabelProxy : CjsControlBaseProxy, IClipboardProvider
    {
        [
         Saved, Bindable,
         Editable(ControlPathItemType.ControlText),
         DisplayName("Text"),
         Category(typeof(ControlResources), "CjsFormattedLabelProxy_Props_Text_Category")
        ]
        public string Text
        {
            get { return _Text; }
            set
            {
                // Object.Equals on two strings compares contents, so reassigning equal text, or
                // null over null, skips NotifyChange.
                if (Object.Equals(value, _Text))
                    return;

                _Text = value;
                NotifyChange("Text");
            }
        }

        private string _Text;

        public override bool HandleNavigationKey
        {
            // This property has no backing field of its own. It reports whatever HandlesClipboard
            // holds, false by default, so turning clipboard handling on also makes it return true.
            get { return HandlesClipboard; }
        }

        public bool HandlesClipboard
        {
            get { return _HandlesClipboard; }
            // Unlike Text, this setter raises no NotifyChange, so a change here is not announced,
            // and neither is the resulting change in HandleNavigationKey.
            set { _HandlesClipboard = value; }
        }

        private bool _HandlesClipboard = false;


    }
}
