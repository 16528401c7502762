/*
 * Attribute that tags a node class with a semantic name; AllowMultiple lets one class, like
 * BlockNode, carry several.
 */
using System;
using System.Composition;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  internal class ExpressionNodeAttribute : Attribute
  {
    private string m_Semantic;

    /// <summary>
    /// Leaves Semantic null until it is set through the property.
    /// </summary>
    public ExpressionNodeAttribute()
    {
    }

    public ExpressionNodeAttribute(string semantic)
    {
      Semantic = semantic;
    }

    public string Semantic
    {
      get => m_Semantic;
      set => m_Semantic = value;
    }
  }
}
