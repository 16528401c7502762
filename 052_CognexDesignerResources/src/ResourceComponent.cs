using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Resources
{
    /// <summary>
    /// A file embedded in the project (an image, a video, an icon): its bytes, kept in
    /// <see cref="DataObject"/>, and the file type they came from.
    /// </summary>
    public class ResourceComponent : ApplicationComponent, IProjectComponent
    {
        private string name;

        public ResourceComponent()
        {
            DataObject = new BinaryObject();
        }

        /// <summary>
        /// Once registered, the handle's short name; before that, the name assigned.
        /// </summary>
        public string Name
        {
            get { return Handle != null ? Handle.ShortName : name; }
            set { name = value; }
        }

        public IProjectComponentContainer Parent { get; set; }

        /// <summary>
        /// The file type of the data (the extension it was loaded from, e.g. ".png").
        /// </summary>
        [Saved]
        public string ResourceType { get; set; }

        /// <summary>
        /// Hidden resources are kept with the project but not offered in the resource lists.
        /// </summary>
        [Saved]
        public bool IsHidden { get; set; }

        [Saved]
        public BinaryObject DataObject { get; set; }

        /// <summary>
        /// Replaces the data with the file's bytes.
        /// </summary>
        public void LoadData(string path)
        {
            DataObject = new BinaryObject { RawData = File.ReadAllBytes(path) };
        }

        /// <summary>
        /// Replaces the data with the bytes from the stream's current position to its end.
        /// </summary>
        public void LoadData(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                DataObject = new BinaryObject { RawData = memory.ToArray() };
            }
        }
    }

    /// <summary>
    /// An image embedded in the project.
    /// </summary>
    [TypeName("ImageResource")]
    public class ImageResourceComponent : ResourceComponent
    {
    }

    /// <summary>
    /// A video embedded in the project.
    /// </summary>
    [TypeName("VideoResource")]
    public class VideoResourceComponent : ResourceComponent
    {
    }
}
