/*
 * Generic value holder: SetData stores a T and GetData returns it; being a struct, each copy keeps
 * its own value.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    internal struct TelvarenIntellectField<T>
    {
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
