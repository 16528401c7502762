using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using MivaNix.Meta;
using System.Collections.Generic;
namespace MivaNix.SmartLine.Implementation
{
    /// <summary>
    /// A variant container representing a read-only sequence of SmartLineResult.
    /// </summary>
    public abstract class ReadOnlyCollectionOfSmartLineResultPtr : Cognex.Rbbt.IReadOnlyCollection<SmartLineResult>
    {
        #region C++/CLI InterfacePointers
        #endregion C++/CLI InterfacePointers
        #region C++/CLI StaticPropertiesMethods
        #endregion C++/CLI StaticPropertiesMethods
        #region C++/CLI InstancePropertyMethods
        /// <summary>
        /// Native interaction interface (internal).
        /// </summary>
        /// <remarks>
        /// Type: IInteropHandle (read-only)<br />
        /// </remarks>
        public abstract IInteropHandle Handle { get; }
        #endregion C++/CLI InstancePropertyMethods
        #region C++/CLI IndexerPropertyMethods
        #endregion C++/CLI IndexerPropertyMethods
        #region C++/CLI NormalMethods
        /// <summary>
        /// Returns the number of items in the object.
        /// </summary>
        /// <value>The number of items in the object.</value>
        public abstract int Count { get; }
        /// <summary>
        /// Returns an item stored at a given index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <returns>The value of type SmartLineResult.</returns>
        public abstract SmartLineResult GetItem(int index);
        /// <summary>
        /// Copies elements of a collection to a caller-provided array.
        /// </summary>
        /// <param name="array">The value of type SmartLineResult[].</param>
        /// <param name="arrayIndex">The value of type Int32.</param>
        public abstract void CopyTo(SmartLineResult[] array, int arrayIndex);
        /// <summary>
        /// Returns a read-only enumerator that enumerates the elements of this read-only container
        /// (implements <see cref="System.Collections.Generic.IEnumerable" />).
        /// </summary>
        public abstract IEnumerator<SmartLineResult> GetEnumerator();
        #endregion C++/CLI NormalMethods
        #region C++/CLI IndexerMethods
        /// <summary>
        /// A caller-provided index value.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <value>The value of type SmartLineResult.</value>
        public abstract SmartLineResult this[int index] { get; }
        /// <summary>
        /// Returns a read-only enumerator that enumerates the elements of this read-only container
        /// (implements <see cref="System.Collections.IEnumerable" />).
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the abstract generic GetEnumerator, so a
            // derived class writes one enumerator and both interfaces see the same sequence.
            // Callers that use only System.Collections.IEnumerable, such as untyped foreach loops
            // or binding code, get the same SmartLineResult items in the same order. The call binds to the
            // public generic method, not to this explicit implementation, so it does not call
            // itself.
            return GetEnumerator();
        }
        #endregion C++/CLI IndexerMethods
    }
}
