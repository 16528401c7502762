/*
 * Finds a view for a view model type by asking each imported IView whether it supports that type.
 * It returns the first match in the array, or null if none matches.
 */
using System;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    [Export(typeof(ViewLocator))]
    public class ViewLocator
    {
        readonly IView[] m_Views;

        [ImportingConstructor]
        public ViewLocator([ImportMany] IView[] views)
        {
            m_Views = views;
        }

        public IView FindView(Type viewModelType)
        {
            return m_Views.FirstOrDefault(v => v.Supports(viewModelType));
        }
    }
}
