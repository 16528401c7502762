/*
 * Parses the script's lines with the extended JavaScript parser and wraps the parsed tree's root
 * as a script syntax node tree.
 */
using QWhale.Syntax.Parsers;



namespace Cognex.Designer.Scripting.JavaScript.Internal



{

	internal class JsScript : Script

	{

		internal JsScript(string text)

			: base(text)

		{

		}



		protected override IScriptSyntaxNode ParseScript()

		{

			using (JavaScriptParser parser = new ExtendedJavaScriptParser())

			{

				parser.Lines = this.ScriptLines;



				parser.ReparseText();

				// The conversion runs before the using block disposes the parser.
				return new JsScriptSyntaxNode(parser.SyntaxTree.Root, this.ScriptLines);

			}

		}

	}

}
