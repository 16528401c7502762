using System;
using System.Collections;
using Cognex.Designer.Core.Expressions.Internal.Nodes;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
   using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   /// <summary>
   ///    Returns a generic list from the arguments, returning an empty list if there are no arguments.
   /// </summary>
   internal class ListOfFunctionInfo : IFunctionInfo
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
      ///    Creates a new instance of the <see cref="ListOfFunctionInfo" /> class.
      /// </summary>
      /// <param name="name">The name of the function.</param>
      public ListOfFunctionInfo(string name)
      {
         Name = name;
         Signature = string.Format("{0}(argument...)", Name);
         Comment = Resources.ReturnsAListContainingTheGivenItems;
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
         // GetReturnType falls back to object when no common type is found, so arguments of mixed
         // types are still accepted here.
         try
         {
            GetReturnType(argumentTypes);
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
         // Because of the same fallback, mixed argument types do not make Validate throw.
         GetReturnType(argumentTypes);
      }

      public Type GetReturnType(params Type[] argumentTypes)
      {
         Type commonType;
         try
         {
            commonType = HelperFunctions.GetCommonType(argumentTypes);
         }
         catch
         {
            // Any failure to find a common type produces List<object> instead of an error.
            commonType = typeof(object);
         }
         
         return typeof(System.Collections.Generic.List<>).MakeGenericType(new Type[] { commonType });
      }

      /// <summary>
      ///    Calculates the value of the arguments into the expressions validating that the function can be applied.
      /// </summary>
      /// <param name="argumentNodes">The nodes of the expression that make up the arguments to the function.</param>
      /// <returns>The result of evaluating the expression.</returns>
      public object Evaluate(params ExpressionNode[] argumentNodes)
      {
         // This repeats the type choice made in GetReturnType; keep the two in step so the list
         // built at run time matches the type reported during validation.
         var argumentTypes = new Type[argumentNodes.Length];
         for (var i = 0; i < argumentNodes.Length; i++)
            argumentTypes[i] = argumentNodes[i].DataType;

         Type commonType;
         try
         {
            commonType = HelperFunctions.GetCommonType(argumentTypes);
         }
         catch
         {
            commonType = typeof(object);
         }

         var listType = typeof(System.Collections.Generic.List<>).MakeGenericType(new[]{commonType});

         // The int argument selects the List<T> constructor that sets capacity, so the list starts
         // empty and is filled below.
         var list = (IList) Activator.CreateInstance(listType, new object[] {argumentNodes.Length});

         for (int i = 0; i < argumentNodes.Length; i++)
         {
            // The non-generic IList.Add on List<T> throws ArgumentException for a value of the
            // wrong type, so each value is converted to the element type first.
            list.Add(HelperFunctions.ConvertTo(argumentNodes[i].Value, commonType));
         }

         return list;
      }

      #endregion
   }
}
