/*
 * Holds the views supplied by composition as one shared instance and resolves a view from its
 * layout ID. The constructor picks the default view once, and any lookup that finds no matching ID
 * falls back to it.
 */
namespace Cognex.Designer.IDE.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    [Export]
    [Shared]
    public class UserViewManager
    {
        private IUserView defaultView;
        private readonly IEnumerable<IUserView> views;

        [ImportingConstructor]
        public UserViewManager([ImportMany] IEnumerable<IUserView> modes)
        {
            this.views = modes;
            if (!this.Views.Any())
            {
                this.views = new[] {new DefaultUserView()};
            }

            // Single throws unless exactly one view derives from DefaultUserViewBase, so two such
            // views, or imported views with none of that kind, fail construction.
            this.defaultView = this.Views.Single(p => p is DefaultUserViewBase);
        }

        public IEnumerable<IUserView> Views => this.views;

        public IUserView GetDefault()
        {
            return this.defaultView;
        }

        public IUserView GetView(string viewName)
        {
            // Exact, case-sensitive match; with duplicate IDs the first in enumeration order wins.
            IUserView view = this.Views.FirstOrDefault(p => p.LayoutID == viewName);
            return view ?? this.GetDefault();
        }
    }
}
