namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// A structure to provide linear access to fixed NVRAM values within the configuration structure.
    /// </summary>
    internal struct TelvarenIntellectField<T>
    {
        /// <summary>
        /// This is a struct, so a copy holds its own value; setting data on a copy leaves the
        /// original unchanged.
        /// </summary>
        public void SetData(T data)
        {
            _data = data;
        }

        public T GetData()
        {
            return _data;
        }

        private T _data;
    }
}
