using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;

#pragma warning disable 1574
namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Provides access to the recommended image configuration to edit.
	/// </summary>
	/// <remarks>
	/// <para>Derived from <see cref="ITelvarenImageConfigureService"/>, this service
	/// exposes the recommended image configuration of the camera.</para>
	/// </remarks>
	public interface ITelvarenRecommendedImageConfigureService : ITelvarenImageConfigureService
	{
		/// <summary>
		/// Gets the recommended image configuration.
		/// </summary>
		TelvarenImageConfiguration RecommendedImageConfiguration { get; }
	}

	/// <summary>
	/// A service that allows a plugin to retrieve a <see cref="ITelvarenImageConfigureService"/>
	/// based on a subsystem ID.
	/// </summary>
	public interface ITelvarenMultiImageConfigureService
    {
        /// <summary>
        /// Returns the image configure service for the given subsystem index.
        /// </summary>
        ITelvarenImageConfigureService this[int subSystem] { get; }
	}

	/// <summary>
	/// A service that allows a plugin to retrieve a <see cref="ITelvarenRecommendedImageConfigureService"/>
	/// based on a subsystem ID.
	/// </summary>
	public interface ITelvarenMultiRecommendedImageConfigureService
	{
		/// <summary>
		/// Returns the recommended image configure service for the given subsystem index.
		/// </summary>
		ITelvarenRecommendedImageConfigureService this[int subSystem] { get; }
	}
}
