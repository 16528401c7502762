using System;
using Cognex.Common;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Marks a given public property as a target for generating a column within the <see cref="ControlGridView"/>. This attribute may
    /// either be consumed manually, or in combination with <see cref="ControlGridView.SetModel{T}"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ControlGridViewColumnAttribute : Attribute
    {
        /// <summary>
        /// Creates a new <see cref="ControlGridViewColumnAttribute"/> setting the type to the specified value. Additionally, the
        /// <see cref="ControlGridViewColumnAttribute.ResourceName"/> property is set to null, and thus defaults the header name
        /// to the name of the property.
        /// </summary>
        /// <param name="type">The desired type of the control.</param>
        public ControlGridViewColumnAttribute(ControlGridColumnType type)
        {
            Type = type;
            // Headers show by default; ResourceName null means the property name is used as the
            // caption.
            ShowHeader = true;
            ResourceName = null;
            // Hidden properties are skipped by SetModel, so no column or cells are made for them.
            Hidden = false;
        }

        /// <summary>
        /// Gets the desired type of the control to generate.
        /// </summary>
        public ControlGridColumnType Type { get; private set; }

        /// <summary>
        /// Gets or sets the name of a resource string (from the <see cref="Strings"/> class) to use as the caption for the column's header.
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// Gets or sets whether this column's header will be shown or not.
        /// </summary>
        public bool ShowHeader { get; set; }

        /// <summary>
        /// Gets or sets whether this column will be shown within the grid, or will be hidden.
        /// </summary>
        public bool Hidden { get; set; }
    }
}
