using System;

using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
   using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   /// <summary>
   /// Encapsulates the information for the try function. 
   /// </summary>
   internal class TryFunctionInfo : IFunctionInfo
   {
      #region Properties

      /// <summary>
      /// Gets the name.
      /// </summary>
      /// <value>
      /// The name of.
      /// </value>
      public string Name { get; protected set; }

      /// <summary>
      /// Gets the signature.
      /// </summary>
      /// <value>
      /// The signature.
      /// </value>
      public string Signature { get; protected set; }

      /// <summary>
      /// Gets the comment.
      /// </summary>
      /// <value>
      /// The comment.
      /// </value>
      public string Comment { get; protected set; }
      #endregion

      #region Construction
      /// <summary>
      /// Creates a new instance of the <see cref="TryFunctionInfo"/> class.
      /// </summary>
      /// <param name="name">The name of the function.</param>
      public TryFunctionInfo(string name)
      {
         this.Name = name;
         this.Signature = string.Format("{0}(argument...)", this.Name);
         this.Comment = Resources.ReturnsTheValueOfTheFirstArgumentThatCanBe;
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Returns true if the function can accept the given arguments.
      /// </summary>
      /// <param name="argumentTypes">The types of the argument to validate against the function.</param>
      /// <returns>True if the function can accept the given arguments, false otherwise.</returns>
      public bool CanEvaluate(params Type[] argumentTypes)
      {
         // With no arguments there is nothing to return, so the call is refused.
         if (argumentTypes.Length < 1)
         {
            return false;
         }
         // just try to return the return type, this will catch any errors in the conversions of arugments
         try
         {
            // The result is discarded; only whether the common-type lookup throws matters.
            this.GetReturnType(argumentTypes);
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Validates the types of the given arguments against the function, throwing an exception
      /// if the function does not accept the types given.
      /// </summary>
      /// <param name="argumentTypes">The types of the arguments to validate with</param>
      public void Validate(params Type[] argumentTypes)
      {
         // just try to return the return type, this will catch any errors in the conversions of arugments
         this.GetReturnType(argumentTypes);
      }

      /// <summary>
      /// Gets the type the function returns for the given arguments if, and only if, the function
      ///  can be evaluated with the given arguments, otherwise it should return null.
      /// </summary>
      /// <param name="argumentTypes">An array of argument types to check for valid evaluation.</param>
      /// <returns>The return type or null.</returns>
      public Type GetReturnType(params Type[] argumentTypes)
      {
         // We will use the same type determination as the primitive operator functions
         // this function is no different
         return HelperFunctions.GetCommonType(argumentTypes);
      }

      /// <summary>
      /// Calculates the value of the arguments (which are specified by the argument nodes) into the expression  
      /// validating that the function can be applied. 
      /// <para>
      /// The value of the first argument that can be converted to the common type of the arguments is returned.
      /// </para>
      /// </summary>
      /// <param name="argumentNodes">The nodes of the expression that make up the arguments to the function.</param>
      /// <returns>The result of evaluating the expression.</returns>
      public object Evaluate(params ExpressionNode[] argumentNodes)
      {
         var argumentTypes = new Type[argumentNodes.Length];

         for (var i = 0; i < argumentNodes.Length; i++)
         {
            argumentTypes[i] = argumentNodes[i].DataType;
         }

         // The return type comes from the declared types of all arguments and is fixed before any
         // value is read.
         var returnType = GetReturnType(argumentTypes);

         Exception exceptionMessage = null;
         var nodes = argumentNodes;
         // Arguments are tried in order. The first one that converts is returned, and Value is
         // never read on the nodes after it.
         foreach (var node in nodes)
         {
            try
            {
               var value = HelperFunctions.ConvertTo(node.Value, returnType);
               return value;
            }
            catch (Exception ex)
            {
               // Only the latest failure is kept; earlier ones are discarded.
               exceptionMessage = ex;
            }
         }
         // This is reached only when every conversion failed, and it rethrows the failure from the
         // last argument. Throwing a caught exception object again resets its stack trace to this
         // point. With no arguments the variable is still null, and throwing null raises
         // NullReferenceException.
         throw exceptionMessage;
      }
      #endregion
   }
}
