/*
 * Declares an empty class with no members in the controls namespace.
 */
#region Utility

namespace Cognex.VisionProUI.Controls
{
   class ResourceFinder { }
}


#endregion
