/*
 * Holds a static, process-wide registry of model, view-model and view type triples and builds
 * views from it. RegisterView appends entries, and both creation methods scan them in registration
 * order and take the first match. Types must therefore be registered before views are requested,
 * and an earlier entry shadows any later one it also matches. Creation instantiates the view type
 * through its parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Views
{
    public sealed class ViewManager
    {
        private static readonly List<ViewTypeData> KnownViewTypes;

        static ViewManager()
        {
            KnownViewTypes = new List<ViewTypeData>();
        }

        /// <summary>
        /// The private constructor blocks instances; every member is static.
        /// </summary>
        private ViewManager()
        {
        }

        public static View CreateView(object model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            Type modelType = model.GetType();
            foreach (ViewTypeData viewIter in KnownViewTypes)
            {
                if (TypeHelper.IsSubType(modelType, viewIter.ModelType))
                {
                    View view = (View)Activator.CreateInstance(viewIter.ViewType);
                    // A ViewModelBase type is resolved from the service locator and handed the
                    // model; otherwise the model itself becomes the view's ViewModel.
                    if (viewIter.ViewModelType != null && TypeHelper.IsSubType(viewIter.ViewModelType, typeof(ViewModelBase)))
                    {
                        ViewModelBase viewModel = (ViewModelBase)Locator.Current.GetInstance(viewIter.ViewModelType);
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

            // Reached when no entry matches, including when nothing has been registered.
            throw new KeyNotFoundException(DesignerResource.ViewManagerViewTypeNotFound);
        }

        public static View CreateViewFromViewModel(ViewModelBase viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            Type viewModelType = viewModel.GetType();
            foreach (ViewTypeData viewIter in KnownViewTypes)
            {
                if (TypeHelper.IsSubType(viewModelType, viewIter.ViewModelType))
                {
                    View view = (View)Activator.CreateInstance(viewIter.ViewType);
                    view.ViewModel = viewModel;
                    return view;
                }
            }

            throw new KeyNotFoundException(DesignerResource.ViewManagerViewTypeNotFound);
        }

        public static void RegisterView(Type modelType, Type viewModelType, Type viewType)
        {
            ViewTypeData viewTypeData;
            viewTypeData = new ViewTypeData();
            viewTypeData.ModelType = modelType;
            viewTypeData.ViewModelType = viewModelType;
            viewTypeData.ViewType = viewType;
            // Duplicates are not rejected; an entry repeating an earlier model type is never
            // chosen by GetViewTypeFor.
            KnownViewTypes.Add(viewTypeData);
        }

        public static Type GetViewTypeFor(Type Model)
        {
            // Uses exact type equality, unlike CreateView, so a subclass of a registered model
            // type yields null.
            ViewTypeData value = KnownViewTypes.FirstOrDefault(type => type.ModelType == Model);
            if (value != null)
            {
                return value.ViewType;
            }
            return null;
        }

        /// <summary>
        /// One registry entry; ViewModelType may be null, in which case CreateView binds the model
        /// directly.
        /// </summary>
        private class ViewTypeData
        {
            public Type ModelType { get; set; }

            public Type ViewModelType { get; set; }

            public Type ViewType { get; set; }
        }
    }
}
