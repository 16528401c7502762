/*
 * Data-contract record of one script compile diagnostic, compared by value over its line, column
 * and text.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.Scripting.Internal;

[DataContract(Name = "ScriptCompileError")]
public class ScriptCompileError
{
	[DataMember]
	public int ColumnNumber { get; set; }

	[DataMember]
	public string ErrorText { get; set; }

	[DataMember]
	public int LineNumber { get; set; }

	public override bool Equals(object obj)
	{
		if (obj is ScriptCompileError scriptCompileError && LineNumber == scriptCompileError.LineNumber && ColumnNumber == scriptCompileError.ColumnNumber)
		{
			return ErrorText == scriptCompileError.ErrorText;
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Multiply-and-xor hash over line, then column, then text (null text adds 0), so values
		// that Equals treats as equal also hash alike.
		return ((unchecked((int)2166136261u * 16777619) ^ LineNumber.GetHashCode()) * 16777619 ^ ColumnNumber.GetHashCode()) * 16777619 ^ ((ErrorText != null) ? ErrorText.GetHashCode() : 0);
	}
}
