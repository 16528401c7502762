/*
 * Maps view model types to window types by scanning one assembly for types implementing
 * IViewFor<T>, then builds the matching window for a view model. The scan runs once, on the first
 * lookup, and later lookups reuse its dictionary.
 */
using Cognex.Extensions;
using Cognex.Mvvm.Wpf;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Cognex.Mvvm.Wpf.Views
{
    public class ViewModelToViewLookup : IViewFactory
    {
        private readonly Assembly assembly;

        // Handles lazy registration of views when the view factory is used for the first time.
        private Dictionary<Type, Type> match;

        public ViewModelToViewLookup(Assembly assembly)
        {
            this.assembly = assembly;
        }

        Window IViewFactory.CreateFor(CompletableViewModel viewModel) => GetWindowForViewModel(viewModel);

        private void ExamineInterfacesForViews()
        {
            if (match != null)
                return;

            this.match = new Dictionary<Type, Type>();

            var types = assembly.GetTypes();
            for (int index = 0; index < types.Length; index++)
            {
                var type = types[index];
                if (!TryGetMatchType(type, out Type viewModelType))
                    continue;

                // If several types view the same view model, the last one the assembly lists wins.
                this.match[viewModelType] = type;
            }
        }

        static bool TryGetMatchType(Type type, out Type viewModelType)
        {
            // Only constructed generic interfaces are checked, and the first IViewFor<> found
            // decides the view model type.
            foreach (var i in type.GetInterfaces())
            {
                if (!i.IsConstructedGenericType)
                    continue;

                if (i.GetGenericTypeDefinition() != typeof(IViewFor<>))
                    continue;

                viewModelType = i.GetGenericArguments()[0];
                return true;
            }

            viewModelType = null;
            return false;
        }
        public Window GetWindowForViewModel(BaseViewModel viewmodel)
        {
            var viewModel = viewmodel;

            var viewModelType = viewModel.GetType();
            ExamineInterfacesForViews();
            // Lookup uses the exact runtime type, so a subclass of a registered view model finds
            // nothing and yields null.
            var found = this.match.GetValueOrDefault(viewModelType);
            if (found == null)
                return null;

            // The window type needs a constructor accepting the view model.
            return (Window)Activator.CreateInstance(found, viewModel);
        }
    }
}
