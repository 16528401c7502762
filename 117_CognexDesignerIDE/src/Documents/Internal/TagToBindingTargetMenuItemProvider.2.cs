/*
 * Builds context-menu submenu entries for binding a memory tag to an auto-bind target. It is
 * exported through System.Composition as one shared IAutoBindingSubmenuProvider. The base class
 * drives the flow, and this type supplies the compatibility check, the link action and the submenu
 * contents. A submenu holds an optional New entry, whose children come from
 * CreateDefaultControlMenuItems, followed by one entry per existing compatible target. Choosing an
 * existing target binds it to the tag's address.
 */
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.IDE.Documents.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // 206 holds one without a mode provider
    [Export(typeof(IAutoBindingSubmenuProvider)), Shared]
    public class TagToBindingTargetMenuItemProvider : BindingSourceToBindingTargetMenuItemProvider<IMemoryTag>
    {
        [ImportingConstructor]
        public TagToBindingTargetMenuItemProvider(IRegister register, IDevEnvModeProvider mode) : base(register, mode)
        {

        }
        /// <summary>
        /// A tag fits only if the attribute is not editable or the tag is writable, and its
        /// DataType is listed in CompatibleTypes. For example, an editable attribute paired with a
        /// read-only tag gives false whatever the type.
        /// </summary>
        protected override bool SupportsType(AutoTagBindTargetAttribute attribute, IMemoryTag tag)
        {
            return !attribute.IsEditable || !tag.IsReadOnly ? attribute.CompatibleTypes.Contains(tag.DataType) : false;
        }

        protected override void LinkToBindingTarget(IMemoryTag tag, IAutoTagBindTarget autoTagBindTarget)
        {
            autoTagBindTarget.BindToTag(tag.Address);
        }

        protected override IEnumerable<IBaseNodeContextMenuEntry> CreateSubNodes(IMemoryTag pin, IAutoTagBindContainer container)
        {
            // Union keeps the New entry ahead of the existing-target entries and drops any entry
            // equal to an earlier one.
            return this.CreateNewSubMenu(pin, container).Union(this.CreateUseExistingSubMenu(pin, container));
        }

        private List<IBaseNodeContextMenuEntry> CreateUseExistingSubMenu(IMemoryTag tag, IAutoTagBindContainer container)
        {
            var result = new List<IBaseNodeContextMenuEntry>();
            // The writable flag passed to IsCompatible is the inverse of the tag's IsReadOnly.
            foreach (var bindingTarget in container.BindingTargets.Where(p => p.IsCompatible(tag.DataType, !tag.IsReadOnly)))
            {
                // Each lambda captures its own foreach variable, so every entry links its own
                // target. The label is the target's ShortName, and the entry passes 1 where the
                // New entry passes 0.
                result.Add(new DynamicBaseNodeContextMenuEntry(n => LinkToBindingTarget(tag, bindingTarget), CreateMetadata(bindingTarget.Handle.ShortName, Resources.Tag16, 1), _modeProvider));
            }
            return result;
        }

        private List<IBaseNodeContextMenuEntry> CreateNewSubMenu(IMemoryTag tag, IAutoTagBindContainer container)
        {
            var result = new List<IBaseNodeContextMenuEntry>();
            // A container that cannot create targets gets no New entry, so the returned list is
            // empty.
            if (container.CanCreateBindingTarget)
            {
                // Clicking the New entry itself does nothing. Its second delegate produces the
                // child items from CreateDefaultControlMenuItems.
                result.Add(new DynamicBaseNodeContextMenuEntry(n => { }, n => CreateDefaultControlMenuItems(tag, container), CreateMetadata(Resources.New, Resources.Tag16, 0), _modeProvider));
            }
            return result;
        }
    }
}
