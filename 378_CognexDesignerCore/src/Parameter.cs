namespace Cognex.Designer.Core
{
	/// <summary>
	/// Class which identifies a parameter.
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// Default constructor for the Parameter object.
		/// </summary>
		public Parameter()
		{
		}

		/// <summary>
		/// Constructor for the Parameter object.
		/// </summary>
		/// <param name="index">The ordered index of the parameter.</param>
		/// <param name="id">The id to use when saving the parameter.</param>
		/// <param name="displayName">The name displayed to represent the parameter.</param>
		/// <param name="dataType">The type of data for the parameter.</param>
		/// <param name="defaultValue">The default value for the parameter.</param>
		public Parameter(float index, string id, string displayName, System.Type dataType, object defaultValue)
		{
			// EditorName and EditorOptions are not set here and stay null. Index is a float, so a
			// value such as 1.5 sorts between 1 and 2.
			this.Index = index;
			this.Id = id;
			this.DisplayName = displayName;
			this.DataType = dataType;
			// Nothing checks that DefaultValue matches DataType, and null is accepted for every
			// argument.
			this.DefaultValue = defaultValue;
		}

		/// <summary>
		/// Gets or sets the name displayed to represent the parameter.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets or sets the id which represents the parameter in messages between the client and server.
		/// </summary> 
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the relative index which represents the order of the parameter in a collection.
		/// </summary> 
		public float Index { get; set; }

		/// <summary>
		/// Gets or sets the primary data type for the parameter. 
		/// </summary>
		public System.Type DataType
		{
			// Plain backing field with no validation, so null is allowed.
			get { return this.dataType; }
			set { this.dataType = value; }
		}

		/// <summary>
		/// Gets or sets the default value assigned during runtime initialization.
		/// </summary>
		public object DefaultValue { get; set; }

		/// <summary>
		/// Gets or sets the name of the editor to use when displaying the parameter for editing.
		/// </summary>
		public string EditorName { get; set; }

		/// <summary>
		/// Gets or sets the list of editors available for editing the parameter.
		/// </summary>
		public object[] EditorOptions
		{
			// The array is kept and returned by reference, so element changes made by the caller
			// show through this parameter.
			get { return this.editorOptions; }
			set { this.editorOptions = value; }
		}

		//The primary data type for this data type.
		private System.Type dataType;

		//The list of editors available for editing the parameter.
		private object[] editorOptions;
	}
}
