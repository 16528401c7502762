/*
 * Keeps one device's entry for a multi-camera list: its display, an inclusion flag, a color and a
 * name, raising PropertyChanged when the flag, color or name actually changes. Setting Device
 * moves a PropertyChanged subscription from the old device to the new one and copies its name, and
 * later changes on that device copy the name again.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.InSight.Multicam.Device;
using InSightDevice = Cognex.Designer.InSight.Multicam.Device.InSightDevice; // 332 holds an internal InSightDevice in Cognex.InSight.Controls.Display
using Cognex.InSight.Controls.Display;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
  public class DeviceItem : INotifyPropertyChanged
  {
    private SolmetorInSightDisplay display;
    private bool isIncluded;
    private Color color;
    private InSightDevice device;
    private string name;

    /// <summary>
    /// The setter raises no notification, so bindings do not see a replaced display.
    /// </summary>
    public SolmetorInSightDisplay Display
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.display;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.display = value;
    }

    public bool IsIncluded
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.isIncluded;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // Assigning the current value raises no event.
        if (this.isIncluded == value)
          return;
        this.isIncluded = value;
        this.NotifyPropertyChanged(nameof (IsIncluded));
      }
    }

    public Color Color
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.color;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        if (!(this.color != value))
          return;
        this.color = value;
        this.NotifyPropertyChanged(nameof (Color));
      }
    }

    public InSightDevice Device
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.device;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // Unsubscribing first means a replaced device no longer updates this item, and assigning
        // the same device again leaves only one subscription.
        if (this.device != null)
          this.device.PropertyChanged -= new PropertyChangedEventHandler(this.OnDevicePropertyChanged);
        this.device = value;
        if (this.device != null)
          this.device.PropertyChanged += new PropertyChangedEventHandler(this.OnDevicePropertyChanged);
        // A null device gives an empty Name, which raises a Name change only if the old name was
        // not already empty.
        this.Name = this.device != null ? this.device.Name : string.Empty;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any device property change lands here, not just its name; the equality check in the Name
      // setter drops events when the name is unchanged.
      this.Name = this.Device.Name;
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.name;
      [MethodImpl(MethodImplOptions.NoInlining)] private set
      {
        if (!(this.name != value))
          return;
        this.name = value;
        this.NotifyPropertyChanged(nameof (Name));
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NotifyPropertyChanged(string propertyName)
    {
      // The local copy keeps the null check and the call on the same handler list.
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
