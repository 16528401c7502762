/*
 * Contract for querying and driving named features by string: a feature's type, value, allowed
 * enum values, readable, writable and reserved checks, comment, command execution and the features
 * listed under a category.
 */
using System.Runtime.CompilerServices;
using MivaNix;
using MivaNix.Acquisition;

namespace Cognex.VisionProUI.Controls;

internal interface ICustomPropertyAccess
{
	CustomPropertyTypeConstants GetFeatureType(string feature);

	string GetFeature(string node);

	void SetFeature(string node, string value);

	StringCollection GetValidEnumValues(string feature);

	/// <summary>
	/// Takes no feature name, so it answers for the whole implementation rather than for one
	/// feature.
	/// </summary>
	bool IsSupported();

	bool IsReadable(string feature);

	bool IsWritable(string feature);

	bool IsReserved(string feature);

	void ExecuteCommand(string node);

	string GetComment(string feature);

	/// <summary>
	/// Returns the feature names found under the given category as a StringCollection.
	/// </summary>
	StringCollection GetAvailableFeatures(string category);
}
