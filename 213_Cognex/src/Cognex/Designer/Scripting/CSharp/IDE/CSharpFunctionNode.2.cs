/*
 * Function node in the tree, adding argument descriptors and a return type to the inherited name
 * and children.
 */
using System;
using ICSharpCode.AvalonEdit.Document;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Scripting.IDE;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	internal class CSharpFunctionNode : CSharpNode
	{
		public Cognex.Designer.Core.Functions.ArgumentDescriptor[] Arguments { get; set; }
		public Type ReturnType { get; set; }
	}
}
