using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Defines a rule for converting objects into a set of view models that can be displayed in a property grid.
    /// </summary>
    public class ElementToPropertyGridItemsConversionRule
    {
        readonly Predicate<object> matchRule;
        readonly Func<object, IEnumerable<IPropertyGridItemViewModel>> createViewModelsFromElement;

        /// <summary>
        /// Create a rule for converting element to view models.
        /// <c>createViewModelsFromElement</c> should return IEnumerable&lt;IPropertyGridItemViewModel&gt; instead of IEnumerable&lt;IHeadlessPropertyGridItemViewModel&gt;.
        /// This is because when Prometheus finds a rule for converting objects into view models it automatically "visualizes" the view model.
        /// I.e. turns it into a <see cref="IPropertyGridItemViewModel"/> with <see cref="IPropertyGridItemHeadersViewModel"/>
        /// </summary>
        /// <param name="matchRule">The rule to check if this conversion rule should apply</param>
        /// <param name="viewModelCreator">A method that creates a set of view models for a given object</param>
        public ElementToPropertyGridItemsConversionRule(Predicate<object> matchRule, Func<object, IEnumerable<IPropertyGridItemViewModel>> viewModelCreator)
        {
            this.matchRule = matchRule;
            createViewModelsFromElement = viewModelCreator;
        }

        /// <summary>
        /// Check if an object fulfills some requirement, e.g. type is a specific type and property has a specific value
        /// </summary>
        /// <param name="obj">Object to check against the rule</param>
        /// <returns>True iff object meet rule requirements</returns>
        internal bool IsMatch(object obj)
        {
            return matchRule(obj);
        }

        /// <summary>
        /// Creates view models from element. The returned models are headless, i.e. the way they are displayed depends on how they are used.
        /// </summary>
        /// <param name="obj">The object to convert to view model</param>
        /// <returns>A set of <see cref="IPropertyGridItemViewModel"/> view models</returns>
        internal IEnumerable<IPropertyGridItemViewModel> CreateViewModels(object obj)
        {
            return createViewModelsFromElement(obj);
        }

    }
}
