/*
 * Opens a pin-visibility dialog for an IO block when its pin visibility is editable, and writes
 * the chosen visible pins back only if the dialog is confirmed. When the pins are not editable, it
 * shows an information message asking for a communication card instead.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
	[Export(typeof(IObjectEditor))]
	public class IOBlockEditor : ObjectEditor<IIOBlock>
	{
		public override void Open(IApplicationComponent subject, string path = "")
		{
			IIOBlock iioBlock = subject as IIOBlock;
			if (iioBlock.PinCollectionVisibility.IsEditable)
			{
				PinCollectionVisibilityWindow pinCollectionVisibilityWindow = new PinCollectionVisibilityWindow(iioBlock.PinCollectionVisibility);
				bool? flag = WindowManager.ShowCenteredDialog(pinCollectionVisibilityWindow);
				// Comparing the nullable result with true treats both false and null as a cancel,
				// which leaves the block's visible pins unchanged.
				if (flag == true)
				{
					iioBlock.PinCollectionVisibility.VisiblePins = pinCollectionVisibilityWindow.VisiblePins;
				}
			}
			else
			{
				MessageBoxHelper.ShowInformation(Resources.PleaseSelectACommunicationCardDeviceBeforeSetting, Resources.ConnectToACommunicationCard);
			}
		}
	}
}
