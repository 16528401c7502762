/*
 * Pairs a predicate, which decides whether an object applies, with a factory that turns the object
 * into property grid item view models. Neither delegate is null-checked here, so a null delegate
 * throws when IsMatch or CreateViewModels is called.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public class ElementToPropertyGridItemsConversionRule
    {
        private readonly Predicate<object> _matchRule;
        private readonly Func<object, IEnumerable<IPropertyGridItemViewModel>> _viewModelCreator;

        public ElementToPropertyGridItemsConversionRule(Predicate<object> matchRule, Func<object, IEnumerable<IPropertyGridItemViewModel>> viewModelCreator)
        {
            _matchRule = matchRule;
            _viewModelCreator = viewModelCreator;
        }

        internal bool IsMatch(object obj)
        {
            return _matchRule(obj);
        }

        internal IEnumerable<IPropertyGridItemViewModel> CreateViewModels(object obj)
        {
            return _viewModelCreator(obj);
        }
    }
}
