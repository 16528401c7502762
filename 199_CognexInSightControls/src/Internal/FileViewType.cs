/*
 * Same names and order as WinForms View, so integer values match.
 */
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Internal
{
  public enum FileViewType
  {
    LargeIcon,
    Details,
    SmallIcon,
    List,
    Tile
  }
}
