/*
 * Stores the settable values of an abstract status control: a numeric value, icon type, text
 * placement, padding, icon line color and size, and border size. Each setter compares the incoming
 * value with its field through object.Equals and returns early when they match. Otherwise it
 * writes the field and then passes NotifyChange the string that GetString yields for that
 * property's fixed id. The constructor calls InitializeRuntime before a derived constructor's body
 * runs, and derived classes such as CjsStatusProxy reuse the static helpers here.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.WebHMI.Controls.DataProviders;
    using System.Runtime.CompilerServices;

    [Category("parse_error"), Description(typeof(ControlResources), "CjsStatusBaseProxy_Description"), TypeName("CjsStatusBase"), DisplayName("parse_error")]
    public abstract class CjsStatusBaseProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Each backing field is written only by its own property setter, so every change in this
        /// class goes through the equality check and the notification.
        /// </summary>
        private int statusValue;
        private int iconType;
        private bool textToRight;
        private int textPadding;
        private CjsColor iconLineColor;
        private int iconLineSize;
        private int borderSize;

        [DisplayName("Value"), Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_Value_Category"), Editable(EditableType.Both), Saved, Bindable]
        public int Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.statusValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The ints are boxed for object.Equals, so setting 5 when 5 is stored returns here
                // with no notification, while setting 6 falls through.
                if (eq(value, this.statusValue))
                    return;
                // The field is assigned before NotifyChange, so anything that reads Value while
                // handling the notification gets the new number.
                this.statusValue = value;
                NotifyChange(GetString(1178));
            }
        }

        /// <summary>
        /// IconType is stored as a plain int. The TypeEditor attribute links the property to
        /// CjsStatusIconType through EnumProvider under a combo-box editor name.
        /// </summary>
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconType_Category"), Editable(EditableType.Both), Saved, Bindable, DisplayName("Icon Type"), TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsStatusIconType))]
        public int IconType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.iconType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.iconType))
                    return;
                this.iconType = value;
                NotifyChange(GetString(2810));
            }
        }

        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextToRight_Category"), Editable(EditableType.Both), Saved, Bindable, DisplayName("Text To Right")]
        public bool TextToRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.textToRight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.textToRight))
                    return;
                this.textToRight = value;
                NotifyChange(GetString(684));
            }
        }

        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextPadding_Category"), Editable(EditableType.Both), Saved, Bindable, DisplayName("Text Padding")]
        public int TextPadding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.textPadding; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.textPadding))
                    return;
                this.textPadding = value;
                NotifyChange(GetString(810));
            }
        }

        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineColor_Category"), Editable(EditableType.Both), Saved, Bindable, DisplayName("Icon Line Color")]
        public CjsColor IconLineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.iconLineColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.iconLineColor))
                    return;
                this.iconLineColor = value;
                NotifyChange(GetString(2830));
            }
        }

        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineSize_Category"), Editable(EditableType.Both), Saved, Bindable, DisplayName("Icon Line Size")]
        public int IconLineSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.iconLineSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (eq(value, this.iconLineSize))
                    return;
                this.iconLineSize = value;
                NotifyChange(GetString(2860));
            }
        }

        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_BorderSize_Category"), Editable(EditableType.Both), Saved, Bindable, DisplayName("Border Size")]
        public int BorderSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.borderSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This setter calls object.Equals directly rather than eq, but eq does only that
                // call, so the outcome matches the other setters.
                if (object.Equals(value, this.borderSize))
                    return;
                this.borderSize = value;
                NotifyChange(GetString(736));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CjsStatusBaseProxy()
        {
            // For a CjsStatusProxy this call runs here and again in the derived constructor, so
            // InitializeRuntime is reached twice for each instance of that type.
            InitializeRuntime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool eq(object a, object b)
        {
            return object.Equals(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.MGMU28Kz5ijpF();
        }
    }
}
