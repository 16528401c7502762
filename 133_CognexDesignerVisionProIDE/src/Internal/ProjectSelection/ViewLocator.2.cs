/*
 * Receives every exported IView and returns the first whose Supports accepts a view model type, or
 * null when none does.
 */
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
	[Export(typeof(ViewLocator))]
	public class ViewLocator
	{
		private readonly IView[] views;

		[ImportingConstructor]
		public ViewLocator([ImportMany] IView[] views)
		{
			this.views = views;
		}

		public IView FindView(System.Type viewModelType)
		{
			return this.views.FirstOrDefault(v => v.Supports(viewModelType));
		}
	}
}
