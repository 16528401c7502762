using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Extensions;

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// This class defines a read write property within a resource
    /// </summary>
    /// <typeparam name="T">Type we want to read</typeparam>
    public class TelvarenResourceProperty<T>
    {
        #region Fields
        /// <summary>
        /// _ underlying resource
        /// </summary>
        readonly ITelvarenResource mResource;

        /// <summary>
        /// _ path
        /// </summary>
        readonly string mPath;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resource">Resource we are encapsulating</param>
        /// <param name="path">path within the resource</param>
        public TelvarenResourceProperty(ITelvarenResource resource, string path)
        {
            mResource = resource;
            mPath = path;
        }

        /// <summary>
        /// Value within the resource
        /// </summary>
        public T Value
        {
            get
            {
                // Reads are not cached, so the getter reflects whatever the resource holds at the
                // time of the call.
                return mResource.ReadResource<T>(mPath);
            }
            set
            {
                // The write goes straight to the resource; the getter may not return the new value
                // until the resource has applied it.
                mResource.WriteResource<T>(mPath, value);
            }
        }
    }
}
