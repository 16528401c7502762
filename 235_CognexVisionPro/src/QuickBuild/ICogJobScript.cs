using Cognex.VisionPro;


namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// The Job Acquisition Script interface, which must be implemented by the script that
	/// is selected by the <see cref="CogJob.Script"/> property.
	/// This interface is also the base for the Sequence Script.
	/// </summary>
	/// <remarks>
	/// The methods of this interface must be implemented. However, there are no requirements as to what
	/// work should be done in those methods. Each of them can be left empty if none of the available
	/// extensions are required.
	///
	/// Note that these methods can be called from any thread. As a result, the implementation should be
	/// thread-safe.
	/// </remarks>
	public interface ICogJobScript
	{
		/// <summary>
		/// Called after the Image Acquisition Manager is created; Optional. Can be empty.
		/// </summary>
		/// <param name="host">The object that will host this script.</param>
		void Initialize (CogJob host);

		/// <summary>
		/// Called after the Image Acquisition Fifo is created; Optional. Can be empty.
		/// </summary>
		/// <param name="fifo"></param>
		void AcqFifoConstruction(ICogAcqFifo fifo);

		/// <summary>
		/// Called immediately before the job starts acquisition; Optional. Can be empty.
		/// </summary>
		void PreAcquisition();

		/// <summary>
		/// Called by <see cref="CogJob"/> inside of the acquisition thread but after the
		/// injected image is loaded; Must be implemented, but can be empty. Notice that by the time
		/// this method is called, the script has probably been called by a different thread as well,
		/// either for Initialize or PreAcquisition. As a result, the implementation must be thread-safe.
		/// </summary>
		/// <param name="image">The newly captured image.</param>
		/// <param name="info">Information about the image that is being processed.</param>
		/// <returns>Returns true if processing of the image should continue; otherwise return false.</returns>
		bool PostAcquisitionRefInfo(ref ICogImage image, ICogAcqInfo info);
	}
}
