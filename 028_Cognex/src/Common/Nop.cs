namespace Cognex.Common
{
    /// <summary>
    /// Does nothing with a value: marks it as used where reading it is all the code means to do
    /// (the reason says why).
    /// </summary>
    public static class Nop
    {
        public static void Value<T>(T value, string reason = null)
        {
        }
    }
}
