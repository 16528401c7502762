using System;
using System.Linq;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
   using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   /// <summary>
   ///    Encapsulates the information for the lazy AND function.
   /// <para>
   ///    Lazy and is different fron And because it has a direction link and therefore can therefore support short-circuiting.
   /// </para>
   /// </summary>
   /// <remarks>
   ///    All arguments must be boolean otherwise an exception is thrown.
   /// </remarks>
   internal class LazyAndFunctionInfo : IFunctionInfo
   {
      #region Attributes

      /// <summary>
      /// Backing fields, assigned only by the constructor.
      /// </summary>
      private string m_name;

      private string m_signature;

      private string m_comment;

      #endregion

      #region Properties

      /// <summary>
      ///    Gets the name.
      /// </summary>
      /// <value>
      ///    The name of.
      /// </value>
      public string Name
      {
         get { return m_name; }
         protected set { m_name = value; }
      }

      /// <summary>
      ///    Gets the signature.
      /// </summary>
      /// <value>
      ///    The signature.
      /// </value>
      public string Signature
      {
         get { return m_signature; }
         protected set { m_signature = value; }
      }

      /// <summary>
      ///    Gets the comment.
      /// </summary>
      /// <value>
      ///    The comment.
      /// </value>
      public string Comment
      {
         get { return m_comment; }
         protected set { m_comment = value; }
      }

      #endregion

      #region Construction
      

      /// <summary>
      /// Creates a new instance of the <see cref="LazyAndFunctionInfo"/> class.
      /// </summary>
      /// <param name="name">The name of the function.</param>
      public LazyAndFunctionInfo(string name)
      {
         // Name, Signature and Comment are fixed at construction and exposed for display.
         this.Name = name;
         this.Signature = string.Format("{0}(argument...)", this.Name);
         this.Comment = Resources.ReturnsTrueIfAndOnlyIfAllArgumentsEvaluateToTrue;
      }

      #endregion

      #region Methods
      /// <summary>
      /// Returns true if the function can accept the given arguments.
      /// </summary>
      /// <param name="argumentTypes">The types of the argument to validate against the function.</param>
      /// <returns>True if the function can accept the given arguments, false otherwise.</returns>
      public bool CanEvaluate(params Type[] argumentTypes)
      {
         // An empty argument list is refused rather than evaluating to true.
         if (argumentTypes.Length < 1)
         {
            return false;
         }
         for (int index = 0; index < argumentTypes.Length; index++)
         {
            // This is an exact type comparison, so argument types that could be converted to bool
            // are still refused.
            if (argumentTypes[index] != typeof(bool))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Validates the types of the given arguments against the function, throwing an exception if they are not valid.
      /// </summary>
      /// <param name="argumentTypes">The types of the arguments to validate.</param>
      public void Validate(params Type[] argumentTypes)
      {
         // Validate repeats the rules in CanEvaluate but throws instead; change both together so
         // they agree.
         if (argumentTypes.Length < 1)
         {
            throw new ArgumentException(Resources.Argument_not_enough_arguments);
         }

         // Check that every argument is a boolean
         for (var index = 0; index < argumentTypes.Length; index++)
         {
            // Same exact match on bool as CanEvaluate.
            if (argumentTypes[index] != typeof(bool))
            {
               throw new ArgumentException(Resources.Argument_not_bool);
            }
         }
      }

      /// <summary>
      /// Evaluate relies on these checks having passed. It casts each Value straight to bool, and
      /// Enumerable.All stops at the first false, so Value is never read on later arguments. For
      /// example, (false, x) does not read x.
      /// </summary>
      public Type GetReturnType(params Type[] argumentTypes)
      {
         // return the return type of the primitive all the primitves return the same type
         return typeof(bool);
      }

      /// <summary>
      /// Calculates the value of the arguments (which are specified by the argument nodes) into the expression
      ///  validating that the function can be applied.
      /// </summary>
      /// <param name="argumentNodes">The nodes of the expression that make up the arguments to the function.</param>
      /// <returns>The result of evaluating the expression.</returns>
      public object Evaluate(params ExpressionNode[] argumentNodes)
      {
         // achieve the short circuiting behavior by looping through each
         // argument and check to see if it is false, if so return false
         return argumentNodes.All(arg => (bool)arg.Value); // stop execution immediately if we hit a false
      }
      #endregion
   }
}
