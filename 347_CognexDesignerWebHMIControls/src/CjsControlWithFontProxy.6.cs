/*
 * Holds the text styling shared by font-bearing web HMI control proxies: size, family, color,
 * alignment and bold. Each setter compares the incoming value with its backing field and returns
 * early when they match. Otherwise it stores the value and then calls NotifyChange with the result
 * of btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA, so observers hear only about real changes,
 * after the field already holds the new value. The attributes mark every property as saved,
 * bindable and grouped under Text, and FontFamily gets a filtered combo box editor fed by
 * SafeFontsProvider. The class is abstract, so concrete controls such as the date-time entry
 * inherit these members.
 */
#pragma warning disable 0108
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Designer;
    using Cognex.Designer.Core;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.Controls.DataProviders;
    using Cognex.Designer.Database;
    using Cognex.Designer.WebServices;


    [Description(typeof(ControlResources), "CjsControlWithFontProxy_Description")]
    [TypeName("CjsControlWithFont")]
    public abstract class CjsControlWithFontProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// The backing fields start at their type defaults (0, null, default color, default
        /// alignment, false) until a setter assigns them.
        /// </summary>
        private int _fontSize;

        private string _fontFamily;

        private CjsColor _fontColor;

        private CjsTextAlignment _textAlignment;

        private bool _bold;

        /// <summary>
        ///     Gets or sets the FontSize.
        /// </summary>
        [DisplayName("Font Size")]
        [Category("Text")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public virtual int FontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._fontSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This is a plain int comparison, so assigning 12 over an existing 12 returns
                // before any notification.
                if (value == this._fontSize)
                {
                    return;
                }
                // The field is written before NotifyChange so a handler that reads FontSize back
                // sees the new size.
                this._fontSize = value;
                this.NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(748));
            }
        }

        /// <summary>
        ///     Gets or sets the FontFamily of this control.
        /// </summary>
        [DisplayName("Font Family")]
        [Category("Text")]
        [Editable(false)]
        [Bindable]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
        [Saved]
        public string FontFamily
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._fontFamily;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String equality compares content, so an equal string built elsewhere raises
                // nothing, and null over null also counts as unchanged.
                if (value == this._fontFamily)
                {
                    return;
                }
                this._fontFamily = value;
                this.NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1114));
            }
        }

        /// <summary>
        ///     Gets or sets the FontColor.
        /// </summary>
        [DisplayName("Font Color")]
        [Category("Text")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public CjsColor FontColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._fontColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // object.Equals treats two nulls as equal and otherwise defers to the value's own
                // Equals, so what counts as a color change follows CjsColor's definition of
                // equality.
                if (object.Equals(value, this._fontColor))
                {
                    return;
                }
                this._fontColor = value;
                this.NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(514));
            }
        }

        /// <summary>
        ///     Gets or sets how the text is aligned.
        /// </summary>
        [DisplayName("Text Alignment")]
        [Category("Text")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public virtual CjsTextAlignment TextAlignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._textAlignment;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Equality here is whatever == means for CjsTextAlignment; an unchanged alignment
                // skips the notification.
                if (value == this._textAlignment)
                {
                    return;
                }
                this._textAlignment = value;
                this.NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(768));
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the text is bold.
        /// </summary>
        [DisplayName("Bold")]
        [Category("Text")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public bool Bold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bold;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Both bools are boxed for object.Equals, which still compares their values, so
                // setting true over true raises nothing.
                if (object.Equals(value, this._bold))
                {
                    return;
                }
                this._bold = value;
                this.NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1138));
            }
        }
    }
}
