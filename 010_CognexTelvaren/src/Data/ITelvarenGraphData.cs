/*
 * A titled series of float samples, with a sample capacity and a value range.
 */
namespace Cognex.Telvaren.Data
{
  public interface ITelvarenGraphData
  {
    float[] Values { get; }
    int MaxSamples { get; }
    float MaxValue { get; }
    float MinValue { get; }
    string Title { get; }
  }
}
