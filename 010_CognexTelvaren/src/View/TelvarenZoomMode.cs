/*
 * Flag values for zoom modes, with no zero member; combinations such as Fit | Fill make 6.
 */
namespace Cognex.Telvaren.View {
  [System.Flags]
  public enum TelvarenZoomMode {
    Manual = 1,
    Fit = 2,
    Fill = 4,
  }
}
