/*
 * Declares a data template that pairs the height tool type with the composite region add panel and
 * adds no members.
 */
using System.Composition;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Tools.Height;
using Cognex.InSight.EasyBuilder.WPF.DataTemplates;

namespace Cognex.InSight.EasyBuilder.WPF.Steps.Inspect.Tools
{
    /// <summary>
    /// Exported under the base type so any MEF importer of ContextDataTemplateBase receives it.
    /// </summary>
    [Export(typeof(ContextDataTemplateBase))]
    public class HeightAddBottomPanelTemplate : ContextDataTemplate<HeightToolType, CompositeRegionAddPanel>
    {
    }
}
