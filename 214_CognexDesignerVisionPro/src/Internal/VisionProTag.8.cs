/*
 * Exposes one property of a VisionPro object as a tag by way of a CogPropertyWatcher. Update has
 * to run first: it builds the watcher from the subject and the property path, caches read-only
 * state and type, then reports the current value. Later Changed events from the watcher are passed
 * on as value changes.
 */
namespace Cognex.Designer.VisionPro.Internal
{
  internal partial class VisionProTag : Cognex.Designer.Core.Tags.Internal.Tag
  {
    private object subject;
    private Cognex.VisionPro.CogPropertyWatcher watcher;
    private bool isReadOnly;
    private System.Type dataType;

    public void Update(object newSubject)
    {
      this.subject = newSubject;
      // Going through the property unhooks the previous watcher, so the old subject stops raising
      // value changes.
      this.Watcher = new Cognex.VisionPro.CogPropertyWatcher(this.subject, this.propertyPath);
      this.isReadOnly = this.Watcher.PropertyDescriptor.IsReadOnly;
      this.dataType = this.Watcher.PropertyDescriptor.PropertyType;
      // Raised after rebinding so listeners get the new subject's value.
      this.RaiseValueChange(this.GetTagValue());
    }

    protected override System.Type GetDataType()
    {
      return this.dataType;
    }

    protected override bool GetIsConnected()
    {
      return this.Watcher.IsConnected;
    }

    protected override bool GetIsReadOnly()
    {
      return this.isReadOnly;
    }

    protected override object GetTagValue()
    {
      return this.Watcher.Value;
    }

    protected override void SetTagValue(object value)
    {
      this.Watcher.Value = value;
    }

    private Cognex.VisionPro.CogPropertyWatcher Watcher
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.watcher;
      }
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      set
      {
        // Detaching before replacing keeps the handler on at most one watcher; the synchronized
        // setter serializes concurrent swaps.
        if (this.watcher != null)
          this.watcher.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.OnWatcherChanged);
        this.watcher = value;
        if (this.watcher != null)
          this.watcher.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnWatcherChanged);
      }
    }

    private void OnWatcherChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
    {
      this.RaiseValueChange(this.Watcher.Value);
    }
  }
}
