/*
 * Application service and component contract whose only member is a RecordCompleted event carrying
 * RecordCompletedEventArgs.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Filmstrip.IDE
{
	public interface IRecordService : IApplicationService, IApplicationComponent
	{
		event EventHandler<RecordCompletedEventArgs> RecordCompleted;
	}
}
