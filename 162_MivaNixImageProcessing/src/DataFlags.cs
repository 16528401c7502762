// The data flags that MaskCreatorRegion names: None (no flag) is the subscriber id of its Changed event.
namespace MivaNix.ImageProcessing
{
  internal enum DataFlags : long
  {
    None = 0,
  }
}
