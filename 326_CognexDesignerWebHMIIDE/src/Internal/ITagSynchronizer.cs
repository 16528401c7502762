using System;

namespace Cognex.Designer.WebHMI.IDE.Internal
{
    /// <summary>
    /// Interface to synchronize the local tags to the embedded browsers.
    /// </summary>
	public interface ITagSynchronizer
	{
        /// <summary>
        /// A local tag value changed in a embedded browser. This needs to update 
        /// the local tag.
        /// </summary>
		void LocalTagChangedInEmbeddedBrowser(string tagName, object newValue);

		/// <summary>
		/// Called to push a tag value into the local tags; it may be null until a caller assigns
		/// it, so implementations should not assume it is set.
		/// </summary>
		Action<string, object> UpdateLocalTagCallback { get; set; }

        /// <summary>
        /// Start the synchronization. <see cref="Threading.Timer" /> can be used.
        /// </summary>
		void Start();

        /// <summary>
        /// Stop the synchronization.
        /// </summary>
		void Stop();

        /// <summary>
        /// Sync one time.
        /// </summary>
		void SyncOnce();

	}
}
