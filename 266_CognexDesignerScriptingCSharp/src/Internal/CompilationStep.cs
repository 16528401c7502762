using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	/// <summary>
	/// Class CompilationStep.
	/// </summary>
	public class CompilationStep
	{
		#region Public Properties
		/// <summary>
		/// Gets or sets the definition.
		/// </summary>
		/// <value>The definition.</value>
		public CSharpScriptDefinition Definition
		{
			// All members are plain holders with no validation. Unset members stay null.
			get { return _definition; }
			set { _definition = value; }
		}

		/// <summary>
		/// Gets or sets the errors.
		/// </summary>
		/// <value>The errors.</value>
		public ScriptCompileError[] Errors
		{
			// Null until assigned. Readers should not assume an empty array.
			get { return _errors; }
			set { _errors = value; }
		}

		/// <summary>
		/// Gets or sets the scriptable object.
		/// </summary>
		/// <value>The scriptable object.</value>
		public IScriptableObject ScriptableObject
		{
			get { return _scriptableObject; }
			set { _scriptableObject = value; }
		}
		#endregion

		#region Identification
		/// <summary>
		/// Gets or sets the script identifier.
		/// </summary>
		/// <value>The script identifier.</value>
		public string ScriptId
		{
			get { return _scriptId; }
			set { _scriptId = value; }
		}
		/// <summary>
		/// Only code in this assembly can read or set it, unlike the public members.
		/// </summary>
		internal string ClassName
		{
			get { return _className; }
			set { _className = value; }
		}
		#endregion

		#region Private Fields
		/// <summary>
		/// The definition
		/// </summary>
		private CSharpScriptDefinition _definition;
		/// <summary>
		/// The errors
		/// </summary>
		private ScriptCompileError[] _errors;
		/// <summary>
		/// The scriptable object
		/// </summary>
		private IScriptableObject _scriptableObject;
		/// <summary>
		/// The script identifier
		/// </summary>
		private string _scriptId;
		/// <summary>
		/// The class name
		/// </summary>
		private string _className;
		#endregion
	}
}
