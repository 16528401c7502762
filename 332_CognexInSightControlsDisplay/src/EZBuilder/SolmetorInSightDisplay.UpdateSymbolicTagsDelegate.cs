/*
 * Declares an internal void delegate type whose only argument is a boolean force flag.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder {
   internal delegate void UpdateSymbolicTagsDelegate(bool force);
}
