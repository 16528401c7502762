/*
 * Describes a data table control built on CjsTableBaseProxy that adds an auto-scroll flag and
 * tabular content. Each setter stores the value and calls NotifyChange only when the value
 * actually changes. Readonly is redeclared so that it carries Saved, while its value still lives
 * in the base class.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Database;
    using Cognex.Designer.Resources;

    [DefaultComponentName("DataTable")]
    [Category("Controls")]
    [DisplayName("DataTable")]
    [Description(typeof(ControlResources), "CjsDataTableProxy_Description")]
    [TypeName("CjsDataTable")]
    public class CjsDataTableProxy : CjsTableBaseProxy
    {
        #region Fields

        private Boolean pAutoScroll;
        private ITabularData pContent;

        #endregion

        #region Properties

        [Category(typeof(ControlResources), "CjsDataTableProxy_Props_AutoScroll_Category")]
        [DisplayName("AutoScroll")]
        [Editable]
        [Bindable]
        [Published(TagCreationOption.List)]
        [Saved]
        public Boolean AutoScroll
        {
            get { return pAutoScroll; }
            set
            {
                // This is a direct boolean comparison, so setting true when it is already true
                // does nothing.
                if (value != pAutoScroll)
                {
                    pAutoScroll = value;

                    this.NotifyChange(nameof(AutoScroll));
                }
            }
        }

        [Category(typeof(ControlResources), "CjsDataTableProxy_Props_Content_Category")]
        [Editable]
        [Bindable]
        [DisplayName("Content")]
        [Published(TagCreationOption.List)]
        [TypeEditor("webhmi_disabled")]
        [Saved]
        public ITabularData Content
        {
            get { return pContent; }
            set
            {
                // Reassigning the same ITabularData instance never notifies. Replacing set content
                // with null notifies once. Two different instances are compared with
                // ITabularData's own Equals.
                if (!Object.Equals(value, pContent))
                {
                    pContent = value;

                    this.NotifyChange(nameof(Content));
                }
            }
        }

        /// <summary>
        /// The new modifier hides the base Readonly instead of overriding it. Code holding a
        /// CjsTableBaseProxy reference reaches the base property. Both accessors forward to base,
        /// so there is one stored value, and whatever the base setter does still applies.
        /// </summary>
        [Saved]
        new public Boolean Readonly
        {
            get
            {
                return base.Readonly;
            }
            set
            {
                base.Readonly = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Empty, so AutoScroll starts false and Content starts null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsDataTableProxy()
        {

        }

        #endregion
    }
}
