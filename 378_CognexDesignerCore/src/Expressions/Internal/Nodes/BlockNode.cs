/*
 * Wraps exactly one child, used for blocks and list items. Value, type, read-only and connection
 * state, and validation all pass straight through to the child, and the child's ValueChanged is
 * re-raised as the block's own.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
  [ExpressionNode("Block")]
  [ExpressionNode("ListItem")]
  internal class BlockNode : ExpressionNode
  {
    public BlockNode(Token source, string semantic, IEnumerable<ExpressionNode> childNodes)
      : base(source, semantic, childNodes)
    {
      // Every member indexes ChildNodes[0], so any other child count is rejected here.
      if (ChildNodes.Length != 1)
      {
        throw new ArgumentException("BlockNode can have only one child.", "childNodes");
      }

      // Subscribing here makes listeners on the block see the child's changes.
      ChildNodes[0].ValueChanged += this.OnValueChanged;
    }

    public override object Value
    {
      get => ChildNodes[0].Value;
      set
      {
        ChildNodes[0].Value = value;
      }
    }

    public override Type DataType => ChildNodes[0].DataType;

    public override bool IsReadOnly => ChildNodes[0].IsReadOnly;

    public override bool IsConnected => ChildNodes[0].IsConnected;

    public override void Validate(string zone = null)
    {
      ChildNodes[0].Validate(zone);
    }

    private void OnValueChanged(object a, EventArgs b)
    {
      OnValueChanged(b);
    }

    public override string ToString()
    {
      // Parentheses are added for both semantics: a child printing "a+b" gives "(a+b)".
      return "(" + ChildNodes[0].ToString() + ")";
    }
  }
}
