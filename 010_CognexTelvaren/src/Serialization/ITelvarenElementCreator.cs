namespace Cognex.Telvaren.Serialization
{
    public interface ITelvarenElementCreator
    {
        /// <returns>false if the Element could not be created, true if the element could be. </returns>
        bool StartElement(string className);
        void EndElement();
        /// <summary>
        /// Returns false when the attribute could not be applied.
        /// </summary>
        bool SetAttribute(string attributeName, object value);
    }
}
