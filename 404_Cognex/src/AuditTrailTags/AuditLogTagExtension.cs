/*
 * Defines an audit tag extension that accepts every memory tag. Its static constructor builds the
 * one boolean, default-false field that marks a tag for auditing; the field's name and category
 * both come from the same resource string.
 */
namespace AuditTrailTags
{
  using Cognex.Designer.Core.Tags.Internal;
  using Cognex.Designer.Core.Tags.Internal.Extensions;
  using Cognex.Designer.AuditTrail.Properties;

  internal partial class AuditLogTagExtension : TagExtension
  {
    #region Methods
    public override bool AppliesTo(IMemoryTag valueTag)
    {
      return true;
    }

    public override bool AppliesToAll()
    {
      return true;
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Runs once before the type is first used, so auditField holds this field before ReAttach
    /// reads each tag's value for it.
    /// </summary>
    static AuditLogTagExtension()
    {
      TagExtensionField accessCodeField = new TagExtensionField();
      accessCodeField.Name = Strings.ParameterTypeAuthenticationCode;
      accessCodeField.Category = Strings.ParameterTypeAuthenticationCode;
      accessCodeField.DataType = typeof(bool);
      accessCodeField.DefaultValue = false;
      auditField = accessCodeField;
    }
    #endregion
  }
}
