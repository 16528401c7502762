/*
 * Exports the icon provider for the CC24 simulator, which gets its own icon keyed by the
 * CC24Simulator type instead of the CC24 one.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.CommCard;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
	[Export(typeof(IIconProvider<CC24Simulator>))]
	internal class CC24SimulatorIconProvider : IIconProvider<CC24Simulator>
	{
		/// <summary>
		/// Readonly false, so overlays are never reported as supported.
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
			return AssemblyResourceLoader.GetIconFor(typeof(CC24Simulator));
		}
	}
}
