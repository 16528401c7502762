/*
 * Exposes a data table control to the designer. Content holds the tabular data and is saved,
 * bindable and published as a read-write tag. Readonly re-declares the base table's flag and keeps
 * no state of its own.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Designer;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.Database;
    using Cognex.Designer.WebServices;



    [TypeName("CjsDataTable")]
    [Description(typeof(ControlResources), "CjsDataTableProxy_Description")]
    [Category("Controls")]
    [DefaultComponentName("DataTable")]
    [DisplayName("DataTable")]
    public class CjsDataTableProxy : CjsTableBaseProxy
    {
        private ITabularData _content;

        /// <summary>
        /// Gets or sets the data for the element.
        /// </summary>
        /// <value>The data.</value>
        [DisplayName("Content")]
        [Category("Frequently Used")]
        [TypeEditor("webhmi_disabled")]
        [Editable(false)]
        [Bindable]
        [Published(TagCreationOption.ReadWrite)]
        [Saved]
        public ITabularData Content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._content;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // object.Equals compares references unless the ITabularData implementation
                // overrides Equals, and null replacing null is a no-op.
                if (!object.Equals(value, this._content))
                {
                    this._content = value;
                    // The field is assigned first so anything reacting to the change reads the new
                    // content.
                    NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(472));
                    return;
                }
            }
        }
        /// <summary>
        ///     Gets or sets a value indicating whether the table is readonly.
        /// </summary>
        /// <value>The readonly.</value>
        [Saved]
        public new bool Readonly
        {
            // Hiding the base member with new lets this class attach Saved, while reads and writes
            // still go straight to the base class's Readonly.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Readonly;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Readonly = value;
            }
        }
    }
}
