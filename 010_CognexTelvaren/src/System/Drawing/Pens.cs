/*
 * Exposes one shared red pen of width 1 through a writable static field.
 */
namespace System.Drawing
{
   public class Pens
   {
      public static Pen Red = new Pen(Color.Red, 1);
   }
}
