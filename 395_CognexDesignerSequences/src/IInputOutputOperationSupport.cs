/*
 * Declares a contract with two settable string-keyed object maps, one for output operations and
 * one for input operations, plus a parameterless FillPinOperations method.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{
    public interface IInputOutputOperationSupport
    {
        #region Properties
        /// <summary>
        /// Values are typed object, so code that reads entries must cast them itself.
        /// </summary>
        Dictionary<string, object> OutputOperations { get; set; }
        Dictionary<string, object> InputOperations { get; set; }

        #endregion
        #region Methods
        void FillPinOperations();
        #endregion
    }
}
