namespace Cognex.Extensions
{
    /// <summary>
    /// Array helper the discrete IO label tables use: sets every element of an array to one value.
    /// </summary>
    public static class ArrayFillExtensions
    {
        /// <summary>
        /// Sets every element of the array to value.
        /// </summary>
        public static void Fill<T>(this T[] array, T value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }
    }
}
