using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

// The segmentation and classification tools' shared collections (namespace ELCore), written here for their callers in
// this part (the patterns, tools and train data) and in part 090 (CogELClassRegions).
namespace Cognex.VisionPro.ELCore
{
    /// <summary>How a class region is given: by its shapes or by a mask image.</summary>
    public enum CogELClassRegionsModeConstants
    {
        Shapes = 0,
        Mask = 1,
    }

    /// <summary>A serializable collection of the classes a tool knows.</summary>
    [Serializable]
    public class CogELClassCollection : CogSerializableCollectionBase<CogELClass>
    {
        protected CogELClassCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>Deep copy: each class is copied and keeps its ID.</summary>
        public CogELClassCollection(CogELClassCollection other) : this()
        {
            if (other == null)
                throw new ArgumentNullException("other");
            foreach (CogELClass item in other)
                InnerList.Add(item == null ? null : new CogELClass(item));
        }

        public CogELClassCollection()
        {
        }
    }

    /// <summary>A serializable collection of the shapes of a class region.</summary>
    [Serializable]
    public class CogELShapeCollection : CogSerializableCollectionBase<ICogShape>
    {
        protected CogELShapeCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>Deep copy: the shapes are cloned.</summary>
        public CogELShapeCollection(CogELShapeCollection other) : base(other)
        {
        }

        public CogELShapeCollection()
        {
        }
    }

    /// <summary>A serializable collection of class regions (one a class) of a train image.</summary>
    [Serializable]
    public class CogELClassRegionsCollection : CogSerializableCollectionBase<CogELClassRegions>
    {
        protected CogELClassRegionsCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>Deep copy: each class region is copied with its class, shapes and mask.</summary>
        public CogELClassRegionsCollection(CogELClassRegionsCollection other) : this()
        {
            if (other == null)
                throw new ArgumentNullException("other");
            foreach (CogELClassRegions item in other)
                InnerList.Add(item == null ? null : new CogELClassRegions(item));
        }

        public CogELClassRegionsCollection()
        {
        }
    }
}

namespace Cognex.VisionPro.ELCore.Implementation
{
}
