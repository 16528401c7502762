using System.Text;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications
{
  /// <summary>
  /// An abstract type specification in JavaScript.
  /// </summary>
  public abstract class JavaScriptTypeSpecification : ITypeSpecification
  {
    /// <summary>
    /// A type specification containing an unknown type.
    /// </summary>
    public static SimpleNamedTypeSpecification Unknown;

    /// <summary>
    /// A type specification containing the boolean type.
    /// </summary>
    public static SimpleNamedTypeSpecification Bool;

    /// <summary>
    /// A type specification containing the number type.
    /// </summary>
    public static SimpleNamedTypeSpecification Number;

    /// <summary>
    /// A type specification containing the string type.
    /// </summary>
    public static SimpleNamedTypeSpecification String;

    /// <summary>
    /// A type specification containing the date type.
    /// </summary>
    public static SimpleNamedTypeSpecification Date;

    /// <summary>
    /// When implemented in derived classes, creates a
    /// JavaScript type specification in the Tern JS format.
    /// </summary>
    /// <param name="builder"></param>
    public abstract void AppendInTernJsFormat(StringBuilder builder);

    /// <summary>
    /// Converts the type specification into the descriptor format.
    /// </summary>
    /// <returns></returns>
    public string ToDescriptorFormat()
    {
      // The builder is owned by this call, so derived classes only append and never see earlier
      // output.
      StringBuilder builder = new StringBuilder();
      AppendInTernJsFormat(builder);
      return builder.ToString();
    }

    /// <summary>
    /// The shared specifications are created once, before any static member is used; each one
    /// writes its name unchanged into the Tern JS output, with "?" marking an unknown type.
    /// </summary>
    static JavaScriptTypeSpecification()
    {
      // The names are Tern JS type names, so casing matters: "Date" is the built-in constructor
      // type, while "bool", "number" and "string" are lowercase primitives.
      Unknown = new SimpleNamedTypeSpecification("?");
      Bool = new SimpleNamedTypeSpecification("bool");
      Number = new SimpleNamedTypeSpecification("number");
      String = new SimpleNamedTypeSpecification("string");
      Date = new SimpleNamedTypeSpecification("Date");
    }
  }
}
