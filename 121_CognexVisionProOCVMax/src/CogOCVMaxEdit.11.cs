/*
 * Declares a nested delegate on the partial CogOCVMaxEdit control that takes an EventArgs and
 * returns nothing.
 */
using System;
using System.Windows.Forms;

using Cognex.VisionPro.VOCVMax;
using Cognex.VisionPro;
using Cognex.VisionPro.OCVMax;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Exceptions;

using Cognex.VisionPro.OCVMax.Controls.Resources;

namespace Cognex.VisionPro.OCVMax
{
	public partial class CogOCVMaxEdit : CogToolEditControlBase
	{
		/// <summary>
		/// Any method with a void(EventArgs) signature can be bound to this type; nothing here
		/// creates an instance of it.
		/// </summary>
		public delegate void OnSubjectChangedDelegate(EventArgs e);
	}
}
