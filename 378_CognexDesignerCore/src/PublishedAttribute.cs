using System;
using System.Linq;
using System.Reflection;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core {
  /// <summary>
  ///     Indicates that an item needs to be published in scripting.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method |
                  AttributeTargets.Property | AttributeTargets.Event)]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses")]
  public sealed class PublishedAttribute : Attribute {
    /// <summary>
    ///   Initializes a new instance of the <see cref="PublishedAttribute" /> class.
    /// </summary>
    public PublishedAttribute() {
      // Starts empty rather than null, so IsPublished can call Any on it without a null check.
      requiredFeatures = new string[0];
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="PublishedAttribute" /> class.
    /// </summary>
    public PublishedAttribute(params string[] requiredFeatures) {
      // Copies the caller's array so later edits to it don't change this attribute. A null array
      // becomes an empty one, which means no feature is required.
      this.requiredFeatures = requiredFeatures?.Clone() as string[] ?? new string[0];
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="PublishedAttribute" /> class.
    /// </summary>
    public PublishedAttribute(TagCreationOption tagCreationOption, params string[] requiredFeatures)
        : this(requiredFeatures) {
      this.tagCreationOption = tagCreationOption;
    }

    /// <summary>
    ///   Gets an array of required features.
    /// </summary>
    /// <value>An array of required features.</value>
    public string[] RequiredFeatures {
      get { return this.requiredFeatures; }
    }

    /// <summary>
    ///   Determines whether the specified member is published.
    /// </summary>
    /// <param name="member">The member to check.</param>
    /// <returns>
    ///   <B>true</B> if the member is published; otherwise <B>false</B>.
    /// </returns>
    public static bool IsPublished(MemberInfo member) {
      if(member == null) throw new ArgumentNullException(nameof(member));
      var publishedAttributes = member.GetCustomAttributes<PublishedAttribute>();
      // With no PublishedAttribute, only a Type counts as published. Methods, properties, events
      // and constructors need the attribute.
      if(!publishedAttributes.Any()) return member is Type;
      // Resolved only once an attribute is found, so an unattributed member never touches the
      // locator.
      var systemInformation = Locator.Current.GetInstance<ISystemInformation>();
      using(var attributes = publishedAttributes.GetEnumerator()) {
        while(attributes.MoveNext()) {
          var attribute = attributes.Current;
          // Attributes combine as OR, features within one attribute as AND. An attribute with no
          // features publishes unconditionally. Otherwise every listed feature must be supported,
          // and one matching attribute is enough.
          if(!attribute.requiredFeatures.Any() || attribute.requiredFeatures.All(feature => systemInformation.IsFeatureSupported(feature))) {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Determines the Tag Creation option specified by this attribute of the specified member
    /// </summary>
    /// <param name="member">The member to check.</param>
    public static TagCreationOption GetTagCreationOption(MemberInfo member) {
      if(member == null) throw new ArgumentNullException(nameof(member));
      // Only the first attribute returned is consulted. With none, the result is NotSet.
      var attribute = member.GetCustomAttributes<PublishedAttribute>().FirstOrDefault();
      return attribute?.tagCreationOption ?? TagCreationOption.NotSet;
    }

    private readonly string[] requiredFeatures;
    private readonly TagCreationOption tagCreationOption;
  }
}
