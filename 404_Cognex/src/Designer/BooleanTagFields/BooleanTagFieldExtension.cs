/*
 * Declares a tag extension that claims every memory tag and, once per type load, builds a boolean
 * field defaulting to false whose category and name come from numeric string lookups.
 */
namespace Designer.BooleanTagFields
{
    using Cognex.Designer.Core.Tags.Internal.Extensions;

    internal partial class BooleanTagFieldExtension : TagExtension
    {
        public override bool AppliesTo(Cognex.Designer.Core.Tags.Internal.IMemoryTag tag)
        {
            return true;
        }

        public override bool AppliesToAll()
        {
            return true;
        }

        /// <summary>
        /// Runs before the type is first used, so AuditField is set before any instance reads it.
        /// </summary>
        static BooleanTagFieldExtension()
        {
            var field = new TagExtensionField();
            field.Category = (string)ResolveString(428);
            field.Name = (string)ResolveString(478);
            field.DataType = typeof(bool);
            field.DefaultValue = false;
            AuditField = field;
        }
        static internal object ResolveString(int id)
        {
            return UIeDiYr8pwPvaBNbI7.AZQeij5bcWo2xkxjHe.wCyDbdrtu(id);
        }
        /// <summary>
        /// Both arguments are cast, so passing any other object types throws InvalidCastException.
        /// </summary>
        static internal void AddFieldToExtension(object extension, object field)
        {
            ((TagExtension)extension).AddField((TagExtensionField)field);
        }
    }
}
