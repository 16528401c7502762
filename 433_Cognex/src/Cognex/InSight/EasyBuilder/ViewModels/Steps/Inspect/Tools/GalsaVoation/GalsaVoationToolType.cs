/*
 * Describes one EasyBuilder tool type and exports it through System.Composition as an EzToolType
 * so it can be discovered. The tool is identified by a single GUID and takes its display name and
 * description from resources. The same classify graphic key is used for both Source and Icon, and
 * the two path entries place it under Inspect and then MiroDor tools. Order is settable through
 * SetField, and the type reports itself as disabled.
 */
namespace Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Tools.GalsaVoation;

using System;
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Designer;
using Cognex.InSight.EasyBuilder.ResourceData;
using Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate;
using Cognex.InSight.Filmstrip;
using Cognex.InSight.MiroDor.ViewModels;

[Export(typeof(EzToolType))]
public class GalsaVoationToolType : EzToolType
{
    /// <summary>
    /// The array is shared by every instance, and Guids returns it directly rather than a copy.
    /// </summary>
    private static readonly Guid[] SupportedGuids = new Guid[] { new("E20EF22F-9B69-413B-A584-47268A9642C8") };

    public override Guid[] Guids => SupportedGuids;

    public override string ToolType => Cognex.InSight.MiroDor.ViewModels.Properties.Resources.GalsaVoation;

    public override string Description => Cognex.InSight.MiroDor.ViewModels.Properties.Resources.GalsaVoationDescription;

    public override string Source => XAMLGraphicKeys.Tools_ClassifyIcon;

    public override string Icon => XAMLGraphicKeys.Tools_ClassifyIcon;

    /// <summary>
    /// A new array is allocated on each read, with Inspect first and MiroDor tools second.
    /// </summary>
    public override System.String[] Path =>
        new string[]
        {
            Cognex.InSight.EasyBuilder.ViewModels.Properties.Resources.Inspect,
            Cognex.InSight.MiroDor.ViewModels.Properties.Resources.MiroDorTools,
        };

    private int _order;

    public override int Order
    {
        get { return _order; }
        // Writes go through SetField with the property name so that a change to Order is reported
        // under that name.
        set { this.SetField(ref _order, value, nameof(this.Order)); }
    }

    /// <summary>
    /// The type is reported as disabled even though it is still exported.
    /// </summary>
    public override bool IsTypeEnabled => false;
}
