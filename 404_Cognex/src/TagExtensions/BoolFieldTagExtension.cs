#pragma warning disable
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace TagExtensions
{
    // Tag extension that adds a boolean field, defaulting to false, to tags.
    internal partial class BoolFieldTagExtension : Cognex.Designer.Core.Tags.Internal.Extensions.TagExtension
    {
        /// <summary>
        /// Returns true for any tag without inspecting it, so the field is offered on every tag.
        /// </summary>
        public override bool AppliesTo(Cognex.Designer.Core.Tags.Internal.IMemoryTag o)
        {
            return true;
        }

        public override bool AppliesToAll()
        {
            return true;
        }

        /// <summary>
        /// Builds the single field description once per type load and stores it in AuditField, so
        /// every instance shares the same field object rather than making a new one.
        /// </summary>
        static BoolFieldTagExtension()
        {
            Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField f;
            f = new Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField();
            f.Name = (string)StringLookup.x5VH54feMABvR8rr2E.JJjQLKr3b(478);
            f.Category = (string)StringLookup.x5VH54feMABvR8rr2E.JJjQLKr3b(428);
            f.DataType = typeof(bool);
            f.DefaultValue = false;
            AuditField = f;
        }

        /// <summary>
        /// Throws InvalidCastException unless extension is a TagExtension and field is a
        /// TagExtensionField.
        /// </summary>
        internal static void AddField2(object extension, object field)
        {
            ((Cognex.Designer.Core.Tags.Internal.Extensions.TagExtension)extension).AddField((Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField)field);
        }
    }
}
