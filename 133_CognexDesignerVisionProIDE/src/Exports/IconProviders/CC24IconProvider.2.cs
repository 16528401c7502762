/*
 * Exports the icon provider for CC24 communication cards; GetIcon asks the assembly resource
 * loader for the icon keyed by the CC24 type.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.CommCard;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
	[Export(typeof(IIconProvider<CC24>))]
	internal class CC24IconProvider : IIconProvider<CC24>
	{
		/// <summary>
		/// Readonly and set only here, so overlay support is always reported as false.
		/// </summary>
		private readonly bool _isOverlaySupportedField = false;
		private object _subjectField = null;

		public bool IsOverlaySupported
		{
			get { return _isOverlaySupportedField; }
		}

		public object Subject
		{
			get { return _subjectField; }
			set { _subjectField = value; }
		}

		public ImageSource GetIcon()
		{
			return AssemblyResourceLoader.GetIconFor(typeof(CC24));
		}
	}
}
