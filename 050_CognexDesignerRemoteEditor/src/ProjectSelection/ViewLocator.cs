/*
 * Holds every MEF-exported IView and returns the first one that reports support for a view model
 * type.
 */
using System;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Remote.Editor.ProjectSelection {
    /// <summary>
    /// View locator based on: http://msdn.microsoft.com/en-us/magazine/dd419663.aspx#id0090039
    /// </summary>
    [Export(typeof(ViewLocator))]
    public class ViewLocator {
        readonly IView[] views;

        [ImportingConstructor]
        public ViewLocator([ImportMany] IView[] views) {
            this.views = views;
        }

        public IView FindView(Type viewModelType) {
            // The imported array's order decides the winner if several views match. Returns null
            // when none do.
            return views.FirstOrDefault(v => v.Supports(viewModelType));
        }
    }
}
