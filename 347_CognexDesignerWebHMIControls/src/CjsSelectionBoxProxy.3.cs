/*
 * Defines the designer-side proxy for a selection box control as a set of attributed properties,
 * each kept in a private field and reported through the inherited NotifyChange. Each setter
 * compares the incoming value with the stored one via object.Equals and, only when they differ,
 * stores it and then calls NotifyChange with the property's name, so assigning an unchanged value
 * sends no notification. The setters are independent of each other, so nothing here keeps
 * SelectedIndex, SelectedValue and Content consistent. The two corner radius members at the end
 * hold no state and forward to the base class.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
    [Category("Controls")]
    [DefaultComponentName("SelectionBox")]
    [DisplayName("SelectionBox")]
    [Description(typeof(ControlResources), "CjsSelectionBoxProxy_Description")]
    [TypeName("CjsSelectionBox")]
    public class CjsSelectionBoxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Until a setter runs, the fields hold their defaults: null for Content and the four
        /// strings, and 0 for SelectedIndex.
        /// </summary>
        private TableData _Content;
        private string _DisplayColumn;
        private string _ValueColumn;
        private int _SelectedIndex;
        private string _SelectedValue;
        private string _ToolTip;

        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_Content_Category")]
        [DisplayName("Content")]
        [Editable]
        [Published(TagCreationOption.MustBeWritable)]
        [Saved]
        [TypeEditor("webhmi_listeditor")]
        public TableData Content
        {
            get => _Content;
            set
            {
                // The field is assigned before NotifyChange, so code reacting to the notification
                // reads the new Content; for TableData the check uses whatever Equals that type
                // provides, so a distinct instance it reports as equal is not stored.
                if (!object.Equals(value, _Content))
                {
                    _Content = value;

                    NotifyChange(nameof(Content));
                }
            }
        }

        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_DisplayColumn_Category")]
        [DisplayName("Display Column")]
        [Editable]
        [Saved]
        public string DisplayColumn
        {
            get => _DisplayColumn;
            set
            {
                if (!object.Equals(value, _DisplayColumn))
                {
                    _DisplayColumn = value;

                    NotifyChange(nameof(DisplayColumn));
                }
            }
        }

        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ValueColumn_Category")]
        [DisplayName("Value Column")]
        [Editable]
        [Saved]
        public string ValueColumn
        {
            get => _ValueColumn;
            set
            {
                if (!object.Equals(value, _ValueColumn))
                {
                    _ValueColumn = value;

                    NotifyChange(nameof(ValueColumn));
                }
            }
        }

        /// <summary>
        /// No range check is made, so -1 or an index past the last row is stored as given; with
        /// boxed ints, assigning 3 over 3 sends nothing, while 3 over 4 stores it and sends one
        /// notification.
        /// </summary>
        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedIndex_Category")]
        [DisplayName("Selected Index")]
        [Editable]
        [Published(TagCreationOption.MustBeWritable)]
        [Saved]
        public int SelectedIndex
        {
            get => _SelectedIndex;
            set
            {
                if (!object.Equals(value, _SelectedIndex))
                {
                    _SelectedIndex = value;

                    NotifyChange(nameof(SelectedIndex));
                }
            }
        }

        /// <summary>
        /// Like Content and SelectedIndex this is published with MustBeWritable, but it uses the
        /// webhmi_disabled type editor; setting it leaves SelectedIndex untouched.
        /// </summary>
        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_SelectedValue_Category")]
        [DisplayName("Selected Value")]
        [Editable]
        [Published(TagCreationOption.MustBeWritable)]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        public string SelectedValue
        {
            get => _SelectedValue;
            set
            {
                if (!object.Equals(value, _SelectedValue))
                {
                    _SelectedValue = value;

                    NotifyChange(nameof(SelectedValue));
                }
            }
        }

        [Bindable]
        [Category(typeof(ControlResources), "CjsSelectionBoxProxy_Props_ToolTip_Category")]
        [DisplayName("ToolTip")]
        [Editable]
        [Saved]
        public string ToolTip
        {
            get => _ToolTip;
            set
            {
                if (!object.Equals(value, _ToolTip))
                {
                    _ToolTip = value;

                    NotifyChange(nameof(ToolTip));
                }
            }
        }

        #region Unsupported

        /// <summary>
        /// The new modifier hides the inherited CornerRadius with a member that has no field of its
        /// own; get and set forward to base, so the value lives in the base class and this
        /// declaration adds the Saved attribute.
        /// </summary>
        [Saved]
        public new int CornerRadius
        {
            get => base.CornerRadius;
            set { base.CornerRadius = value; }
        }

        /// <summary>
        /// Same forwarding pattern as CornerRadius, applied to the unit value.
        /// </summary>
        [Saved]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            get => base.CornerRadiusUnit;
            set { base.CornerRadiusUnit = value; }
        }

        #endregion Unsupported
    }
}
