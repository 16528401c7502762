using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    /// <summary>
    /// The BrushLibrary class allows applications to enumerate the available brushes, retrieve brushes, create a clone of a brush and register user defined brushes.
    /// </summary>
    public class BrushLibrary
    {
        /// <summary>
        /// Keyed by each brush's Name; one static instance is shared by the whole process.
        /// </summary>
        private static readonly Dictionary<string, BrushBase> _brushes = new Dictionary<string, BrushBase>();
        private static readonly object Lock = new object();

        /// <summary>
        /// Private default constructor.
        /// </summary>
        private BrushLibrary()
        {
        }

        /// <summary>
        /// Gets the names of all available brushes
        /// </summary>
        /// <value>All available brushes.</value>
        public static string[] AvailableBrushes { get { lock (Lock) { return _brushes.Keys.ToArray(); } } }

        /// <summary>
        /// Gets all available brushes.
        /// </summary>
        /// <value>All available brushes.</value>
        public static BrushBase[] Brushes { get { lock (Lock) { return _brushes.Values.ToArray(); } } }

        /// <summary>
        /// Retrieve a brush from the library identified by its name.
        /// </summary>
        /// <param name="brushName">The brush's name.</param>
        /// <returns>The brush identified by brushName</returns>
        /// <remarks>The retrieved item is a clone you can modify. The changes won't be applied to the original library.</remarks>
        public static BrushBase CreateEffect(string brushName)
        {
            // An unknown name throws KeyNotFoundException, and a null name throws
            // ArgumentNullException.
            lock (Lock)
            {
                // The stored instance is never handed out, only a clone, so callers cannot change
                // the registered template.
                return (BrushBase)_brushes[brushName].Clone();
            }
        }

        /// <summary>
        /// Register a custom brush in the library.
        /// </summary>
        /// <param name="brush">The custom brush.</param>
        /// <remarks>The brush name should be unique in the library.</remarks>
        public static void RegisterBrush(BrushBase brush)
        {
            lock (Lock)
            {
                // Dictionary.Add throws when the name is already registered, so registering a
                // second brush with the same name fails rather than replacing the first.
                _brushes.Add(brush.Name, brush);
            }
        }

        /// <summary>
        /// Removes all library brushes.
        /// </summary>
        public static void Reset()
        {
            lock (Lock)
            {
                _brushes.Clear();
            }
        }

        /// <summary>
        /// Does the same as Reset but is visible only inside this assembly.
        /// </summary>
        internal static void ClearAll()
        {
            lock (Lock)
            {
                _brushes.Clear();
            }
        }
    }
}
