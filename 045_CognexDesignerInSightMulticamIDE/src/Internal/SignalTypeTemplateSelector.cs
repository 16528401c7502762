/*
 * Chooses the WPF data template for an item: a DIOLineViewModel gets DedicatedSignalTypeTemplate
 * when IsDedicatedLine is true and GeneralSignalTypeTemplate otherwise.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Internal
{
  using System.Windows;
  using System.Windows.Controls;

  using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;

  internal class SignalTypeTemplateSelector : DataTemplateSelector
  {
    private DataTemplate dedicatedSignalTypeTemplate;
    private DataTemplate generalSignalTypeTemplate;

    /// <summary>
    /// Both templates start null, so a property that is never assigned makes matching lines get a
    /// null template.
    /// </summary>
    public DataTemplate DedicatedSignalTypeTemplate
    {
      get { return this.dedicatedSignalTypeTemplate; }
      set { this.dedicatedSignalTypeTemplate = value; }
    }

    public DataTemplate GeneralSignalTypeTemplate
    {
      get { return this.generalSignalTypeTemplate; }
      set { this.generalSignalTypeTemplate = value; }
    }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      var diOLineViewModel = item as DIOLineViewModel;

      if (diOLineViewModel != null)
      {
        if (diOLineViewModel.IsDedicatedLine)
        {
          return DedicatedSignalTypeTemplate;
        }

        return GeneralSignalTypeTemplate;
      }

      // Items of any other type, and null, go to the base DataTemplateSelector, which returns
      // null.
      return base.SelectTemplate(item, container);
    }
  }
}
