/*
 * Exposes a formatted-label control to the designer through a Text property that is editable,
 * bindable and saved, and that raises a change notification only when its value really differs.
 * Whether the control handles navigation keys follows the HandlesClipboard flag, which starts out
 * false.
 */
using Cognex.Designer.Core;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsFormattedLabel")]
    [DefaultComponentName("FormattedLabel")]
    [Category("Controls")]
    [DisplayName("FormattedLabel")]
    [Description(typeof(ControlResources), "CjsFormattedLabelProxy_Description")]
    public class CjsFormattedLabelProxy : CjsControlBaseProxy, IClipboardProvider
    {
        private string _Text;

        [Editable]
        [Bindable]
        [Saved]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsFormattedLabelProxy_Props_Text_Category")]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // object.Equals compares strings by value and treats two nulls as equal, so
                // setting the same text again, or null over null, returns before NotifyChange.
                if (object.Equals(value, _Text))
                {
                    return;
                }

                _Text = value;

                NotifyChange("Text");
            }
        }

        public override bool HandleNavigationKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Mirrors HandlesClipboard, so while that flag keeps its default of false this
                // control reports that it does not handle navigation keys.
                return HandlesClipboard;
            }
        }

        public bool HandlesClipboard { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsFormattedLabelProxy()
        {
        }
    }
}
