/*
 * Keeps a static, process-wide list of model, view model and view type registrations and builds
 * views from it. RegisterView appends entries, and CreateView and CreateViewFromViewModel scan
 * them in registration order, instantiating the first matching view type. A registration must
 * therefore exist before the matching create call. GetViewTypeFor only answers the type question
 * and creates nothing.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Views
{
    /// <summary>
    /// Manager for View's and ViewModel's
    /// </summary>
    public sealed class ViewManager
    {
        /// <summary>
        /// Private so the class is never instantiated; every member is static.
        /// </summary>
        private ViewManager()
        {
        }

        /// <summary>
        /// Create view and view model for a specific type of model
        /// </summary>
        public static View CreateView(Object model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            Type modelType = model.GetType();
            // The first entry whose model type matches per TypeHelper.IsSubType wins, so a later
            // entry for the same model type is never reached.
            foreach (var type in viewTypes)
            {
                if (TypeHelper.IsSubType(modelType, type.ModelType))
                {
                    var view = (View)Activator.CreateInstance(type.ViewType);
                    // Example: with (Foo, FooViewModel, FooView) registered, a Foo gets a FooView
                    // whose view model comes from the service locator and receives the Foo via
                    // SetModel. Without a ViewModelBase-derived type, the Foo itself becomes the
                    // view's ViewModel.
                    if (type.ViewModelType != null && TypeHelper.IsSubType(type.ViewModelType, typeof(ViewModelBase)))
                    {
                        ViewModelBase viewModel = (ViewModelBase)Locator.Current.GetInstance(type.ViewModelType, null);
                        viewModel.SetModel(model);
                        view.ViewModel = viewModel;
                    }
                    else
                    {
                        view.ViewModel = model;
                    }
                    return view;
                }
            }

            // Reached when no entry matches, including when nothing has been registered yet.
            throw new KeyNotFoundException("No view is registered for this type.");
        }

        /// <summary>
        /// Create View from a specific view model
        /// </summary>
        public static View CreateViewFromViewModel(ViewModelBase viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            Type vmType = viewModel.GetType();
            foreach (var type in viewTypes)
            {
                // Matches on the registered view model type rather than the model type.
                if (TypeHelper.IsSubType(vmType, type.ViewModelType))
                {
                    var view = (View)Activator.CreateInstance(type.ViewType);
                    view.ViewModel = viewModel;
                    return view;
                }
            }

            throw new KeyNotFoundException("No view is registered for this type.");
        }

        /// <summary>
        /// Register a view for a certain type of model
        /// </summary>
        public static void RegisterView(Type modelType, Type viewModelType, Type viewType)
        {
            // Appends without checking for an existing entry, and entries stay for the life of the
            // process.
            viewTypes.Add(new ViewRegistration() { ModelType = modelType, ViewModelType = viewModelType, ViewType = viewType });
        }

        /// <summary>
        /// Get type of view for model
        /// </summary>
        public static Type GetViewTypeFor(Type Model)
        {
            // Uses exact type equality, so a derived model type does not match its base type's
            // entry here.
            var v = viewTypes.FirstOrDefault(type => type.ModelType == Model);
            if (v != null)
            {
                return v.ViewType;
            }
            return null;
        }

        private class ViewRegistration
        {
            public Type ModelType
            {
                get;
                set;
            }

            public Type ViewModelType
            {
                get;
                set;
            }

            public Type ViewType
            {
                get;
                set;
            }
        }
        private static List<ViewRegistration> viewTypes;
        /// <summary>
        /// Creates the list before any static member reads or appends to it.
        /// </summary>
        static ViewManager()
        {
            viewTypes = new List<ViewRegistration>();
        }
    }
}
