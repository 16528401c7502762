/*
 * Defines a string-keyed store of objects with typed retrieval, presence checks and removal.
 */
namespace Cognex.Designer.Editor
{
    public interface IEditorPreferences
    {
        void StoreValue(string key, object value);

        T RetrieveValue<T>(string key);

        bool HasValue(string key);

        void RemoveValue(string key);
    }
}
