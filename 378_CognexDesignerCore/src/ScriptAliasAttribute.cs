using System;
namespace Cognex.Designer.Core {
  /// <summary>
  ///   Indicates an alias for the method or property that it is applied to.
  /// </summary>
  public class ScriptAliasAttribute : Attribute {
    /// <summary>
    ///   Initializes a new instance of the <see cref="ScriptAliasAttribute" /> class.
    /// </summary>
    /// <param name="languageId">The language for which the alias is supported.</param>
    /// <param name="alias">The alias.</param>
    public ScriptAliasAttribute(string languageId, String alias) {
      // Neither argument is checked, so null is kept as given. With no AttributeUsage, the default
      // applies: any target, once per member, inherited.
      this.alias = alias;
      this.languageId = languageId;
    }

    /// <summary>
    /// Gets the language for which the alias is supported.
    /// </summary>
    public string LanguageId { get { return languageId; } }

    /// <summary>
    /// Gets the alias.
    /// </summary>
    public string Alias { get { return alias; } }

    private readonly string alias;
    private readonly string languageId;
  }
}
