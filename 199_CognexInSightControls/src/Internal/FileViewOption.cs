/*
 * Six ways of presenting files, from thumbnails to a tree.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Internal
{
  public enum FileViewOption
  {
    Thumbnails,
    Tiles,
    Icons,
    List,
    Details,
    Tree
  }
}
