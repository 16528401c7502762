/*
 * Implements the NRefactory completion-data factory for the script editor: the completion engine
 * calls its Create methods, and each returns a CSharpCompletionData (or a variable or override
 * subclass) carrying text, description, priority or an icon. Event-creation and partial-method
 * entries go through AddCompletion, which keeps every entry by display text in a dictionary that
 * lives as long as the factory, so repeated names fold into one entry as overloads. Icons come
 * from GetImage, which maps a kind name to a PNG loaded through AssemblyResourceLoader.
 * Format-item, import and XML-doc completions throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;

internal class CSharpCompletionDataFactory : ICompletionDataFactory
{
  /// <summary>
  /// Entries made by AddCompletion, keyed by DisplayText; never cleared, so duplicates are found
  /// across all calls on this factory instance.
  /// </summary>
  private readonly Dictionary<string, CSharpCompletionData> addedCompletions;
  private readonly CSharpTypeResolveContext ctx;

  public CSharpCompletionDataFactory(CSharpTypeResolveContext resolveContext)
  {
    addedCompletions = new Dictionary<string, CSharpCompletionData>();
    ctx = resolveContext;
  }

  /// <summary>
  /// No code templates are offered; the engine gets an empty sequence.
  /// </summary>
  public IEnumerable<ICompletionData> CreateCodeTemplateCompletionData() =>
    Enumerable.Empty<ICompletionData>();

  public ICompletionData CreateEntityCompletionData(IEntity entity) => new CSharpCompletionData(entity);

  public ICompletionData CreateEntityCompletionData(IEntity entity, string text) =>
    new CSharpCompletionData(entity) { CompletionText = text, DisplayText = text };

  public ICompletionData CreateEventCreationCompletionData(string varName, IType delegateType, IEvent evt,
    string parameterDefinition, IUnresolvedMember currentMember, IUnresolvedTypeDefinition currentType) =>
    AddCompletion(varName, varName, GetImage(Resources.Event));

  public ICompletionData CreateFormatItemCompletionData(string format, string description, object example) =>
    throw new NotSupportedException();

  public ICompletionData CreateImportCompletionData(IType type, bool useFullName, bool addForTypeCreation) =>
    throw new NotSupportedException();

  /// <summary>
  /// Falls back to the title when no insert text is given; every literal entry gets priority 2.0.
  /// </summary>
  public ICompletionData CreateLiteralCompletionData(string title, string description, string insertText) =>
    new CSharpCompletionData(title) { Description = description, CompletionText = insertText ?? title, Priority = 2.0 };

  /// <summary>
  /// Display text is the qualified form, e.g. type List and member Add give "List.Add", always with
  /// the method icon whatever the member kind.
  /// </summary>
  public ICompletionData CreateMemberCompletionData(IType type, IEntity member) =>
    new CSharpCompletionData(type.Name + "." + member.Name) { Image = GetImage(Resources.Method) };

  public ICompletionData CreateNamespaceCompletionData(INamespace name) =>
    new CSharpCompletionData(name.Name) { Image = GetImage(Resources.Namespace) };

  public ICompletionData CreateNewOverrideCompletionData(int declarationBegin, IUnresolvedTypeDefinition type,
    IMember m) =>
    new CSharpOverrideCompletionData(m, ctx, declarationBegin);

  public ICompletionData CreateNewPartialCompletionData(int declarationBegin, IUnresolvedTypeDefinition type,
    IUnresolvedMember m) =>
    AddCompletion(m.Name, m.ReturnType.ToString() ?? "");

  /// <summary>
  /// Only DEBUG and TRACE are offered as preprocessor symbols.
  /// </summary>
  public IEnumerable<ICompletionData> CreatePreProcessorDefinesCompletionData()
  {
    yield return new CSharpCompletionData("DEBUG");
    yield return new CSharpCompletionData("TRACE");
  }

  public ICompletionData CreateTypeCompletionData(IType type, bool showFullName, bool isInAttributeContext,
    bool addForTypeCreation)
  {
    // A type with a definition is built from that entity; the naming and attribute handling below
    // apply only to types without one.
    if (type.GetDefinition() != null)
      return new CSharpCompletionData(type.GetDefinition());
    string name = showFullName ? type.FullName : type.Name;
    // In attribute context the suffix is dropped, e.g. "ObsoleteAttribute" becomes "Obsolete"; a
    // name that is exactly "Attribute" is kept because the length check fails.
    if (isInAttributeContext && name.EndsWith("Attribute"))
    {
      if (name.Length > "Attribute".Length)
        name = name.Substring(0, name.Length - "Attribute".Length);
    }

    return new CSharpCompletionData(name);
  }

  public ICompletionData CreateVariableCompletionData(IVariable variable) =>
    new CSharpVariableCompletionData(variable) { Image = GetImage(Resources.Property) };

  public ICompletionData CreateVariableCompletionData(ITypeParameter parameter) =>
    new CSharpCompletionData(parameter.Name) { Image = GetImage(Resources.Property) };

  public ICompletionData CreateXmlDocCompletionData(string tag, string description = null,
    string tagInsertionText = null) => throw new NotSupportedException();

  /// <summary>
  /// When the display text is already stored, the new entry is attached to the stored one via
  /// AddOverload and the stored one is returned, so the engine sees one item per name.
  /// </summary>
  private CSharpCompletionData AddCompletion(string text, string description, ImageSource image = null)
  {
    CSharpCompletionData completionData = new CSharpCompletionData(text) { Description = description };
    completionData.Image = image;
    if (addedCompletions.ContainsKey(completionData.DisplayText))
    {
      addedCompletions[completionData.DisplayText].AddOverload(completionData);
      return addedCompletions[completionData.DisplayText];
    }

    addedCompletions.Add(completionData.DisplayText, completionData);
    return completionData;
  }

  private ImageSource GetImage(string name)
  {
    try
    {
      // Lowercasing makes matching case-insensitive; unknown names and any load failure yield
      // null, leaving the entry without an icon.
      name = name.ToLower();
      switch (name)
      {
        // Enum and field share one icon, as do int and double.
        case "enum":
        case "field":
          return AssemblyResourceLoader.GetImage(new Uri("Enumeration.png", UriKind.Relative));
        case "namespace":
          return AssemblyResourceLoader.GetImage(new Uri("Namespace.png", UriKind.Relative));
        case "class":
          return AssemblyResourceLoader.GetImage(new Uri("Class.png", UriKind.Relative));
        case "struct":
          return AssemblyResourceLoader.GetImage(new Uri("Struct.png", UriKind.Relative));
        case "method":
          return AssemblyResourceLoader.GetImage(new Uri("Method.png", UriKind.Relative));
        case "property":
          return AssemblyResourceLoader.GetImage(new Uri("Property.png", UriKind.Relative));
        case "int":
        case "double":
          return AssemblyResourceLoader.GetImage(new Uri("Number.png", UriKind.Relative));
        case "interface":
          return AssemblyResourceLoader.GetImage(new Uri("Interface.png", UriKind.Relative));
        case "function-group":
          return AssemblyResourceLoader.GetImage(new Uri("Unknown.png", UriKind.Relative));
        case "event":
          return AssemblyResourceLoader.GetImage(new Uri("Event.png", UriKind.Relative));
        default:
          return null;
      }
    }
    catch (Exception)
    {
    }

    return null;
  }
}
