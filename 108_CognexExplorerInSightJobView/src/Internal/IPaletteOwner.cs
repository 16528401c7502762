/*
 * Defines a contract whose only member is a readable, writable LargeTreeIcons flag.
 */
namespace Cognex.Explorer.InSight.JobView.Internal {
  public interface IPaletteOwner {
    bool LargeTreeIcons {
      get;
      set;
    }
  }
}
