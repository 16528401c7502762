/*
 * Holds a start and end pattern string pair, set once by the constructor and exposed read-only.
 */
using System;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public class Span
	{
		public string StartPattern{ get {return this.startPattern;} }
		public string EndPattern{ get {return this.endPattern;} }

		readonly string startPattern;
		readonly string endPattern;

		public Span( string startPattern, string endPattern)
		{
			this.startPattern = startPattern;
			this.endPattern = endPattern;
		}
	}
}
