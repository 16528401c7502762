/*
 * Defines three record modes for blocks: synchronous, asynchronous, and synchronizing all data
 * records.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks
{
    public enum BlockRecordMode { Synchronous, Asynchronous, SyncAllDataRecords }
}
