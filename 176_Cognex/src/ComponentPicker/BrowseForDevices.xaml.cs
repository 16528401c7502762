/*
 * Shows a WPF dialog in which the user picks one simulated device from the components the host
 * registers for a given type. Callers set the component type, and optionally a preset name, before
 * the window loads. On load the list is rebuilt from Host.Register and the entry with the preset
 * name is reselected. Selection changes then update the selected name, which callers read back
 * after Accept sets the dialog result to true.
 */
namespace ComponentPicker
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Devices;
  using System;
  using System.Windows;
  using System.Windows.Controls;

  internal partial class ComponentPickerWindow : Window
  {
    private bool eventsHooked;
    private string selectedName;
    private Type componentType;

    /// <summary>
    /// True while OnLoaded rebuilds the list, so the selection events raised by clearing and
    /// reselecting do not overwrite selectedName.
    /// </summary>
    private bool isLoading;

    public ComponentPickerWindow()
    {
      InitializeComponent();
      HookEvents();
    }

    public string GetSelectedName()
    {
      return selectedName;
    }

    public void SetSelectedName(string value) { selectedName = value; }

    public Type GetComponentType()
    {
      return componentType;
    }

    public void SetComponentType(Type value) { componentType = value; }

    private void OnAcceptClick(object sender, RoutedEventArgs e)
    {
      // Setting DialogResult to true closes a window shown with ShowDialog and makes that call
      // return true.
      DialogResult = new bool?(true);
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (isLoading)
        return;
      selectedName = ((ComponentEntry) ListBox1.SelectedItem).GetComponentName();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      isLoading = true;
      ListBox1.Items.Clear();
      IApplicationComponent[] components = (IApplicationComponent[]) Host.Register.FindComponents(componentType);
      ComponentEntry selectedEntry = null;
      foreach (IApplicationComponent applicationComponent in components)
      {
        IDevice device = applicationComponent as IDevice;
        // Only simulated devices are listed; components that are not devices, and devices that are
        // not simulations, are skipped.
        if (device == null || !device.IsSimulation)
          continue;
        ComponentEntry entry = new ComponentEntry();
        entry.SetComponentName(applicationComponent.Handle.Name);
        entry.DisplayName = applicationComponent.Handle.ShortName;
        ListBox1.Items.Add(entry);
        // The first entry that matches the preset name is kept; if none matches, SelectedItem
        // becomes null and nothing is selected.
        if (selectedEntry == null && entry.GetComponentName() == selectedName)
          selectedEntry = entry;
      }
      ListBox1.SelectedItem = (object) selectedEntry;
      isLoading = false;
    }

    private void HookEvents()
    {
      // Guards against attaching the handlers twice, which would run each of them twice per event.
      if (eventsHooked)
        return;
      eventsHooked = true;
      Loaded += new RoutedEventHandler(OnLoaded);
      btnAccept.Click += new RoutedEventHandler(OnAcceptClick);
      ListBox1.SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);
    }

    private class ComponentEntry
    {
      private string componentName;
      private string displayName;

      public string GetComponentName()
      {
        return componentName;
      }

      public void SetComponentName(string value) { componentName = value; }

      public string DisplayName
      {
        get
        {
          return displayName;
        }
        set
        {
          displayName = value;
        }
      }
    }
  }
}
