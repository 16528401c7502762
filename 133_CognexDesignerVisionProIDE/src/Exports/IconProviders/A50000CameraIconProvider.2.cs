/*
 * Exports the icon provider for A5000Camera items, which reuses the icon looked up for
 * VisionProCamera rather than one of its own.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.Controls.Behaviors.CommCard;
using Cognex.Designer.VisionPro.Controls.Other.CommCard;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.VisionPro.IDE.Exports.IconProviders
{
	[Export(typeof(IIconProvider<A5000Camera>))]
	internal class A50000CameraIconProvider : IIconProvider<A5000Camera>
	{
		/// <summary>
		/// Fixed at false, so this provider never reports overlay support.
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
			// Stored as given; nothing in this class reads it except the getter.
			set { _subjectField = value; }
		}

		public ImageSource GetIcon()
		{
			return AssemblyResourceLoader.GetIconFor(typeof(VisionProCamera));
		}
	}
}
