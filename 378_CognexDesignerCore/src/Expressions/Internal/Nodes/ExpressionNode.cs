/*
 * Abstract base for expression tree nodes. It keeps the token the node was built from, a fixed
 * array of children, and a ValueChanged event that subclasses raise through OnValueChanged.
 * Subclasses supply the value, data type, read-only and connection state, and validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
  public abstract class ExpressionNode : Token
  {
    private readonly Token source;
    private EventHandler m_ValueChanged;
    private ExpressionNode[] m_ChildNodes;

    protected ExpressionNode(Token source, string semantic, IEnumerable<ExpressionNode> childNodes)
      : base(semantic)
    {
      if (source == null)
      {
        throw new ArgumentNullException("source");
      }
      
      this.source = source;
      // Copied to an array, so later changes to the caller's sequence do not change the children.
      // A null sequence makes ToArray throw.
      ChildNodes = childNodes.ToArray();
    }

    public event EventHandler ValueChanged
    {
      add
      {
        EventHandler temp;
        EventHandler loc = m_ValueChanged;
        // Compare-and-swap loop: if another thread changes the handler between the read and the
        // exchange, the loop retries, so concurrent subscriptions are not lost.
        do
        {
          temp = loc;
          EventHandler comb = (EventHandler)Delegate.Combine(temp, value);
          loc = System.Threading.Interlocked.CompareExchange(ref m_ValueChanged, comb, temp);
        } while (loc != temp);
      }
      remove
      {
        EventHandler temp;
        EventHandler loc = m_ValueChanged;
        do
        {
          temp = loc;
          EventHandler rem = (EventHandler)Delegate.Remove(temp, value);
          loc = System.Threading.Interlocked.CompareExchange(ref m_ValueChanged, rem, temp);
        } while (loc != temp);
      }
    }

    /// <summary>
    /// Uses the source directly when it is an InputToken; otherwise it asks the source for its own
    /// InputTkn, following the chain back.
    /// </summary>
    internal override InputToken InputTkn => source is InputToken ? (InputToken)source : source.InputTkn;

    public ExpressionNode[] ChildNodes
    {
      get => m_ChildNodes;
      private set => m_ChildNodes = value;
    }

    protected virtual void OnValueChanged(EventArgs e)
    {
      // The null-conditional call reads the field once, so a handler removed on another thread
      // cannot cause a null call.
      m_ValueChanged?.Invoke(this, e);
    }

    public abstract object Value { get; set; }
    
    public abstract Type DataType { get; }
    
    public abstract bool IsReadOnly { get; }
    
    public abstract bool IsConnected { get; }
    
    public abstract void Validate(string zone = null);
  }
}
