namespace AuditTrailTagField
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Core.Tags.Internal.Extensions;

    /// <summary>
    /// The tag extension that marks a tag as audited.
    /// </summary>
    internal class AllTagsExtension : TagExtension
    {
        /// <summary>
        /// The field that enables auditing of a tag.
        /// </summary>
        internal static readonly TagExtensionField extensionField = new TagExtensionField
        {
            Name = "AuditTrail",
            Category = Cognex.Designer.AuditTrail.Properties.Resources.AuditTrail,
            DataType = typeof(bool),
            DefaultValue = false,
        };

        public AllTagsExtension() : base("AuditTrail")
        {
            this.AddField(extensionField);
        }

        /// <summary>Gets a value indicating whether this extension can be applied to the tag.</summary>
        /// <param name="o">The tag.</param>
        /// <returns>True if this extension can be applied; otherwise, false.</returns>
        public override bool AppliesTo(IMemoryTag o)
        {
            // The field can be placed on every kind of tag. Whether a tag is audited is decided
            // only by its value being true.
            return true;
        }

        /// <summary>Gets a value indicating whether this extension can be applied to all tags.</summary>
        /// <returns>True if this extension can always be applied; otherwise, false.</returns>
        public override bool AppliesToAll()
        {
            // Returning true adds the field to all tags. Its default of false keeps tags unaudited
            // until a user turns it on.
            return true;
        }
    }
}
