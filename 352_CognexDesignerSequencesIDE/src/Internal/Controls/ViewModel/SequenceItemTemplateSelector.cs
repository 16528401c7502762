namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using Cognex.ServiceLocator;

using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

/// <summary>
///     Provides a template selector for sequence items.
/// </summary>
internal class SequenceItemTemplateSelector : DataTemplateSelector
{
    /// <summary>
    ///     A dictionary that maps view model types to view types.
    /// </summary>
    /// <remarks>
    ///     It is assumed that there is a 1-1 mapping between types.
    ///     This assumption is verified in the static constructor.
    /// </remarks>
    private static readonly Dictionary<Type, Type> ViewModelToViewTypes;

    /// <summary>
    /// Runs once, on first use of the type. A duplicate model type makes Dictionary.Add throw, and
    /// an exception here leaves the selector type unusable for the rest of the process.
    /// </summary>
    static SequenceItemTemplateSelector()
    {
        // Create a dictionary of view model types to view types.
        ViewModelToViewTypes = new Dictionary<Type, Type>();

        // Iterate through all IBlockView components.
        foreach (var viewFactory in Locator.Current.GetInstances<ExportFactory<IBlockView, ExportAsViewMetadata>>())
        {
            // Iterate through each model type.
            foreach (var modelType in viewFactory.Metadata.ModelType)
            {
                // Register this view model type; duplicate model-to-view mappings are rejected.
                ViewModelToViewTypes.Add(modelType, viewFactory.Metadata.ViewType);
            }
        }
    }

    /// <summary>
    ///     Selects a template for the given sequence item.
    /// </summary>
    /// <param name="item">The item to select a template for.</param>
    /// <param name="container">The container element for which the template is being selected.</param>
    /// <returns>The selected data template.</returns>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // No item: use the default template selection.
        if (item is null)
        {
            // A null item gets no lookup and defers to the base selector.
            return base.SelectTemplate(item, container);
        }

        // Retrieve the shadow type override, if any.
        var shadowViewModelType = GetShadowType(item.GetType());

        // Determine view model type.
        var viewModelType = item switch
        {
            // Block view model: use model type.
            IBlockViewModel blockViewModel => blockViewModel.Model.GetType(),
            _ when shadowViewModelType is not null => shadowViewModelType,
            SequenceLinkViewModel linkViewModel => linkViewModel.Model.GetType(),
            SequenceExecutionBreakViewModel => typeof(SequenceExecutionResults),
            _ => item.GetType(), // No shadow type override: use object type.
        };

        // Determine view type.
        var viewType = this.GetViewType(viewModelType);

        // Create and return the new template.
        return new DataTemplate { DataType = viewModelType, VisualTree = new FrameworkElementFactory(viewType) };
    }

    /// <summary>
    ///     Retrieves the view type for the given view model type.
    /// </summary>
    /// <param name="viewModelType">The view model type to retrieve the view model type for.</param>
    /// <returns>The view type that corresponds to the specified view model type.</returns>
    [SuppressMessage("Style Cop", "SA1202")]
    private Type GetViewType(Type viewModelType)
    {
        // Check for exact match.
        if (ViewModelToViewTypes.TryGetValue(viewModelType, out var viewType))
        {
            // An exact registration wins without scanning the hierarchy.
            return viewType;
        }

        // Check for best match.
        // Use a type that is assignable from the specified type (that means the type is the same as or a base type).
        // Use the most refined type (that means the type has the fewest inserted types).
        // Of all the remaining types in this selection, choose the first.
        return ViewModelToViewTypes
            .Where(pair => pair.Key.IsAssignableFrom(viewModelType))
            .OrderBy(pair => InterimTypeCount(viewModelType, pair.Key))
            .Select(pair => pair.Value)
            .FirstOrDefault();
    }

    /// <summary>
    ///     Computes the difference between the <paramref name="outer"/> and <paramref name="inner"/> types,
    ///     or the numbers of types inserted between <paramref name="outer"/> and <paramref name="inner"/>.
    /// </summary>
    /// <param name="outer">The type to compare; this is the outer type, e.g., excludes less of the inheritance hierarchy.</param>
    /// <param name="inner">The type to compare; this is the inner type, e.g., excludes more of the inheritance hierarchy.</param>
    /// <returns>The number of types inserted between <paramref name="outer"/> and <paramref name="inner"/>.</returns>
    [SuppressMessage("Style Cop", "SA1202")]
    private static int InterimTypeCount(Type outer, Type inner)
    {
        _ = outer ?? throw new ArgumentNullException(nameof(outer));
        _ = inner ?? throw new ArgumentNullException(nameof(inner));

        // Check for interface and value type inputs (unsupported).
        if (outer.IsInterface)
        {
            throw new ArgumentNullException(nameof(outer));
        }

        if (outer.IsValueType)
        {
            throw new ArgumentNullException(nameof(outer));
        }

        if (inner.IsValueType)
        {
            throw new ArgumentNullException(nameof(outer));
        }

        // Check for incompatible inputs.
        if (!inner.IsAssignableFrom(outer))
        {
            // Returns -1 when inner is not a base of outer. GetViewType filters with the same
            // assignability test first.
            return -1;
        }

        // Interfaces are not part of the inheritance hierarchy.
        if (inner.IsInterface)
        {
            // An interface match ranks after every class match in GetViewType's ordering. Ties
            // among interfaces keep dictionary enumeration order.
            return int.MaxValue;
        }

        // Count the number of inner types.
        var count = 0;
        // Walks up the base chain from outer. For example, C : B : A with inner A gives 2, and
        // outer == inner gives 0.
        while (outer is not null)
        {
            if (outer == inner)
            {
                return count;
            }

            outer = outer.BaseType!;
            ++count;
        }

        // Reached only when the chain ends at a null base type without meeting inner.
        return -1;
    }

    /// <summary>
    ///     Gets the shadow type for a view model type.
    /// </summary>
    /// <param name="type">The type of the view model to get the shadow model type for.</param>
    /// <returns>The shadow type if the attribute is specified, otherwise <see langword="null"/>.</returns>
    private static Type? GetShadowType(Type type)
    {
        // Retrieve shadow type - apply shadow (override type) if specified.
        if (type.GetCustomAttribute<ExportShadowModelAttribute>() is { } exportShadowModel)
        {
            // A shadow type is used for links, execution breaks and other items. Block view models
            // ignore it and always use their model's type.
            return exportShadowModel.ShadowType;
        }
        else
        {
            // With no shadow type, links use their model type, execution breaks use
            // SequenceExecutionResults, and anything else uses its own runtime type.
            return null;
        }
    }
}
