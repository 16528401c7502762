/*
 * A brush that also carries an image, exposed as Pattern.
 */
using System;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenPatternBrush : ITelvarenBrush, ITelvarenTagContainer, IDisposable
	{
		ITelvarenImage Pattern { get; }
	}
}
