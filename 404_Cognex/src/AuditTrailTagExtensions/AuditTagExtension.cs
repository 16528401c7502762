/*
 * Declares a tag extension that applies to every memory tag and carries one boolean field,
 * AuditTag, defaulting to false.
 */
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace AuditTrailTagExtensions
{
  internal class AuditTagExtension : TagExtension
  {
    public override bool AppliesTo(IMemoryTag o) => true;

    public override bool AppliesToAll() => true;

    internal static readonly TagExtensionField AuditField;
    /// <summary>
    /// The field is built once per type; because the default is false, a tag is audited only once
    /// its field is set to true.
    /// </summary>
    static AuditTagExtension()
    {
      TagExtensionField tagExtensionField = new TagExtensionField();
      tagExtensionField.Name = "AuditTag";
      tagExtensionField.Category = "AuditTag";
      tagExtensionField.DataType = typeof (bool);
      tagExtensionField.DefaultValue = false;
      AuditTagExtension.AuditField = tagExtensionField;
    }
  }
}
