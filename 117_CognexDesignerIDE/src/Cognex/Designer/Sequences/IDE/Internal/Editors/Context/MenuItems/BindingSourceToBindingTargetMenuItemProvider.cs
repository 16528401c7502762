using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    /// <summary>
    /// Base of the auto-binding submenu providers for one kind of binding source T: the submenu holds
    /// one entry per registered binding container (page), whose entries the subclass builds in
    /// CreateSubNodes; CreateDefaultControlMenuItems offers the new controls the container can create.
    /// </summary>
    public abstract class BindingSourceToBindingTargetMenuItemProvider<T> : IAutoBindingSubmenuProvider
        where T : class
    {
        protected readonly IRegister _register;
        protected readonly IDevEnvModeProvider _modeProvider;

        protected BindingSourceToBindingTargetMenuItemProvider(IRegister register, IDevEnvModeProvider modeProvider)
        {
            _register = register;
            _modeProvider = modeProvider;
        }

        public bool Handles(IAutoTagBindSource autoPinBindingSubmenuProvider) => autoPinBindingSubmenuProvider is T;

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubMenuItems(IAutoTagBindSource selectedItem)
        {
            var source = selectedItem as T;
            if (source == null)
                return Enumerable.Empty<IBaseNodeContextMenuEntry>();

            var result = new List<IBaseNodeContextMenuEntry>();
            int order = 0;
            // A container without an entry for the source (no compatible control, none to create)
            // gets no submenu.
            foreach (var component in _register.FindComponents(typeof(IAutoTagBindContainer)))
            {
                var container = (IAutoTagBindContainer) component;
                if (!CreateSubNodes(source, container).Any())
                    continue;

                result.Add(new DynamicBaseNodeContextMenuEntry(
                    nodes => { },
                    nodes => CreateSubNodes(source, container),
                    CreateMetadata(component.Handle?.ShortName, null, order++),
                    _modeProvider));
            }

            return result;
        }

        public bool GetHasChild(IAutoTagBindSource selectedNodes) => GetSubMenuItems(selectedNodes).Any();

        /// <summary>True when a new control marked with the attribute can take the source.</summary>
        protected abstract bool SupportsType(AutoTagBindTargetAttribute attribute, T source);

        protected abstract void LinkToBindingTarget(T source, IAutoTagBindTarget autoTagBindTarget);

        protected abstract IEnumerable<IBaseNodeContextMenuEntry> CreateSubNodes(T source, IAutoTagBindContainer container);

        /// <summary>
        /// One entry per control type the container can create that supports the source; choosing it
        /// creates the control on the container and binds it to the source.
        /// </summary>
        protected List<IBaseNodeContextMenuEntry> CreateDefaultControlMenuItems(T source, IAutoTagBindContainer container)
        {
            var result = new List<IBaseNodeContextMenuEntry>();
            if (!container.CanCreateBindingTarget)
                return result;

            int order = 0;
            foreach (var type in container.SupportedNewBindingTargets)
            {
                var attribute = type.GetCustomAttribute<AutoTagBindTargetAttribute>();
                if (attribute == null || !SupportsType(attribute, source))
                    continue;

                var targetType = type;
                result.Add(new DynamicBaseNodeContextMenuEntry(
                    nodes =>
                    {
                        var target = container.CreateBindingTarget(targetType);
                        if (target != null)
                            LinkToBindingTarget(source, target);
                    },
                    CreateMetadata(attribute.TargetDisplayName, null, order++),
                    _modeProvider));
            }

            return result;
        }

        protected static ContextMenuEntryMetadata CreateMetadata(string header, string icon, int order)
        {
            return new ContextMenuEntryMetadata { Header = header, Icon = icon, Order = order };
        }
    }
}
