/*
 * Exposes the current image, its graphics of type T, and record-to-graphics conversion.
 */
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common.Internal
{
	internal interface IGraphicsData<T>
	{
		ICogImage CurrentImage
		{
			get;
		}

		T Graphics
		{
			get;
		}

		T CreateGraphicsFromCogRecord(ICogRecord record);
	}
}
