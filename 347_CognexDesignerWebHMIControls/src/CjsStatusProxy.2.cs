/*
 * Extends the status control's stored settings with three colors and three texts, one each for
 * positive, zero and negative. Its setters follow the base class's pattern exactly. The inherited
 * eq decides whether anything changed; if so, the field is written and NotifyChange receives the
 * string GetString gives for that property's own id. Construction runs the base constructor, which
 * calls InitializeRuntime, and then calls it again in this class's constructor body.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using System.Runtime.CompilerServices;

    [Category("Controls"), Description(typeof(ControlResources), "CjsStatusProxy_Description"), TypeName("CjsStatus"), DisplayName("Status"), DefaultComponentName("Status")]
    public class CjsStatusProxy : CjsStatusBaseProxy
    {
        /// <summary>
        /// The color and text fields hold their types' default values until a setter writes them,
        /// so each text starts as null.
        /// </summary>
        private CjsColor positiveColor;
        private CjsColor zeroColor;
        private CjsColor negativeColor;
        private string positiveText;
        private string zeroText;
        private string negativeText;

        [DisplayName("Color: Positive"), Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveColor_Category"), Editable(EditableType.Both), Saved, Bindable]
        public CjsColor PositiveColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.positiveColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Whether two colors count as the same depends on the Equals that CjsColor
                // defines, since eq passes both through object.Equals.
                if (eq(value, this.positiveColor))
                    return;
                this.positiveColor = value;
                NotifyChange(GetString(2888));
            }
        }

        [DisplayName("Color: Zero"), Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroColor_Category"), Editable(EditableType.Both), Saved, Bindable]
        public CjsColor ZeroColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.zeroColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.zeroColor))
                    return;
                this.zeroColor = value;
                NotifyChange(GetString(2918));
            }
        }

        [DisplayName("Color: Negative"), Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeColor_Category"), Editable(EditableType.Both), Saved, Bindable]
        public CjsColor NegativeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.negativeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.negativeColor))
                    return;
                this.negativeColor = value;
                NotifyChange(GetString(2940));
            }
        }

        [DisplayName("Text: Positive"), Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveText_Category"), Editable(EditableType.Both), Saved, Bindable]
        public string PositiveText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.positiveText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Strings compare by content. Setting "OK" over an existing "OK" returns here,
                // while null over "" or "" over null counts as a change and notifies.
                if (eq(value, this.positiveText))
                    return;
                this.positiveText = value;
                // As in every setter, the field is already updated when NotifyChange runs, so a
                // handler that reads PositiveText sees the new text.
                NotifyChange(GetString(2970));
            }
        }

        [DisplayName("Text: Zero"), Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroText_Category"), Editable(EditableType.Both), Saved, Bindable]
        public string ZeroText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.zeroText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.zeroText))
                    return;
                this.zeroText = value;
                NotifyChange(GetString(2998));
            }
        }

        [DisplayName("Text: Negative"), Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeText_Category"), Editable(EditableType.Both), Saved, Bindable]
        public string NegativeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.negativeText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.negativeText))
                    return;
                this.negativeText = value;
                NotifyChange(GetString(3018));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsStatusProxy()
        {
            // This runs after the base constructor has already called InitializeRuntime, so it is
            // the second call for the same object.
            InitializeRuntime();
        }
    }
}
