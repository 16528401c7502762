/*
 * Names eight sensor models plus an Unknown value.
 */
namespace Cognex.FieldCalibrationApplication.Core
{
   public enum SensorModel
   {
      DS925,
      DS950,
      DS1050,
      DS1101,
      DS1300,
      L4050,
      L4100,
      L4300,
      /// <summary>
      /// Declared last with implicit numbering, so Unknown equals 8, after DS925 at 0.
      /// </summary>
      Unknown
   }
}
