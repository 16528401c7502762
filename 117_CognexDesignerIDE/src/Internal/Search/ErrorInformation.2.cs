/*
 * Holds one search finding as mutable properties: a category id, a description, the name of the
 * source component, an error-versus-warning flag and navigation parameters. Searchers build it
 * through the full constructor, and ToString flattens it into one colon-separated string.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Search
{
	[TypeName("ErrorInformation")]
	public class ErrorInformation
	{
		private string category;
		private string description;
		private string source;
		private bool isError;
		private NavigationParameterDictionary parameters;

		/// <summary>
		/// Parameters starts as an empty dictionary, and the full constructor chains here so it can
		/// add to it.
		/// </summary>
		public ErrorInformation() => this.parameters = new NavigationParameterDictionary();

		public ErrorInformation(
		  string category,
		  string description,
		  string source,
		  bool isError,
		  params NavigationParameter[] parameters)
		  : this()
		{
			this.Category = category;
			this.Description = description;
			this.Source = source;
			this.IsError = isError;
			// Each params entry is copied into the dictionary by key and value; passing none
			// leaves it empty.
			foreach (NavigationParameter parameter in parameters)
				this.Parameters.Add(parameter.Key, parameter.Value);
		}

		public string Category
		{
			get => this.category;
			set => this.category = value;
		}

		public string Description
		{
			get => this.description;
			set => this.description = value;
		}

		public string Source
		{
			get => this.source;
			set => this.source = value;
		}

		public bool IsError
		{
			get => this.isError;
			set => this.isError = value;
		}

		public NavigationParameterDictionary Parameters
		{
			get => this.parameters;
			// The setter accepts null, and ToString guards against that case.
			set => this.parameters = value;
		}

		/// <summary>
		/// For category "E", description "D", source "S" and parameters a=1, b=2 this gives
		/// "E:D:S:a=1;b=2". With no parameters it gives "E:D:S:", because Aggregate is only reached
		/// when Any is true.
		/// </summary>
		public override string ToString() => this.Category + ":" + this.Description + ":" + this.Source + ":" + (this.Parameters != null && this.Parameters.Any() ? this.Parameters.Select<KeyValuePair<string, object>, string>((Func<KeyValuePair<string, object>, string>) (pair => string.Format("{0}={1}", (object)pair.Key, pair.Value))).Aggregate<string, string>((Func<string, string, string>) ((s1, s2) => s1 + ";" + s2)) : string.Empty);
	}
}
