// Stands in for NRefactory's token writers (namespace ICSharpCode.NRefactory.CSharp): the writer that C# text is put
// out through, token by token and node by node, and the one that puts it on a TextWriter; the parameter declaration
// node that a writer sees opened and closed around a parameter's text; and the ambience, which writes a symbol's
// declaration (return type or definition keyword, name, parameter list) through such a writer. Also the
// pattern-matching namespace that callers import.
using System;
using System.IO;
using ICSharpCode.NRefactory.TypeSystem;

namespace ICSharpCode.NRefactory.CSharp
{
    public abstract class TokenWriter
    {
        public abstract void StartNode(AstNode node);

        public abstract void EndNode(AstNode node);

        public abstract void WriteIdentifier(string identifier);

        public abstract void WriteKeyword(string keyword);

        public abstract void WriteToken(string token);

        public abstract void Space();
    }

    /// <summary>Puts the written tokens on a TextWriter; opening and closing a node writes nothing.</summary>
    public class TextWriterTokenWriter : TokenWriter
    {
        private readonly TextWriter textWriter;

        public TextWriterTokenWriter(TextWriter textWriter)
        {
            this.textWriter = textWriter ?? throw new ArgumentNullException(nameof(textWriter));
        }

        public override void StartNode(AstNode node)
        {
        }

        public override void EndNode(AstNode node)
        {
        }

        public override void WriteIdentifier(string identifier) => this.textWriter.Write(identifier);

        public override void WriteKeyword(string keyword) => this.textWriter.Write(keyword);

        public override void WriteToken(string token) => this.textWriter.Write(token);

        public override void Space() => this.textWriter.Write(' ');
    }

    public class ParameterDeclaration : AstNode
    {
        public override NodeType NodeType => NodeType.Unknown;

        public string Name { get; set; }

        public override string GetText() => this.Name ?? string.Empty;
    }

    [Flags]
    public enum ConversionFlags
    {
        None = 0,
        ShowParameterNames = 1,
        ShowAccessibility = 2,
        UseFullyQualifiedTypeNames = 4,
        ShowDefinitionKeyword = 8,
        ShowReturnType = 0x10,
        ShowModifiers = 0x20,
        ShowParameterList = 0x40,
        ShowTypeParameterList = 0x80,
        ShowBody = 0x100,
        StandardConversionFlags = ShowParameterNames | ShowAccessibility | ShowParameterList | ShowReturnType |
            ShowModifiers | ShowTypeParameterList | ShowDefinitionKeyword | ShowBody,
    }

    /// <summary>
    /// Writes a symbol's declaration: the definition keyword of a type, the return type of a member, the declaring type's
    /// name before the symbol's (fully qualified names), the symbol's name and the parameter list, each parameter a
    /// ParameterDeclaration node holding its type and name. Accessibility and modifiers are not known to the stand-in's
    /// symbols and are not written.
    /// </summary>
    public class CSharpAmbience
    {
        public ConversionFlags ConversionFlags { get; set; } = ConversionFlags.StandardConversionFlags;

        public string ConvertSymbol(ISymbol symbol)
        {
            var text = new StringWriter();
            this.ConvertSymbol(symbol, new TextWriterTokenWriter(text), FormattingOptionsFactory.CreateSharpDevelop());
            return text.ToString();
        }

        public void ConvertSymbol(ISymbol symbol, TokenWriter writer, CSharpFormattingOptions formattingPolicy)
        {
            if (symbol is ITypeDefinition type && this.Has(ConversionFlags.ShowDefinitionKeyword))
            {
                writer.WriteKeyword(type.Kind == TypeKind.Other ? "class" : type.Kind.ToString().ToLowerInvariant());
                writer.Space();
            }
            else if (symbol is IMember member && member.ReturnType != null && this.Has(ConversionFlags.ShowReturnType) &&
                     member.SymbolKind != SymbolKind.Constructor)
            {
                writer.WriteIdentifier(member.ReturnType.Name);
                writer.Space();
            }

            if (symbol is IEntity entity && entity.DeclaringType != null && this.Has(ConversionFlags.UseFullyQualifiedTypeNames))
            {
                writer.WriteIdentifier(entity.DeclaringType.Name);
                writer.WriteToken(".");
            }

            writer.WriteIdentifier(symbol.Name);
            if (symbol is IParameterizedMember parameterized && this.Has(ConversionFlags.ShowParameterList))
            {
                writer.WriteToken(symbol.SymbolKind == SymbolKind.Indexer ? "[" : "(");
                for (int i = 0; i < parameterized.Parameters.Count; i++)
                {
                    var parameter = parameterized.Parameters[i];
                    if (i > 0)
                    {
                        writer.WriteToken(",");
                        writer.Space();
                    }

                    var node = new ParameterDeclaration { Name = parameter.Name };
                    writer.StartNode(node);
                    writer.WriteIdentifier(parameter.Type?.Name ?? "object");
                    if (this.Has(ConversionFlags.ShowParameterNames))
                    {
                        writer.Space();
                        writer.WriteIdentifier(parameter.Name);
                    }

                    writer.EndNode(node);
                }

                writer.WriteToken(symbol.SymbolKind == SymbolKind.Indexer ? "]" : ")");
            }
        }

        private bool Has(ConversionFlags flag) => (this.ConversionFlags & flag) == flag;
    }
}

namespace ICSharpCode.NRefactory.PatternMatching
{
    /// <summary>A node that patterns match against.</summary>
    public interface INode
    {
    }
}
