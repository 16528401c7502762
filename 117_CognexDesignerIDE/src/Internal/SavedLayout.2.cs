using System.IO;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// A layout saved by a view.
    /// </summary>
    public class SavedLayout
    {
        /// <summary>
        /// The stream is stored as given, not copied, so its position and lifetime stay with the
        /// caller and with whoever reads Layout.
        /// </summary>
        private readonly Stream layout;

        /// <summary>
        /// Creates a new instance of the <see cref="SavedLayout"/> class.
        /// </summary>
        /// <param name="layout">A <see cref="Stream"/> containing the layout.</param>
        public SavedLayout(Stream layout)
        {
            this.layout = layout;
        }

        /// <summary>
        /// Gets a <see cref="Stream"/> containing the layout.
        /// </summary>
        public Stream Layout => layout;
    }
}
