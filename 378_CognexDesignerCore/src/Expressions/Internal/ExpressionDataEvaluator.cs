/*
 * Presents the current result of an expression as a read-only tag. The constructor subscribes to
 * the expression tree's high-priority change event, then evaluates once, so the value and type are
 * set before any change arrives. On each change the expression is read again, its value and
 * runtime type are cached, and the high-priority event is raised before the low-priority one.
 * Writes are rejected.
 */
using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Core.Expressions.Internal
{
  internal class ExpressionDataEvaluator : ApplicationComponent, ITag
  {
    #region ________ MEMBERS ________

    /// <summary>
    /// Every proxy made by CreateProxy is registered here, with this evaluator as its source.
    /// </summary>
    private readonly TagProxyManager m_proxyManager = new TagProxyManager();
    private readonly ExpressionData m_expressionData;
    /// <summary>
    /// Runtime type of the cached value; it falls back to object when the value is null.
    /// </summary>
    private Type m_type;
    private object m_value;

    #endregion ________ MEMBERS ________

    #region ________ CONSTRUCTION ________

    public ExpressionDataEvaluator(ExpressionData expressionData)
    {
      this.m_expressionData = expressionData;
      this.m_expressionData.ExpressionTree.HighPriorityValueChanged += OnSourceTagValueChanged;
      this.ExpressionValueChanged();
    }

    #endregion ________ CONSTRUCTION ________

    #region ________ INTERFACE IMPLEMENTATIONS ________

    public TagCategory Category { get; set; }

    public Type DataType
    {
      get { return m_type; }
    }

    public IApplicationComponent Owner => null;

    public bool IsReadOnly => true;

    /// <summary>
    /// Gives false when the expression data is null, and true only when it reports a connection.
    /// </summary>
    public bool IsConnected => m_expressionData?.IsConnected == true;

    public bool IsObsolete => false;

    public string ObsoleteInfo => string.Empty;

    public ITagProxy CreateProxy()
    {
      var proxy = new TagProxy { Source = this };
      this.m_proxyManager.AddProxy(proxy);
      return proxy;
    }

    public void SetValue(object value)
    {
      // This always throws, matching IsReadOnly.
      throw new InvalidOperationException(Texts.SID_READONLY_TAG);
    }

    public object GetValue()
    {
      return m_value;
    }

    #endregion ________ INTERFACE IMPLEMENTATIONS ________

    #region ________ PRIVATE METHODS ________

    private void ExpressionValueChanged()
    {
      var value = this.m_expressionData.GetValue();
      this.m_value = value;
      // For example, a result of 3.5 gives double, while null gives object.
      this.m_type = value?.GetType() ?? typeof(object);
      this.ValueChanged();
    }

    private void ValueChanged()
    {
      // Both events receive the same arguments object, built from the newly cached value.
      var args = new ValueChangedEventArgs(this.GetValue());
      this.OnHighPriorityValueChanged(args);
      this.OnValueChanged(args);
    }

    private void OnHighPriorityValueChanged(ValueChangedEventArgs e)
    {
      // Copying the delegate first means a handler removed after the null check cannot cause a
      // null call.
      var tmp = this.HighPriorityValueChanged;
      tmp?.Invoke(this, e);
    }

    private void OnValueChanged(ValueChangedEventArgs e)
    {
      var tmp = this.LowPriorityValueChanged;
      tmp?.Invoke(this, e);
    }

    #endregion ________ PRIVATE METHODS ________

    #region ________ EVENT HANDLER ________

    private void OnSourceTagValueChanged(object sender, ValueChangedEventArgs e)
    {
      this.ExpressionValueChanged();
    }

    public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

    public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

    public event EventHandler Disconnected;


    #endregion ________ EVENT HANDLER ________
  }
}
