// Stands in for the code editor's code completion model (QWhale.Syntax / QWhale.Syntax.CodeCompletion): what the
// editor hands a parser when it asks for completion (the key typed, where the list goes, the list made), the member
// list and the parameter (overload) list it shows, and the kinds of completion a parser tells apart. Only the members
// the parts' parsers call; the stand-in editor shows no completion popup.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QWhale.Syntax
{
    /// <summary>What kind of completion the text at the caret asks for.</summary>
    public enum CodeCompletionType
    {
        None,
        Local,
        Member,
        SingleLineComment,
        MultiLineComment,
    }

    /// <summary>The lexer's information on one line of the text (its colouring state); the stand-in keeps none.</summary>
    public struct StringItemInfo
    {
        public int State { get; set; }
    }
}

namespace QWhale.Syntax.CodeCompletion
{
    /// <summary>A list the editor can show for completion.</summary>
    public interface ICodeCompletionProvider
    {
        int Count { get; }
    }

    /// <summary>The editor's completion request and the parser's answer.</summary>
    public class CodeCompletionArgs
    {
        /// <summary>The key that started the request ('\0' when asked for by a command).</summary>
        public char KeyChar { get; set; }

        /// <summary>Whether the text changed since the last parse, so the parser reparses before it looks.</summary>
        public bool NeedReparse { get; set; }

        /// <summary>Whether the answer shows as a tool tip (parameter info) rather than a list.</summary>
        public bool ToolTip { get; set; }

        /// <summary>Where the text that the chosen entry replaces starts; the editor sets it to the caret when it asks.</summary>
        public Point StartPosition { get; set; }

        public Point EndPosition { get; set; }

        public Point DisplayPosition { get; set; }

        public ICodeCompletionProvider Provider { get; set; }

        public bool NeedShow { get; set; }
    }

    /// <summary>One entry of a member list.</summary>
    public class ListMember
    {
        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual int ImageIndex { get; set; }
    }

    /// <summary>The member list that the editor shows, with the images its entries' ImageIndex point into.</summary>
    public class ListMembers : List<ListMember>, ICodeCompletionProvider
    {
        public ImageList Images { get; set; }
    }

    /// <summary>The overloads of a call, shown as parameter info.</summary>
    public class ParameterInfo : ListMembers
    {
        public bool ShowParams { get; set; }

        public bool ShowQualifiers { get; set; }

        public bool ShowResults { get; set; }

        public bool ShowDescriptions { get; set; }

        /// <summary>The overload shown first.</summary>
        public int SelIndex { get; set; }

        /// <summary>The parameter shown in bold.</summary>
        public int ParamIndex { get; set; }
    }
}
