namespace Cognex.Designer.Core.Internal {
	/// <summary>
	/// Special type that stands for an unsupported design time type. It is used as a
	/// placeholder that designer components can understand.
	/// </summary>
	public class UnsupportedType {
	}
}
