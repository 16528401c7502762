/*
 * Supplies, as one shared MEF export, the auto-binding submenu entries for a memory tag. The base
 * class is given the register and mode provider, while this class decides which binding attributes
 * fit a tag, builds the entries for a container and binds a chosen target to the tag's address.
 * The submenu holds an optional "New" entry followed by one entry per compatible binding target.
 */
namespace Cognex.Designer.IDE.Documents.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using MenuItems = Cognex.Designer.IDE.Properties.Resources.ContextMenuItems;

    [Shared]
    [Export(typeof(IAutoBindingSubmenuProvider))]
    public class TagToBindingTargetMenuItemProvider : BindingSourceToBindingTargetMenuItemProvider<IMemoryTag>
    {
        [ImportingConstructor]
        public TagToBindingTargetMenuItemProvider(IRegister register, IDevEnvModeProvider mode) : base(register, mode)
        {
        }

        protected override bool SupportsType(AutoTagBindTargetAttribute attribute, IMemoryTag tag)
        {
            // Both conditions must hold: the attribute is editable or the tag is read-only, and
            // the tag's data type is among the attribute's compatible types.
            return (attribute.IsEditable || tag.IsReadOnly) && attribute.CompatibleTypes.Contains(tag.DataType);
        }

        protected override void LinkToBindingTarget(IMemoryTag tag, IAutoTagBindTarget autoTagBindTarget)
        {
            autoTagBindTarget.BindToTag(tag.Address);
        }

        protected override IEnumerable<IBaseNodeContextMenuEntry> CreateSubNodes(IMemoryTag pin, IAutoTagBindContainer container)
        {
            // Union keeps the default entries first, so the "New" entry comes before the binding
            // targets.
            return CreateDefaultControlMenuItems(pin, container).Union(CreateBindingItems(pin, container));
        }

        private List<IBaseNodeContextMenuEntry> CreateBindingItems(IMemoryTag tag, IAutoTagBindContainer container)
        {
            var subMenus = new List<IBaseNodeContextMenuEntry>();
            // Compatibility is checked with the tag's type and with writability passed as the
            // inverse of IsReadOnly; each lambda captures its own loop target, so each entry binds
            // its own target.
            foreach (var target in container.BindingTargets.Where(p => p.IsCompatible(tag.DataType, !tag.IsReadOnly)))
            {
                subMenus.Add(new DynamicBaseNodeContextMenuEntry(
                    nodes => LinkToBindingTarget(tag, target),
                    CreateMetadata(target.Handle.ShortName, MenuItems.ConfigureAutoBindings, 1),
                    _modeProvider));
            }

            return subMenus;
        }

        private List<IBaseNodeContextMenuEntry> CreateDefaultControlMenuItems(IMemoryTag tag, IAutoTagBindContainer container)
        {
            var subMenus = new List<IBaseNodeContextMenuEntry>();
            // The list stays empty when the container cannot create a target; the added entry does
            // nothing itself, and its second delegate calls this method again with the same tag
            // and container.
            if (container.CanCreateBindingTarget)
            {
                subMenus.Add(new DynamicBaseNodeContextMenuEntry(
                    nodes => { },
                    nodes => CreateDefaultControlMenuItems(tag, container),
                    CreateMetadata(IDE.Properties.Resources.New, MenuItems.CreateBinding, 0),
                    _modeProvider));
            }

            return subMenus;
        }
    }
}
