using System;

namespace Cognex.Designer.Core {
  /// <summary>
  ///   Represents a property that should be saved within a recipe.
  ///   For large objects, a delegate type for the object must be registered to
  ///   allow the object to be serialized when the recipe is save and restored when
  ///   the recipe is loaded.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses")]
  public sealed class SavedAttribute : Attribute {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SavedAttribute" /> class.
    /// </summary>
    public SavedAttribute() {
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="SavedAttribute" /> class.
    /// </summary>
    /// <param name="serializerId">The identifier to use to save/load this property. In versions prior to 1.1.0.0, this was the formatter delegate identifier. This argument is no longer used and may not be necessary. For custom serialization create and export an ILargeObjectConverter.</param>
    [Obsolete("serializerId is no longer used and may not be necessary. For custom serialization create and export an ILargeObjectConverter.")]
    public SavedAttribute(String serializerId) {
      // Only stored and handed back through SerializerID; nothing in this attribute reads it.
      this.serializerId = serializerId;
    }

    /// <summary>
    /// Identifier for the saver and loader for the large object property. In versions prior to 1.1.0.0, this was the formatter delegate identifier.
    /// </summary>
    [Obsolete("serializerId is no longer used and may not be necessary. For custom serialization create and export an ILargeObjectConverter.")]
    public string SerializerID { get { return serializerId; } }

    /// <summary>
    /// Stays null when the parameterless constructor is used.
    /// </summary>
    private readonly String serializerId;
  }
}
