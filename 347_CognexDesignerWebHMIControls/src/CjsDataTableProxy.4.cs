using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.WebHMI.Controls.Properties;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Represents an interface element that displays tabular data from a data source object.
    /// </summary>
    [TypeName("CjsDataTable")]
    [DefaultComponentName("DataTable")]
    [DisplayName("DataTable")]
    [Category("Controls")]
    [Description(typeof(ControlResources), nameof(ControlResources.CjsDataTableProxy_Description))]
    public class CjsDataTableProxy : CjsTableBaseProxy
    {
        /// <summary>
        /// Holds the table source as given, without copying it. The setter reports only a swap to
        /// another object, not changes made inside the current one.
        /// </summary>
        private ITabularData content;

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsDataTableProxy"/> class.
        /// </summary>
        public CjsDataTableProxy()
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="ITabularData">tabular data</see>.
        /// </summary>
        /// <value>
        /// <para>Note: This property is bindable. For more information, see <see cref="BindableAttribute"/>.</para>
        /// </value>
        [DisplayName(nameof(Content))]
        [Category(typeof(ControlResources), nameof(ControlResources.CjsDataTableProxy_Props_Content_Category))]
        [Saved]
        [TypeEditor("webhmi_disabled", new object[] { })]
        [Bindable]
        [Editable(0)]
        [Published(Core.Tags.TagCreationOption.Read, new string[] { })]
        public ITabularData Content
        {
            get => content;
            set
            {
                // The static Equals treats two nulls as equal and does not throw when one side is
                // null. Clearing an already empty table therefore raises no notification.
                if (!Equals(value, content))
                {
                    // Null is accepted and stored, so a table with no source is a valid state.
                    content = value;
                    NotifyChange(nameof(Content));
                }
            }
        }

        /// <summary>
        /// Gets or sets the read-only state.
        /// </summary>
        [Saved]
        public new bool Readonly { get => base.Readonly; set => base.Readonly = value; }
    }
}
