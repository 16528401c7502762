// Stands in for the code editor's JavaScript keyword list (QWhale.Syntax.Parsers): each constant is the keyword of the
// JavaScript language that its name spells, as the scripting part registers them as words no object may be named.
namespace QWhale.Syntax.Parsers
{
    public static class ReservedWordsConstants
    {
        public const string Break = "break";
        public const string Case = "case";
        public const string Catch = "catch";
        public const string Continue = "continue";
        public const string Default = "default";
        public const string Delete = "delete";
        public const string Do = "do";
        public const string Else = "else";
        public const string Finally = "finally";
        public const string For = "for";
        public const string Function = "function";
        public const string If = "if";
        public const string In = "in";
        public const string Instanceof = "instanceof";
        public const string New = "new";
        public const string Return = "return";
        public const string Switch = "switch";
        public const string This = "this";
        public const string Throw = "throw";
        public const string Try = "try";
        public const string Typeof = "typeof";
        public const string Var = "var";
        public const string Void = "void";
        public const string While = "while";
        public const string With = "with";
    }
}
