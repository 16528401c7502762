using System;
using Cognex.VisionPro.QuickBuild.IO;
namespace Cognex.VisionPro.QuickBuild.IO {

    /// <summary>
    /// Summary description for CogIOStreamElementListChangedEventArgs.
    /// </summary>
    public class CogIOStreamElementListChangedEventArgs : CogChangedEventArgs {
        /// <summary>
        /// Constructor
        /// </summary>
        public CogIOStreamElementListChangedEventArgs(long stateFlags) : base(stateFlags) { }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CogIOStreamElementListChangedEventArgs(long stateFlags, CogIOStreamElement anElement) : base (stateFlags) {
            // The index is left at -1 here.
            element = anElement;
        }
    
        /// <summary>
        /// Constructor
        /// </summary>
        public CogIOStreamElementListChangedEventArgs(long stateFlags, CogIOStreamElement anElement, int atIndex) : base (stateFlags) {
            element = anElement;
            index = atIndex;
        }

        // members
        private CogIOStreamElement element;
        /// <summary>
        /// Stays -1 when no index is supplied, as for add, remove-by-value, swap and clear.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// The element that changed
        /// </summary>
        public CogIOStreamElement Element { get { return element; } }

        /// <summary>
        /// The index of the changed element
        /// </summary>
        public int Index { get { return index; } }
    }
}
