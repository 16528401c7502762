/*
 * Defines the shared settings of status-indicator controls on top of the font-aware control base:
 * an integer Value, an icon type, text placement and padding, and icon line and border styling.
 * Each property keeps a private backing field. Its setter raises NotifyChange with its own name
 * only when object.Equals treats the incoming value as different, so redundant assignments stay
 * silent. The properties are independent and may be set in any order. The class is abstract, so it
 * is used through subclasses such as the status proxy below, which adds per-state colors and
 * texts.
 */
using System;

using DatabaseProxy = Cognex.Designer.Core.DatabaseProxy;
using ControlBaseProxy = Cognex.Designer.Core.ControlBaseProxy;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Abstract, so it is never created on its own; every field below is shared by each derived
    /// status proxy.
    /// </summary>
    [TypeName("CjsStatusBase")]
    [Description(typeof(ControlResources), "CjsStatusBaseProxy_Description")]
    [Category("CjsStatusBaseProxy_Category"), DisplayName("CjsStatusBaseProxy_DisplayName")]
    public abstract class CjsStatusBaseProxy : CjsControlWithFontProxy
    {
        #region Properties

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_Value_Category")]
        [DisplayName("Value")]
        [Editable, Saved]
        public Int32 Value
        {
            get { return this.statusValue; }
            set
            {
                // Value is a plain Int32 with no range check. Equal values, including a repeated 0
                // on a fresh instance, produce no notification.
                if (!object.Equals(value, this.statusValue))
                {
                    this.statusValue = value;
                    NotifyChange("Value");
                }
            }
        } private Int32 statusValue;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconType_Category")]
        [DisplayName("Icon Type")]
        [TypeEditor(
            "webhmi_filteredcomboboxeditor",
            new [] { typeof(Cognex.Designer.WebHMI.Controls.DataProviders.EnumProvider) , typeof(CjsStatusIconType) }
        )]
        [Editable, Saved]
        public System.Int32 IconType
        {
            get { return this.iconType; }
            set
            {
                if (!object.Equals(value, this.iconType))
                {
                    this.iconType = value;
                    NotifyChange("IconType");
                }
            }
        } private System.Int32 iconType;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextToRight_Category")]
        [DisplayName("Text To Right")]
        [Editable, Saved]
        public System.Boolean TextToRight
        {
            get { return this.textToRight; }
            set
            {
                // Booleans compare by value, so only a flip between true and false notifies; the
                // field starts false.
                if (!object.Equals(value, this.textToRight))
                {
                    this.textToRight = value;
                    NotifyChange("TextToRight");
                }
            }
        } private System.Boolean textToRight;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_TextPadding_Category")]
        [DisplayName("Text Padding")]
        [Editable, Saved]
        public Int32 TextPadding
        {
            get { return this.textPadding; }
            set
            {
                if (!object.Equals(value, this.textPadding))
                {
                    this.textPadding = value;
                    NotifyChange("TextPadding");
                }
            }
        } private Int32 textPadding;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineColor_Category")]
        [DisplayName("Icon Line Color")]
        [Editable, Saved]
        public CjsColor IconLineColor
        {
            get { return this.iconLineColor; }
            set
            {
                if (!object.Equals(value, this.iconLineColor))
                {
                    this.iconLineColor = value;
                    NotifyChange("IconLineColor");
                }
            }
        } private CjsColor iconLineColor;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_IconLineSize_Category")]
        [DisplayName("Icon Line Size")]
        [Editable, Saved]
        public Int32 IconLineSize
        {
            get { return this.iconLineSize; }
            set
            {
                if (!object.Equals(value, this.iconLineSize))
                {
                    this.iconLineSize = value;
                    NotifyChange("IconLineSize");
                }
            }
        } private Int32 iconLineSize;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusBaseProxy_Props_BorderSize_Category")]
        [DisplayName("Border Size")]
        [Editable, Saved]
        public System.Int32 BorderSize
        {
            get { return this.borderSize; }
            set
            {
                // BorderSize, like IconLineSize and TextPadding, accepts any Int32, negatives
                // included.
                if (!object.Equals(value, this.borderSize))
                {
                    this.borderSize = value;
                    NotifyChange("BorderSize");
                }
            }
        } private System.Int32 borderSize;

        #endregion Properties
    }
}
