namespace FunctionDescriptors
{
   using System;
   using Cognex.Designer.Core.Functions;
   using FunctionDescriptorBase = OutlineNodes.SymbolNode;

   /// <summary>
   /// Describes the arguments and the return type of a function.
   /// </summary>
   internal class FunctionDescriptor : FunctionDescriptorBase
   {
      /// <summary>
      /// Gets or sets the descriptors of the function's arguments.
      /// </summary>
      public ArgumentDescriptor[] ArgumentDescriptors { get; set; }

      /// <summary>
      /// Gets or sets the return type of the function.
      /// </summary>
      public Type ReturnType { get; set; }
   }
}
