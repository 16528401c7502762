/*
 * Opens a modal properties dialog for a recorder block and copies the edited settings back onto
 * the block. It first fills a view model from the block, resolving the stored remote device name
 * and recorder name against the live device list and the recorder factory list. The dialog is
 * shown once. The block changes only when the dialog returns true and the view model reports no
 * error, so cancelling leaves it untouched.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder
{
	[Export(typeof(IObjectEditor))]
	internal class RecorderBlockObjectEditor : ObjectEditor<RecorderBlock>
	{
		public override void Open(IApplicationComponent subject, string path = "")
		{
            RecorderBlock block = (RecorderBlock)subject;
            // SingleOrDefault yields null when no remote recorder carries the stored name, and
            // throws when more than one does.
            IRemoteRecorder device = ((IProjectComponentContainer)deviceService).ChildComponents.OfType<IRemoteRecorder>().SingleOrDefault<IRemoteRecorder>((Func<IRemoteRecorder, bool>)(p => p.Handle.Name == block.RemoteDevice));
			RecorderPropertiesViewModel viewModel = new RecorderPropertiesViewModel(pathConverter)
			                                         {
				                                         RootDirectory = block.RootDirectory, FileFormat = block.FileFormat
			                                         };
            DataSerializerType matchingRecorder = ImageRecorderFactory.GetRecorderList().FirstOrDefault<DataSerializerType>((Func<DataSerializerType, bool>)(r => r.Name == block.RecorderName));
            // An unknown or renamed recorder falls back to the first factory entry. First throws
            // if the factory list is empty.
            DataSerializerType recorderType = matchingRecorder ?? ImageRecorderFactory.GetRecorderList().First<DataSerializerType>();
            viewModel.SelectedRecorderType = recorderType;
			viewModel.RecordMode = block.RecordMode;
			viewModel.RecorderTarget = block.RecorderTarget;
			viewModel.SelectedRemoteDevice = device;
            viewModel.RemoteDirectory = block.RemoteDirectory;
			
			while (true)
			{
				RecorderProperties recorderProperties = new RecorderProperties(viewModel);
				bool? centeredDialog = windowManager.ShowCenteredDialog(recorderProperties);
				// Both checks must pass: a null or false dialog result, or a view model error,
				// skips the copy-back.
				if (centeredDialog.GetValueOrDefault( ) == true & centeredDialog.HasValue &&
				    !viewModel.HasError)
				{
					block.RootDirectory = viewModel.RootDirectory;
					block.FileFormat = viewModel.FileFormat;
					block.RecorderName = viewModel.SelectedRecorderType.Name;
					block.RecordMode = viewModel.RecordMode;
					block.RecorderTarget = viewModel.RecorderTarget;
					// Stores null when no remote device is selected, so the block then names no
					// remote device.
					block.RemoteDevice = viewModel.SelectedRemoteDevice?.Handle.Name;
                    block.RemoteDirectory = viewModel.RemoteDirectory;
					break;
				}
				else
					break;

			}
			
		}
	}
}
