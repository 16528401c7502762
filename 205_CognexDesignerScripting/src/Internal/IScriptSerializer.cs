/*
 * Declares loading a script definition by id from XML and saving one back.
 */
using System.Xml;


namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptSerializer
    {
        IScriptDefinition Load(XmlReader xmlReader, string id);

        void Save(XmlWriter xmlWriter, IScriptDefinition definition);
    }
}
