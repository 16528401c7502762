using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace Cognex.Designer.IDE.Documents.Internal
{
	/// <summary>
	/// ConfigurableXmlLayoutSerializer
	/// XML layout serializer with settings for skipping documents and protected panes.
	/// </summary>
	public class ConfigurableXmlLayoutSerializer : XmlLayoutSerializer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurableXmlLayoutSerializer"/> class.
		/// </summary>
		/// <param name="manager">The docking manager.</param>
		public ConfigurableXmlLayoutSerializer(DockingManager manager)
			: base(manager)
		{
		}

		/// <summary>
		/// Gets and sets the value of the whether or not documents should be restored.
		/// </summary>
		/// <value><see langword="true"/> to skip documents; otherwise, <see langword="false"/>.</value>
		public bool SkipDocuments { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to skip protected panes.
		/// </summary>
		/// <value><see langword="true"/> to skip protected; otherwise, <see langword="false"/>.</value>
		public bool SkipProtected { get; set; }
	}
}
