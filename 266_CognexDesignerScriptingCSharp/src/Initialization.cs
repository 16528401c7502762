/*
 * Registers the words of the C# language as reserved names in the shared ObjectRegister, so that
 * the rest of the designer can check a name against them. Initialize is its one method: it adds
 * each keyword straight into the static ObjectRegister.ReservedWords collection and then reports
 * success. The collection is shared, so these words sit beside any that other components register.
 * Nothing is read, checked or removed here, and the words are added in a fixed alphabetical order.
 */
namespace Cognex.Designer.Scripting.CSharp
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Scripting;

  /// <summary>
  /// Class to register the C# reserved words.
  /// </summary>
  internal class Initialization : IInitialization
  {
    #region Public Methods

    /// <summary>
    /// Method called to initialize the component.
    /// </summary>
    /// <returns>True to continue processing, otherwise false.</returns>
    public bool Initialize()
    {
      // Each Add writes into static state owned by ObjectRegister rather than into this instance,
      // so the words stay registered after this object is gone. A second call to Initialize adds
      // the same words again, and whether that keeps duplicates depends on the ReservedWords
      // collection.
      ObjectRegister.ReservedWords.Add("abstract");
      ObjectRegister.ReservedWords.Add("as");
      ObjectRegister.ReservedWords.Add("base");
      ObjectRegister.ReservedWords.Add("bool");
      ObjectRegister.ReservedWords.Add("break");
      ObjectRegister.ReservedWords.Add("byte");
      ObjectRegister.ReservedWords.Add("case");
      ObjectRegister.ReservedWords.Add("catch");
      ObjectRegister.ReservedWords.Add("char");
      ObjectRegister.ReservedWords.Add("checked");
      ObjectRegister.ReservedWords.Add("class");
      ObjectRegister.ReservedWords.Add("const");
      ObjectRegister.ReservedWords.Add("continue");
      ObjectRegister.ReservedWords.Add("decimal");
      ObjectRegister.ReservedWords.Add("default");
      ObjectRegister.ReservedWords.Add("delegate");
      ObjectRegister.ReservedWords.Add("do");
      ObjectRegister.ReservedWords.Add("double");
      ObjectRegister.ReservedWords.Add("else");
      ObjectRegister.ReservedWords.Add("enum");
      ObjectRegister.ReservedWords.Add("event");
      ObjectRegister.ReservedWords.Add("explicit");
      ObjectRegister.ReservedWords.Add("extern");
      ObjectRegister.ReservedWords.Add("false");
      ObjectRegister.ReservedWords.Add("finally");
      ObjectRegister.ReservedWords.Add("fixed");
      ObjectRegister.ReservedWords.Add("float");
      ObjectRegister.ReservedWords.Add("for");
      ObjectRegister.ReservedWords.Add("foreach");
      ObjectRegister.ReservedWords.Add("goto");
      ObjectRegister.ReservedWords.Add("if");
      ObjectRegister.ReservedWords.Add("implicit");
      ObjectRegister.ReservedWords.Add("in");
      ObjectRegister.ReservedWords.Add("int");
      ObjectRegister.ReservedWords.Add("interface");
      ObjectRegister.ReservedWords.Add("internal");
      ObjectRegister.ReservedWords.Add("is");
      ObjectRegister.ReservedWords.Add("lock");
      ObjectRegister.ReservedWords.Add("long");
      ObjectRegister.ReservedWords.Add("namespace");
      ObjectRegister.ReservedWords.Add("new");
      ObjectRegister.ReservedWords.Add("null");
      // Type aliases such as object, string and int are listed with the other keywords, so a name
      // like "string" is reserved just as "class" is.
      ObjectRegister.ReservedWords.Add("object");
      ObjectRegister.ReservedWords.Add("operator");
      ObjectRegister.ReservedWords.Add("out");
      ObjectRegister.ReservedWords.Add("override");
      ObjectRegister.ReservedWords.Add("params");
      ObjectRegister.ReservedWords.Add("private");
      ObjectRegister.ReservedWords.Add("protected");
      ObjectRegister.ReservedWords.Add("public");
      ObjectRegister.ReservedWords.Add("readonly");
      ObjectRegister.ReservedWords.Add("ref");
      ObjectRegister.ReservedWords.Add("return");
      ObjectRegister.ReservedWords.Add("sbyte");
      ObjectRegister.ReservedWords.Add("sealed");
      ObjectRegister.ReservedWords.Add("short");
      ObjectRegister.ReservedWords.Add("sizeof");
      ObjectRegister.ReservedWords.Add("stackalloc");
      ObjectRegister.ReservedWords.Add("static");
      ObjectRegister.ReservedWords.Add("string");
      ObjectRegister.ReservedWords.Add("struct");
      ObjectRegister.ReservedWords.Add("switch");
      ObjectRegister.ReservedWords.Add("this");
      ObjectRegister.ReservedWords.Add("throw");
      ObjectRegister.ReservedWords.Add("true");
      ObjectRegister.ReservedWords.Add("try");
      ObjectRegister.ReservedWords.Add("typeof");
      ObjectRegister.ReservedWords.Add("uint");
      ObjectRegister.ReservedWords.Add("ulong");
      ObjectRegister.ReservedWords.Add("unchecked");
      ObjectRegister.ReservedWords.Add("unsafe");
      ObjectRegister.ReservedWords.Add("ushort");
      ObjectRegister.ReservedWords.Add("using");
      ObjectRegister.ReservedWords.Add("virtual");
      ObjectRegister.ReservedWords.Add("void");
      ObjectRegister.ReservedWords.Add("volatile");
      ObjectRegister.ReservedWords.Add("while");
      // There is no false path, so once the Add calls have run the caller is always told to
      // continue processing.
      return true;
    }
    #endregion
  }
}
