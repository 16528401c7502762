using System;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
   using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   /// <summary>
   /// Returns the argument at the specified position in the argument list. Where the position is the first argument
   /// </summary>
   internal class IndexingFunctionInfo : IFunctionInfo
   {
      #region Properties

      /// <summary>
      ///    Gets the name.
      /// </summary>
      /// <value>
      ///    The name.
      /// </value>
      public string Name { get; private set; }

      /// <summary>
      ///    Gets the signature.
      /// </summary>
      /// <value>
      ///    The signature.
      /// </value>
      public string Signature { get; private set; }

      /// <summary>
      ///    Gets the comment.
      /// </summary>
      /// <value>
      ///    The comment.
      /// </value>
      public string Comment { get; private set; }

      #endregion

      #region Construction

      /// <summary>
      ///    Creates a new instance of the <see cref="IndexingFunctionInfo" /> class.
      /// </summary>
      /// <param name="name">The name of the function.</param>
      public IndexingFunctionInfo(string name)
      {
         Name = name;
         Signature = string.Format("{0}(integer, argument...)", Name);
         Comment = Resources.ReturnsTheArgumentAtTheSpecifiedPositionInThe;
      }

      #endregion

      #region Public Methods

      /// <summary>
      ///    Returns true if the function can accept the given arguments.
      /// </summary>
      ///
      /// <param name="argumentTypes">The types of the argument to validate against the function.</param>
      /// <returns>True if the function can accept the given arguments, false otherwise.</returns>
      public bool CanEvaluate(params Type[] argumentTypes)
      {
         // Validate signals failure only by throwing, so any exception becomes false here and the
         // two methods always agree.
         try
         {
            Validate(argumentTypes);
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      ///    Validates the types of the given arguments against the function, throwing an exception if they
      ///    are not valid.
      /// </summary>
      /// <param name="argumentTypes">The types of the arguments to validate.</param>
      public void Validate(params Type[] argumentTypes)
      {
         // The index plus at least one candidate is required; with fewer there is nothing to
         // select.
         if (argumentTypes.Length < 2)
            throw new ArgumentException("Argument_not_enough_arguments");

         // Only the index argument is checked for a numeric type; the candidates are checked
         // through the common-type lookup below.
         if (!HelperFunctions.IsNumericType(argumentTypes[0]))
            throw new ArgumentException("Argument_1_not_integer" + argumentTypes[0].FullName);

         // The result is discarded; the call is made only so that candidates without a common type
         // throw here.
         GetReturnType(argumentTypes);
      }

      public Type GetReturnType(params Type[] argumentTypes)
      {
         return HelperFunctions.GetCommonType(1, argumentTypes);
      }

      /// <summary>
      ///    Calculates the value of the argument (which is specified by the first argument which is asserted to be an integer)
      ///    into the expression validating that the function can be applied.
      /// </summary>
      /// <param name="argumentNodes">The nodes of the expression that make up the arguments to the function.</param>
      /// <returns>The result of evaluating the expression.</returns>
      public object Evaluate(params ExpressionNode[] argumentNodes)
      {
         var argumentTypes = new Type[argumentNodes.Length];
         for (var i = 0; i < argumentNodes.Length; i++)
            argumentTypes[i] = argumentNodes[i].DataType;

         var returnType = GetReturnType(argumentTypes);

         // The index is zero-based over the candidates, not over all arguments.
         var index = (int) (HelperFunctions.ConvertTo<int>(argumentNodes[0].Value));

         // The +1 skips the index argument itself, e.g. (1, "a", "b", "c") returns "b". An index
         // outside 0 to argumentNodes.Length - 2 throws IndexOutOfRangeException.
         return HelperFunctions.ConvertTo(argumentNodes[index + 1].Value, returnType);
      }

      #endregion
   }
}
