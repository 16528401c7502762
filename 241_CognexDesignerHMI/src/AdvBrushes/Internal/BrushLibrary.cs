/*
 * Keeps one registry of brush prototypes keyed by name, shared by all callers through static
 * members. Brushes are added under their Name, listed as snapshot arrays, and handed out by
 * cloning the registered entry. Every read and write goes through the same lock object.
 */
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.HMI.AdvBrushes.Internal;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    /// <summary>
    /// Library of available brushes.
    /// </summary>
    public class BrushLibrary 
    {

        #region private static fields

        private static readonly Dictionary<string,BrushBase> _brushDict;
        private static readonly object _syncLock;

        #endregion

        #region private fields

        internal static BrushLibrary Instance;

        #endregion

        #region constructors

        static BrushLibrary()
        {
            _brushDict = new Dictionary<string, BrushBase>();
            _syncLock = new object();
        }

        private BrushLibrary()
        {
            
        }
        
        #endregion

        #region public static methods and properties

        /// <summary>
        /// List the available brushes (by name)
        /// </summary>
        public static string[] AvailableBrushes
        {
            // ToArray runs inside the lock, so callers get a snapshot that later registrations or
            // clears do not change.
            get { lock (_syncLock) { return _brushDict.Keys.ToArray(); } }
        }

        public static BrushBase[] Brushes
        {
            get { lock (_syncLock) { return _brushDict.Values.ToArray(); } }
        }

        /// <summary>
        /// Create an instance of a brush.
        /// </summary>
        /// <param name="brushName">Brush name.</param>
        /// <returns>Copy of the registered <see cref="BrushBase"/>.</returns>
        /// <exception cref="KeyNotFoundException">Thrown if the requested brush is not found</exception>
        public static BrushBase CreateEffect(string brushName)
        {
            lock (_syncLock)
            {
                // An unknown name throws KeyNotFoundException from the indexer, and a null name
                // throws ArgumentNullException.
                return (BrushBase) _brushDict[brushName].Clone();
            }
        }

        public static void RegisterBrush(BrushBase brush)
        {
           lock (_syncLock)
           {
              // Dictionary.Add throws ArgumentException if a brush with the same Name is already
              // registered, rather than replacing it.
              _brushDict.Add(brush.Name, brush);
           }
        }

        public static void Reset()
        {
            lock(_syncLock)
            {
               // Empties the registry, so CreateEffect fails for every name until brushes are
               // registered again.
               _brushDict.Clear();
            }
        }

        internal static void ClearAll()
        {
           lock (_syncLock)
           {
              _brushDict.Clear();
           }
        }
        #endregion

    }
}
