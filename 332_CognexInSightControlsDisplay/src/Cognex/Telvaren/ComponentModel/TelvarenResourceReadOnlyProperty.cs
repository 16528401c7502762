using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Extensions;

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// This class defines a read only property within a resource
    /// </summary>
    /// <typeparam name="T">Type we want to read</typeparam>
    public class TelvarenResourceReadOnlyProperty<T>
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
        public TelvarenResourceReadOnlyProperty(ITelvarenResource resource, string path)
        {
            mResource = resource;
            mPath = path;
        }

        /// <summary>
        /// Returns the current value of the parameter
        /// </summary>
        public T Value
        {
            get
            {
                // Each read goes to the resource at that moment, so two reads in a row may return
                // different values; nothing is cached here.
                return mResource.ReadResource<T>(mPath);
            }
        }
    }
}
