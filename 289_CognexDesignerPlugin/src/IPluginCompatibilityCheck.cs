/*
 * Describes a compatibility check that returns pass or fail from RunCheck, exposes its last
 * message, copies itself, and saves and restores its settings as XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Cognex.Designer.Plugin
{
    public interface IPluginCompatibilityCheck
    {
        string Condition { get; }

        string LastMessage { get; }

        string Name { get; }

        IPluginCompatibilityCheck DeepCopy();

        void DeserializeData(XElement rootElement);

        IEnumerable<XElement> GetSerializedData();

        bool RunCheck();
    }
}
