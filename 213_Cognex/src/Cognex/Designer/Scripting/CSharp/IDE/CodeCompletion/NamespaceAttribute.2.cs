/*
 * Marker attribute for properties only; it declares no members.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
	[AttributeUsage(AttributeTargets.Property)]
	public class NamespaceAttribute : Attribute
	{
	}
}
