using System.Collections.Generic;
using System.Linq;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.TypeSystem;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.Completion;

namespace ParameterCompletion
{
  /// <summary>
  /// The parameter completion data factory.
  /// </summary>
  internal class ParameterCompletionDataFactory : IParameterCompletionDataFactory
  {
    #region Fields
    /// <summary>
    /// The completion context.
    /// </summary>
    private readonly kuW3JUHnWs1ChkOcvo.CompletionContext completionContext;
    #endregion

    #region Methods
    /// <summary>
    /// The create constructor provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateConstructorProvider(int startOffset, IType type)
    {
      // Only constructors declared on the type itself are offered, because inherited constructors
      // cannot be called to create this type. The null filter means no constructor is excluded.
      return new MnyotiSopl6wtkYIt5.ParameterDataProvider(startOffset, type.GetConstructors(null, GetMemberOptions.IgnoreInheritedMembers), completionContext);
    }

    /// <summary>
    /// The create constructor provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <param name="parameterList">
    /// The parameter list.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateConstructorProvider(int startOffset, IType type, AstNode parameterList) => this.CreateConstructorProvider(startOffset, type);
    /// <summary>
    /// The create method data provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="methods">
    /// The methods.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateMethodDataProvider(int startOffset, IEnumerable<IMethod> methods)
    {
      // The method group is passed through unchanged, so every overload found by the completion
      // engine appears in the hint, and an empty sequence gives a provider with no entries.
      return new MnyotiSopl6wtkYIt5.ParameterDataProvider(startOffset, methods, completionContext);
    }

    /// <summary>
    /// The create delegate data provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateDelegateDataProvider(int startOffset, IType type)
    {
      // A delegate is called through its Invoke method, so that single signature is the parameter
      // list shown when the delegate is invoked like a method.
      return new MnyotiSopl6wtkYIt5.ParameterDataProvider(startOffset, new[] { type.GetDelegateInvokeMethod() }, completionContext);
    }

    /// <summary>
    /// The create indexer parameter data provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <param name="indexer">
    /// The indexer.
    /// </param>
    /// <param name="expr">
    /// The expression.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateIndexerParameterDataProvider(int startOffset, IType type, IEnumerable<IProperty> indexer, AstNode expr) => null;
    /// <summary>
    /// The create indexer parameter data provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <param name="parameterList">
    /// The parameter list.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateIndexerParameterDataProvider(int startOffset, IType type, AstNode parameterList) => null;
    /// <summary>
    /// The create type parameter data provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="types">
    /// The types.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateTypeParameterDataProvider(int startOffset, IEnumerable<IType> types)
    {
      // Every method of each type's definition is merged into one sequence, so two types with ten
      // methods each give twenty entries. The sequence is lazy and is evaluated only when the
      // provider reads it.
      return new MnyotiSopl6wtkYIt5.ParameterDataProvider(startOffset, types.SelectMany(GetTypeMethods), completionContext);
    }

    /// <summary>
    /// The create type parameter data provider.
    /// </summary>
    /// <param name="startOffset">
    /// The start offset.
    /// </param>
    /// <param name="pmi">
    /// The pmi.
    /// </param>
    /// <returns>
    /// The <see cref="IParameterDataProvider"/>.
    /// </returns>
    public IParameterDataProvider CreateTypeParameterDataProvider(int startOffset, IEnumerable<IMethod> pmi) => null;

    /// <summary>
    /// Gets the methods of the type definition.
    /// </summary>
    /// <param name="type">
    /// The type.
    /// </param>
    /// <returns>
    /// The methods.
    /// </returns>
    private static IEnumerable<IMethod> GetTypeMethods(IType type)
    {
      // GetDefinition returns null for types without a definition, such as type parameters or
      // unresolved types, and Methods would then throw. Callers must pass only types that have a
      // definition.
      return type.GetDefinition().Methods;
    }
    #endregion
  }
}
