/*
 * Defines two serializable collections: one of images, and one whose items are image collections,
 * giving a list of lists. Each copy constructor copies only the list. It adds the same item
 * references in the same order, so images (and, in the outer type, the inner collections) are
 * shared between the original and the copy.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Reflection;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro
{
    #region CogImageCollection
    #region Class Declarations
    [Serializable()]
    [DefaultMember("Item")]
    public class CogImageCollection : CogSerializableCollectionBase<ICogImage>
    {
        // Serialization handler - called when an existing instance of this type needs to be read from a stream.
        protected CogImageCollection(SerializationInfo Info, StreamingContext Ctxt)
        : base(Info, Ctxt)
        {
        }

        #region Constructors

        // copy constructor
        public CogImageCollection(CogImageCollection Other)
        {
            // A null source throws ArgumentNullException before anything is added.
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            int LasN = Other.Count;
            for (int I = 0; I < LasN; I++)
            {
                // Only references are copied, so an image object reached through either collection
                // is the same object.
                this.Add(Other[I]);
            }
        }

        public CogImageCollection()
        {
        }
        #endregion
    }
    #endregion
    #endregion

    #region CogImageCollectionMCamerasNPoses
    #region Class Declarations
    /// <summary>
    /// Each item is itself a CogImageCollection, so the outer list is indexed first and then the
    /// inner one.
    /// </summary>
    [Serializable()]
    [DefaultMember("Item")]
    public class CogImageCollectionMCamerasNPoses : CogSerializableCollectionBase<CogImageCollection>
    {
        // Serialization handler - called when an existing instance of this type needs to be read from a stream.
        protected CogImageCollectionMCamerasNPoses(SerializationInfo Info, StreamingContext Ctxt)
        : base(Info, Ctxt)
        {
        }

        #region Constructors

        // copy constructor
        public CogImageCollectionMCamerasNPoses(CogImageCollectionMCamerasNPoses other)
        {
            // A null source is rejected with the parameter name reported as "Other".
            if (other == null)
            {
                throw new ArgumentNullException("Other");
            }
            int lasN = other.Count;
            for (int i = 0; i < lasN; i++)
            {
                // The inner collections are added by reference, not rebuilt. Adding or removing
                // images in one inner collection shows up through both outer collections.
                this.Add(other[i]);
            }
        }

        public CogImageCollectionMCamerasNPoses()
        {
        }

        #endregion
    }
    #endregion
    #endregion
}
