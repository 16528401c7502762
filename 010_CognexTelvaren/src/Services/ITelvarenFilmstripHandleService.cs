/*
 * Filmstrip hooks for saving through a system connection, clearing images from a results queue,
 * and notices around a change of frozen state.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenFilmstripHandleService
	{
		void BeginSave(ITelvarenSystemConnection connection);
		void ClearImages(ITelvarenResultsQueueService resultQueue);
		void FrozenChanging();
		void FrozenChanged();
	}
}
