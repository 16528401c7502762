using System;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.AuditTrail.Properties;
using Cognex.Designer.Core.Tags;

namespace TagAuditTrail
{
  /// <summary>
  /// Writes the value changes of a tag to the audit trail.
  /// </summary>
  internal class TagValueAuditor
  {
    private readonly AuditTrailService _service;
    private readonly ITag _tag;
    private object _previousValue;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="tag">
    /// Tag to monitor.
    /// </param>
    /// <param name="service">
    /// Audit trail service.
    /// </param>
    public TagValueAuditor(ITag tag, AuditTrailService service)
    {
      _service = service;
      _tag = tag;
    }

    /// <summary>
    /// Subscribes to the tag's value changed event and logs the tag's initial value.
    /// </summary>
    public void Start()
    {
      // Subscribing before logging the initial value means a change made in between is still
      // caught.
      _tag.HighPriorityValueChanged += HandleValueChanged;

      _service.Log(string.Format(Resources.Value0InitiallySetTo1, _tag.Handle.Name, _tag.GetValue()), EventCategory.General);
    }

    /// <summary>
    /// Unsubscribes from the tag's value changed event.
    /// </summary>
    public void Stop()
    {
      _tag.HighPriorityValueChanged -= HandleValueChanged;
    }

    private void HandleValueChanged(object sender, ValueChangedEventArgs e)
    {
      // A sender that is not an ITag is ignored, since its name is needed for the log text.
      var tag = sender as ITag;
      var value = e.CurrentValue;
      if (tag == null)
      {
        return;
      }

      // Only a value different from the last logged one is written, so repeats are skipped. The
      // initial value is not stored as previous, so the first change is logged even if it equals
      // it.
      if (!object.Equals(value, _previousValue))
      {
        _service.Log(string.Format(Resources.Value0ChangedTo1, tag.Handle.Name, value), EventCategory.General);
        _previousValue = value;
      }
    }
  }
}
