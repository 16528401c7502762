/*
 * Keeps an observable list of the components that a register finds for one type, sorted by name,
 * and returns the entries that are instances of that type and pass an optional filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Internal
{
    public class ComponentProvider
    {
        private System.Collections.ObjectModel.ObservableCollection<IApplicationComponent> _items;
        private readonly Func<IApplicationComponent, bool> _filterDelegate;
        private readonly Type _targetType;

        public ComponentProvider(Type targetType, IRegister register, Func<IApplicationComponent, bool> filterDelegate = null)
        {
            _targetType = targetType;
            _filterDelegate = filterDelegate;
            // _targetType has to be assigned before this line because FindComponents is called
            // with TargetType.
            this.Collection = new System.Collections.ObjectModel.ObservableCollection<IApplicationComponent>(register.FindComponents(this.TargetType).OrderBy(c=>c.Handle.Name));
        }

        public System.Collections.ObjectModel.ObservableCollection<IApplicationComponent> Collection { get {return _items;} set { _items = value; }}
        public Type TargetType { get { return _targetType; } }

        public IEnumerable<IApplicationComponent> GetComponents()
        {
            // Collection can be replaced through its setter, so the type check is done again here;
            // the returned list is a copy.
            List<IApplicationComponent> items = Collection.Where(this.TargetType.IsInstanceOfType).ToList();
            if (_filterDelegate == null) return items;
            return items.Where(a=>_filterDelegate(a)).ToList();  
        }
    }
}
