/*
 * Declares an ordered collection of shape models that raises change and collection events,
 * addressed by position through the indexer, Insert, Move and RemoveAt. It redeclares the
 * ICollection members Count, IsSynchronized, SyncRoot and CopyTo, so one public implementation
 * serves both interfaces.
 */
namespace Cognex.VisionPro
{
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    [ CogDocSummaryAttribute("Interface for a collection of CogShapeModel objects.")]
    [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModelCollection\"]/CONTENT' />" )]
    public interface ICogShapeModelCollection : 
        ICogChangedEvent, 
        ICogCollectionEvents,
        System.Collections.ICollection
    {
        new int Count { get; }

        new bool IsSynchronized { [return: MarshalAs(UnmanagedType.U1)] get; }

        new object SyncRoot { get; }

        ICogShapeModel this[ int index] { get; set; }
        

        void CopyTo( System.Array array, int index );


        void Clear();
        
        
        void Move( int fromIndex, int toIndex );
        

        /// <summary>
        /// This takes the model before the index, the reverse of the IList.Insert order.
        /// </summary>
        void Insert(ICogShapeModel value, int index);


        void Add(ICogShapeModel value);
        

        void RemoveAt(int index);
    }
}
