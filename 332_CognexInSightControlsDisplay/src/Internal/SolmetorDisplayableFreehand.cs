namespace Cognex.InSight.Controls.Display.Internal
{
   using Cognex.InSight;

   /// <summary>
   /// A freehand training region: a polygon that starts with no vertices, whose outline the user
   /// draws. The color training controllers train it through the polygon overload.
   /// </summary>
   public class SolmetorDisplayableFreehand : SolmetorDisplayablePolygon
   {
      /// <summary>Initializes a new, still empty freehand region.</summary>
      public SolmetorDisplayableFreehand()
         : base(new SolmetorImageLocation[0])
      {
      }
   }
}
