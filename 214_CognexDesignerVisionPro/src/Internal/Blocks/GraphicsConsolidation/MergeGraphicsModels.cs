namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using System.Runtime.Serialization;

    [DataContract(Name = "MergeGraphicsSourceGraphic")]
    public class MergeGraphicsSourceGraphic
    {
        [DataMember]
        public string BlockPath { get; set; }

        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string PinKey { get; set; }

        /// <summary>
        /// Serialized under a different name than the property, so renaming the property does not
        /// affect saved data.
        /// </summary>
        [DataMember(Name = "VisionProToolBlockRecordSafeName")]
        public string GraphicRecordKey { get; set; }
    }

    [DataContract(Name = "MergeGraphicsSourceImage")]
    public class MergeGraphicsSourceImage
    {
        [DataMember]
        public string BlockPath { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string PinKey { get; set; }
    }

    /// <summary>
    /// A model of the source graphic. The <see cref="Graphic"/> property allows
    /// the source graphic data to be get/set.
    /// </summary>
    internal class SourceGraphicModel
    {
        private readonly HandleProxy _blockHandle;
        private readonly HandleProxy _taskHandle;
        private MergeGraphicsSourceGraphic _graphic;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceGraphicModel"/> class.
        /// </summary>
        /// <param name="graphic">The <see cref="MergeGraphicsSourceGraphic"/> model.</param>
        /// <param name="fullTaskName">The block fullname.</param>
        /// <param name="register">The VisionProUITypeRegister instance.</param>
        public SourceGraphicModel(MergeGraphicsSourceGraphic graphic, string fullTaskName, IRegister register)
        {
            Graphic = graphic;
            // The handle is keyed by the full block name under the task. The getter reads the
            // handle's name back instead of using the stored BlockPath.
            _blockHandle = new HandleProxy(fullTaskName + @"\" + graphic.BlockPath, register);
            _taskHandle = new HandleProxy(fullTaskName, register);
        }

        /// <summary>
        /// Gets and sets the <see cref="SourceGraphicModel"/>.
        /// </summary>
        public MergeGraphicsSourceGraphic Graphic
        {
            get
            {
                // Strips the task name and its backslash separator, so a block handle named
                // "Task1\Blk" under task "Task1" gives "Blk". The block handle name must start
                // with the task name plus one separator character.
                var trimmedBlockPath = _blockHandle.Name.Remove(0, _taskHandle.Name.Length + 1);
                // Each read builds a new instance from the current handle names, so changing the
                // returned object does not change the stored one.
                var newBlock = new MergeGraphicsSourceGraphic { BlockPath = trimmedBlockPath };
                // Replaces the stored block-path prefix of Path with the current block path. For
                // example, BlockPath "A", Path "A\Out\G" and a block handle now named "Task1\B"
                // give "B\Out\G". Path must start with the stored BlockPath.
                newBlock.Path = trimmedBlockPath + _graphic.Path.Remove(0, _graphic.BlockPath.Length);
                newBlock.Index = _graphic.Index;
                newBlock.PinKey = _graphic.PinKey;
                newBlock.GraphicRecordKey = _graphic.GraphicRecordKey;
                return newBlock;
            }

            set
            {
                _graphic = value;
            }
        }
    }

    /// <summary>
    /// A model of the source image. The <see cref="SourceImage"/> property allows
    /// the source image data to be get/set.
    /// </summary>
    internal class SourceImageModel
    {
        private readonly HandleProxy _blockHandle;
        private readonly HandleProxy _taskHandle;
        private MergeGraphicsSourceImage _sourceImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceImageModel"/> class.
        /// </summary>
        /// <param name="sourceImage"><see cref="MergeGraphicsSourceImage"/> model.</param>
        /// <param name="fullTaskName">Block full name.</param>
        /// <param name="register">VisionProUITypeRegister Instance.</param>
        public SourceImageModel(MergeGraphicsSourceImage sourceImage, string fullTaskName, IRegister register)
        {
            _blockHandle = new HandleProxy(fullTaskName + @"\" + sourceImage.BlockPath, register);
            _taskHandle = new HandleProxy(fullTaskName, register);
            SourceImage = sourceImage;
        }

        public MergeGraphicsSourceImage SourceImage
        {
            get
            {
                // The block handle name must begin with the task name and a separator, as in the
                // graphic model.
                var blockPathWithRemovedTask = _blockHandle.Name.Remove(0, _taskHandle.Name.Length + 1);

                // Path is always rebuilt as block path, backslash and PinKey, and the stored Path
                // is ignored. For example, block "B" and pin "Image" give "B\Image".
                var newSourceImageModel = new MergeGraphicsSourceImage
                {
                    BlockPath = blockPathWithRemovedTask,
                    Path = blockPathWithRemovedTask + @"\" + _sourceImage.PinKey,
                    PinKey = _sourceImage.PinKey,
                };
                return newSourceImageModel;
            }

            set
            {
                _sourceImage = value;
            }
        }
    }
}
