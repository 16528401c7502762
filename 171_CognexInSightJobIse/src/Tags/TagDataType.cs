/*
 * TagType names the kind of tag block. TagDataType lists the one-byte codes, numbered
 * consecutively from 0, that TagReader reads before each tag's payload.
 */
namespace Cognex.InSight.Job.Ise.Tags
{
  public enum TagType
  {
    CellTags = 0, JobTags, Subtag
  }

  enum TagDataType: byte
  {
    Null = 0, Boolean = 1, Byte = 2, Int16, Int32, Int64,
    Single, Double, String,
    ByteArray,
    DateTime, Color, Point, Rectangle,
    SolmetorCellLocation, SolmetorCellRange, TaggedValues, BinaryFormatter, Int32Array, Int16Array, SingleArray, DoubleArray, StringArray,
    SolmetorCellLocationOffset, SolmetorColorMap, SolmetorColorMapArray
  }
}
