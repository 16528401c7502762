namespace System
{
    /// <summary>
    /// Makes the <see cref="Reflector{TReflected}"/> of a type without naming the generic class.
    /// </summary>
    public static class Reflector
    {
        public static Reflector<TReflected> For<TReflected>() where TReflected : class
        {
            return new Reflector<TReflected>();
        }
    }
}
