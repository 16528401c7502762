/*
 * Contract for a named check with a condition string: RunCheck returns a bool, LastMessage holds
 * text, DeepCopy clones it and XML elements serialize its data.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Cognex.Designer.Plugin;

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
