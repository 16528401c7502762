/*
 * An immutable pair of the two differing values, with ValueA from the first input and ValueB from
 * the second.
 */
namespace Cognex.InSight.Job.Comparison.Common
{
    public class BasicDifference<T>
    {
        public T ValueA { get; }

        public T ValueB { get; }

        public BasicDifference(T valueA, T valueB)
        {
            ValueA = valueA;
            ValueB = valueB;
        }
    }
}
