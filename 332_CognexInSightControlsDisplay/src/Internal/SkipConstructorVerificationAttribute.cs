 /*
  * Marker attribute with no members; AttributeUsage limits it to classes.
  */
 using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    [AttributeUsage(AttributeTargets.Class)]
	internal sealed class SkipConstructorVerificationAttribute : Attribute
	{ }
}
