using System;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolGroup.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
  /// <summary>
  /// Generates the source code of a ToolBlock script.
  /// </summary>
  public class CogScriptGen
  {
    #region Constants

    private const string INPUTS_TYPE   = "CollectionAdapterInputs";
    private const string OUTPUTS_TYPE  = "CollectionAdapterOutputs";
    private const string TOOLS_TYPE    = "CollectionAdapterTools";

    #endregion

    #region Protected Classes

    /// <summary>
    /// In-memory stream that code is written to and read back from.
    /// </summary>
    protected sealed class CogCodeStream : IDisposable
    {
      private MemoryStream ms;
      private StreamWriter sw;
      private StreamReader sr;
      private bool mDisposed;

      public CogCodeStream()
      {
        ms = new MemoryStream();
        sw = new StreamWriter(ms);
        sr = new StreamReader(ms);
        mDisposed = false;
      }

      public TextWriter Writer
      {
        get
        {
          return sw;
        }
      }

      public string Read()
      {
        sw.Flush();
        ms.Position = 0;
        return sr.ReadToEnd();
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      public void Dispose(bool disposing)
      {
        if (!this.mDisposed)
        {
          if (disposing)
          {
            if (ms != null)
            {
              ms.Dispose();
            }

            if (sw != null)
            {
              sw.Dispose();
            }

            if (sr != null)
            {
              sr.Dispose();
            }
          }

          ms = null;
          sw = null;
          sr = null;
        }
        mDisposed = true;
      }

    } // End of CogCodeStream class

    protected class CogCodeGetStringExpression : CodeSnippetExpression
    {
      /// <summary>
      /// Generates code for an expression that gets the resource value from the key.
      /// </summary>
      /// <param name="RKEY">e.g. typeof(CogResourceKeys)</param>
      /// <param name="key">the key value e.g. "RkScriptGen"</param>
      /// <param name="language">the language of the generated code</param>
      public CogCodeGetStringExpression(Type RKEY, string key, CogScriptLanguageConstants language)
      {
        CodeExpression exp =
          new CodeMethodInvokeExpression(
          new CodeMethodReferenceExpression(
            new CodeTypeReferenceExpression(typeof(CogLocalizer)), "GetString"),
            new CodeTypeOfExpression(RKEY),
            new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(RKEY), key)
          );

        this.Value = CreateSourceFromExpression(exp, language);
      }

    } // End of CogCodeGetStringExpression class.

    protected class CogCodeBlankLineTypeMember : CodeSnippetTypeMember
    {
      public CogCodeBlankLineTypeMember()
      {
        Text = "";
      }
    }

    protected class CogCodeBlankLineStatement : CodeSnippetStatement
    {
      public CogCodeBlankLineStatement() 
        : base("") 
      {
      }
    }

    #endregion

    #region Public Methods

    private static bool IsOptionSet(CogToolBlockScriptDescrition desc, CogScriptGenOptionConstants option)
    {
      if( ((int)desc.options & (int)option) > 0)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Creates the code for the file
    /// </summary>
    public static string CreateScript(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // Validate input
      ValidateOptions(toolBlock, desc);

      // Our composite code file output
      StringBuilder outputList = new StringBuilder();

      string finalCode = "";

      // Create required namespace imports
      if (IsOptionSet(desc, CogScriptGenOptionConstants.PreceedWithNamespaceImports))
      {
        CodeNamespaceImport[] doms = CreateImportsDOM(toolBlock, desc);
        CodeNamespace dom = new CodeNamespace();
        dom.Imports.AddRange(doms);
        CodeSnippetCompileUnit csUnit = new CodeSnippetCompileUnit();
        csUnit.StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, "namespace imports"));
        csUnit.EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, "namespace imports"));
        csUnit.Value = CreateSourceFromNamespace(dom, desc.language);
        string source = RemoveBlankLines(CreateSourceFromCompileUnit(csUnit, desc.language));
        outputList.AppendLine(source);
      }

      // Create the main script class
      if (((int)desc.options & (int)CogScriptGenOptionConstants.AddMainScriptClass) > 0)
      {
        CodeTypeDeclaration decl = CreateMainScriptClass(toolBlock, desc);
        string source = CreateSourceFromType(decl, desc.language);
        outputList.AppendLine(source);
      }

      // Create classes for serializable adapting the inputs, outputs, tools
      if (((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals |
        CogScriptGenOptionConstants.AddAccessToOutputTerminals | CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        CodeTypeDeclarationCollection allAdapters = CreateAdapterClasses(toolBlock, desc);
        foreach (CodeTypeDeclaration decl in allAdapters)
        {
          string source = CreateSourceFromType(decl, desc.language);
          outputList.AppendLine(source);
        }
      }
    
      finalCode = outputList.ToString();

      if (IsOptionSet(desc, CogScriptGenOptionConstants.SurroundWithAutoGeneratedRegion))
      {
        finalCode = WrapInAutoGen(toolBlock, desc, finalCode);
      }

      return finalCode;
    }


    /// <summary>
    /// Wrapper around the CodeDomProvider generator function.
    /// </summary>
    private static string CreateSourceFromCompileUnit(CodeCompileUnit domObj, CogScriptLanguageConstants language)
    {
      if (domObj == null)
        throw new ArgumentNullException("domObj");

      CodeDomProvider prov = GetDefaultProvider(language);
      CodeGeneratorOptions opts = GetDefaultGeneratorOptions();

      using (CogCodeStream ss = new CogCodeStream())
      {
        prov.GenerateCodeFromCompileUnit(domObj, ss.Writer, opts);
        return ss.Read();
      }
    }

    /// <summary>
    /// Wrapper around the CodeDomProvider generator function.
    /// </summary>
    private static string CreateSourceFromExpression(CodeExpression domObj, CogScriptLanguageConstants language)
    {
      if (domObj == null)
        throw new ArgumentNullException("domObj");

      CodeDomProvider prov = GetDefaultProvider(language);
      CodeGeneratorOptions opts = GetDefaultGeneratorOptions();

      using (CogCodeStream ss = new CogCodeStream())
      {
        prov.GenerateCodeFromExpression(domObj, ss.Writer, opts);
        return ss.Read();
      }
    }

    /// <summary>
    /// Wrapper around the CodeDomProvider generator function.
    /// </summary>
    private static string CreateSourceFromMember(CodeTypeMember domObj, CogScriptLanguageConstants language)
    {
      if (domObj == null)
        throw new ArgumentNullException("domObj");

      CodeDomProvider prov = GetDefaultProvider(language);
      CodeGeneratorOptions opts = GetDefaultGeneratorOptions();

      using (CogCodeStream ss = new CogCodeStream())
      {
        prov.GenerateCodeFromMember(domObj, ss.Writer, opts);
        return ss.Read();
      }
    }

    /// <summary>
    /// Wrapper around the CodeDomProvider generator function.
    /// </summary>
    private static string CreateSourceFromNamespace(CodeNamespace domObj, CogScriptLanguageConstants language)
    {
      if (domObj == null)
        throw new ArgumentNullException("domObj");

      CodeDomProvider prov = GetDefaultProvider(language);
      CodeGeneratorOptions opts = GetDefaultGeneratorOptions();

      using (CogCodeStream ss = new CogCodeStream())
      {
        prov.GenerateCodeFromNamespace(domObj, ss.Writer, opts);
        return ss.Read();
      }
    }

    /// <summary>
    /// Wrapper around the CodeDomProvider generator function.
    /// </summary>
    private static string CreateSourceFromStatement(CodeStatement domObj, CogScriptLanguageConstants language)
    {
      if (domObj == null)
        throw new ArgumentNullException("domObj");

      CodeDomProvider prov = GetDefaultProvider(language);
      CodeGeneratorOptions opts = GetDefaultGeneratorOptions();

      using (CogCodeStream ss = new CogCodeStream())
      {
        prov.GenerateCodeFromStatement(domObj, ss.Writer, opts);
        return ss.Read();
      }
    }

    /// <summary>
    /// Wrapper around CodeDomProvider generator function.
    /// </summary>
    private static string CreateSourceFromType(CodeTypeDeclaration domObj, CogScriptLanguageConstants language)
    {
      if (domObj == null)
        throw new ArgumentNullException("domObj");

      CodeDomProvider prov = GetDefaultProvider(language);
      CodeGeneratorOptions opts = GetDefaultGeneratorOptions();

      using (CogCodeStream ss = new CogCodeStream())
      {
        prov.GenerateCodeFromType(domObj, ss.Writer, opts);
        return ss.Read();
      }
    }

    /// <summary>
    /// Get the language's provider.
    /// </summary>
    private static CodeDomProvider GetDefaultProvider(CogScriptLanguageConstants language)
    {
      CodeDomProvider prov = null;

      if (language == CogScriptLanguageConstants.CSharp)
      {
        prov = new Microsoft.CSharp.CSharpCodeProvider();
      }
      else if (language == CogScriptLanguageConstants.VisualBasic)
      {
        prov = new Microsoft.VisualBasic.VBCodeProvider();
      }
      return prov;
    }

    private static CodeGeneratorOptions GetDefaultGeneratorOptions()
    {
      CodeGeneratorOptions options = new CodeGeneratorOptions();
      options.BracingStyle = "C";
      options.BlankLinesBetweenMembers = false;
      options.IndentString = "  ";
      options.VerbatimOrder = true;
      return options;
    }

    private static void ValidateOptions(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      if (toolBlock == null || toolBlock.Inputs == null || toolBlock.Outputs == null)
      {
        throw new System.ArgumentException("Invalid ToolBlock");
      }
    }

    #endregion

    #region Main Public Methods.

    /// <summary>
    /// Create a set of System.CodeNamespaceImport statements for the ToolBlock.
    /// </summary>
    private static CodeNamespaceImport[] CreateImportsDOM(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      List<string> imports = GetImports(toolBlock);
      CodeNamespaceImport[] doms = new CodeNamespaceImport[imports.Count];
      for (int i = 0; i < imports.Count; i++)
      {
        doms[i] = new CodeNamespaceImport(imports[i]);
      }
      return doms;
    }

    /// <summary>
    /// Return a list of namespace names that this toolblock uses.
    /// </summary>
    private static List<string> GetImports(CogToolBlock toolBlock)
    {
      List<string> newList = new List<string>();
      MergeImports(newList, toolBlock);
      return newList;
    }

    /// <summary>
    /// Consolidate all the types into a single list of unique namespaces.
    /// </summary>
    /// <param name="imports"></param>
    /// <param name="toolBlock"></param>
    private static void MergeImports(List<string> imports, CogToolBlock toolBlock)
    {
      // Add defaults.
      MergeImport(imports, "System");
      MergeImport(imports, "System.Collections");
      MergeImport(imports, "System.Drawing");
      MergeImport(imports, "System.IO");
      MergeImport(imports, "System.Windows.Forms");
      MergeImport(imports, "Cognex.VisionPro");
      MergeImport(imports, "Cognex.VisionPro.ToolBlock");
      MergeImport(imports, "Cognex.VisionPro3D");

      // Build list of VisionInterop namespaces
      HashSet<string> whichVisionInterops = new HashSet<string>();

      // Types are declared in namespaces. Gather all unique namespaces.
      foreach (CogToolBlockTerminal input in toolBlock.Inputs)
      {
        MergeImport(imports, input.ValueType.Namespace);

        // Add VisionInterop namespaces
        UsesVisionInterop(input.ValueType.FullName, ref whichVisionInterops);
      }
      foreach (CogToolBlockTerminal output in toolBlock.Outputs)
      {
        MergeImport(imports, output.ValueType.Namespace);

        // Add VisionInterop namespaces
        UsesVisionInterop(output.ValueType.FullName, ref whichVisionInterops);
      }
      foreach (ICogTool tool in toolBlock.Tools)
      {
        Type runtimeType = tool.GetType();
        MergeImport(imports, runtimeType.Namespace);
         
        // Add VisionInterop namespaces
        UsesVisionInterop(runtimeType.FullName, ref whichVisionInterops);
      }

      // Any VisionInterop?
      bool hasClassify = whichVisionInterops.Contains("Classify");
      bool hasOCR = whichVisionInterops.Contains("OCR");
      bool hasSegment = whichVisionInterops.Contains("Segment");
      bool hasSmartLine = whichVisionInterops.Contains("SmartLine");
      bool hasAnyVisionInterop = (hasClassify || hasOCR || hasSegment || hasSmartLine);

      if (hasAnyVisionInterop)
      {
        MergeImport(imports, "Cognex.VisionPro.VisionInterop");
        MergeImport(imports, "MivaNix");
      }
      if (hasClassify || hasOCR || hasSegment)
      {
        MergeImport(imports, "MivaNix.MiroDor");
      }
      if (hasSmartLine)
      {
        MergeImport(imports, "MivaNix.SmartLine");
      }


    }

    /// <summary>
    /// Determine if any tool types require new namespaces because they are .Net rather than VisionPro.
    /// Update the HashSet accordingly.
    /// </summary>
    /// <param name="typeFullName">Type.FullName</param>
    /// <param name="whichVisionInterops">hashset to update</param>
    public static void UsesVisionInterop(
      string typeFullName, /*Type.FullName*/
      ref HashSet<string> whichVisionInterops)
    {
      // Use the fully qualified Type.FullName to look for strings like:
      // Cognex.VisionPro.VisionInterop.CogClassifyTool.CogClassifyTool
      // Cognex.VisionPro.VisionInterop.CogOCRMaxTool.CogOCRMaxTool
      // Cognex.VisionPro.VisionInterop.CogSegmentTool.CogSegmentTool
      // Cognex.VisionPro.VisionInterop.CogSmartLineTool.CogSmartLineTool

      // Classify
      if (typeFullName.Contains("CogClassify")  )
      {
        whichVisionInterops.Add("Classify");
      }
      // OCR
      else if (typeFullName.Contains("CogOCR") && !typeFullName.Contains("CogOCRMax"))
      {
        whichVisionInterops.Add("OCR");
      }
      // Segment
      else if (typeFullName.Contains("CogSegment") )
      {
        whichVisionInterops.Add("Segment");
      }
      // SmartLine
      else if (typeFullName.Contains("CogSmartLine"))
      {
        whichVisionInterops.Add("SmartLine");
      }
    }

    /// <summary>
    /// Helper function to add to the imports list only if not there already.
    /// </summary>
    /// <param name="list"></param>
    /// <param name="import"></param>
    private static void MergeImport(List<string> list, string import)
    {
      if (!list.Contains(import))
      {
        list.Add(import);
      }
    }

    /// <summary>
    /// Creates the main script class.
    /// </summary>
    public static CodeTypeDeclaration CreateMainScriptClass(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // Create a new class that derives from a base class.
      CodeTypeDeclaration codeclass = new CodeTypeDeclaration(desc.mainClassName);
      codeclass.IsClass = true;
      codeclass.IsPartial = (((int)desc.options & (int)CogScriptGenOptionConstants.UsePartialClass) > 0);
      codeclass.BaseTypes.Add(new CodeTypeReference(desc.mainClassBaseName));

      // Private member variables area
      CodeTypeMemberCollection memberCollection = CreateMainScriptClassPrivateMembers(toolBlock, desc);
      if (memberCollection.Count > 0)
      {
        codeclass.Members.AddRange(memberCollection);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      // GroupRun   - public method
      if (((int)desc.options & (int)CogScriptGenOptionConstants.AddGroupRunMethod) > 0)
      {
        CodeMemberMethod member = CreateGroupRunMethod(toolBlock, desc);
        codeclass.Members.Add(member);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      // ModifyCurrentRunRecord method
      if (((int)desc.options & (int)CogScriptGenOptionConstants.AddModifyCurrentRunRecordMethod) > 0)
      {
        CodeMemberMethod member = CreateModifyCurrentRunRecordMethod(toolBlock, desc);
        codeclass.Members.Add(member);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      // ModifyLastRunRecord method
      if (((int)desc.options & (int)CogScriptGenOptionConstants.AddModifyLastRunRecordMethod) > 0)
      {
        CodeMemberMethod member = CreateModifyLastRunRecordMethod(toolBlock, desc);
        codeclass.Members.Add(member);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      // Initialize method
      if (((int)desc.options & (int)CogScriptGenOptionConstants.AddInitializeMethod) > 0)
      {
        CodeMemberMethod member = CreateInitializeMethod(toolBlock, desc);
        codeclass.Members.Add(member);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      // Properties savanna
      CodeTypeMemberCollection propertyCollection = CreateMainScriptClassProperties(toolBlock, desc);
      if (propertyCollection.Count > 0)
      {
        codeclass.Members.AddRange(propertyCollection);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      // Methods plains
      CodeTypeMemberCollection methodCollection = CreateMainScriptClassMethods(toolBlock, desc);
      if (methodCollection.Count > 0)
      {
        codeclass.Members.AddRange(methodCollection);
        codeclass.Members.Add(new CogCodeBlankLineTypeMember());
      }

      return codeclass;
    }

    /// <summary>
    /// Creates the private member fields of the main script class:
    /// the adapter fields for the inputs, outputs and tools
    /// and a local copy of the host ToolBlock.
    /// </summary>
    public static CodeTypeMemberCollection CreateMainScriptClassPrivateMembers
      (CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // CollectionAdapterInputs mInputs;
      // CollectionAdapterOutputs mOutputs;
      // CollectionAdapterTools mTools;
      // CogToolBlock mToolBlock; //convenience copy of host.
      CodeTypeMemberCollection col = new CodeTypeMemberCollection();

      if (((int)desc.options & (int)CogScriptGenOptionConstants.SaveLocalCopyOfHost) > 0)
      {
        CodeMemberField member = new CodeMemberField(toolBlock.GetType(), "mToolBlock");
        member.Attributes = MemberAttributes.Private;
        col.Add(member);
      }
      if (toolBlock.Inputs != null && toolBlock.Inputs.Count > 0
          && ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals)) > 0)
      {
        CodeMemberField member = new CodeMemberField(INPUTS_TYPE, "mInputs");
        member.Attributes = MemberAttributes.Private;
        col.Add(member);
      }
      if (toolBlock.Outputs != null && toolBlock.Outputs.Count > 0
        && ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToOutputTerminals)) > 0)
      {
        CodeMemberField member = new CodeMemberField(OUTPUTS_TYPE, "mOutputs");
        member.Attributes = MemberAttributes.Private;
        col.Add(member);
      }
      if (toolBlock.Tools != null && toolBlock.Tools.Count > 0
        && ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        CodeMemberField member = new CodeMemberField(TOOLS_TYPE, "mTools");
        member.Attributes = MemberAttributes.Private;
        col.Add(member);
      }

      if (col.Count > 0)
      {
        col[0].StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, "Private Member Variables"));
        col[col.Count - 1].EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, "Private Member Variables"));
      }

      return col;
    }

    /// <summary>
    /// Creates the properties that give access to the adapter classes.
    /// </summary>
    public static CodeTypeMemberCollection CreateMainScriptClassProperties
      (CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // public CollectionAdapterInputs Inputs { ... }
      // public CollectionAdapterOutputs Outputs { ... }
      // public CollectionAdapterTools Tools {...}
      CodeTypeMemberCollection col = new CodeTypeMemberCollection();

      if (toolBlock.Inputs != null && toolBlock.Inputs.Count > 0
          && ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals)) > 0)
      {
        col.Add(CreateProperty("Inputs", INPUTS_TYPE));
        col.Add(new CogCodeBlankLineTypeMember());
      }

      if (toolBlock.Outputs != null && toolBlock.Outputs.Count > 0
        && ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToOutputTerminals)) > 0)
      {
        col.Add(CreateProperty("Outputs", OUTPUTS_TYPE));
        col.Add(new CogCodeBlankLineTypeMember());
      }

      if (toolBlock.Tools != null && toolBlock.Tools.Count > 0
        && ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        col.Add(CreateProperty("Tools", TOOLS_TYPE));
        col.Add(new CogCodeBlankLineTypeMember());
      }
      return col;
    }

    /// <summary>
    /// Creates the public methods of the main script class.
    /// </summary>
    public static CodeTypeMemberCollection CreateMainScriptClassMethods
      (CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      CodeTypeMemberCollection col = new CodeTypeMemberCollection();

      // RunTool
      if (((int)desc.options & (int)CogScriptGenOptionConstants.AddRunTool) > 0)
      {
        CodeMemberMethod member = CreateRunToolMethod(toolBlock, desc);
        col.Add(member);
      }

      // End of adding pubic methods
      if (col.Count > 0)
      {
        col[0].StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, "Public Methods"));
        col[col.Count - 1].EndDirectives.Add(
          new CodeRegionDirective(CodeRegionMode.End, "Public Methods"));
      }
      return col;
    }

    /// <summary>
    /// Creates the GroupRun method.
    /// </summary>
    public static CodeMemberMethod CreateGroupRunMethod(
      CogToolBlock toolBlock,
      CogToolBlockScriptDescrition desc)
    {
      // public override bool GroupRun(ref string message, ref CogToolResultConstants result)
      CodeMemberMethod method = new CodeMemberMethod();
      method.Name = "GroupRun";
      method.Attributes = (MemberAttributes.Public | MemberAttributes.Override);

      method.ReturnType = new CodeTypeReference(typeof(bool));

      CodeParameterDeclarationExpression p1 =
        new CodeParameterDeclarationExpression(typeof(string), "message");
      p1.Direction = FieldDirection.Ref;
      CodeParameterDeclarationExpression p2 =
        new CodeParameterDeclarationExpression("CogToolResultConstants", "result");
      p2.Direction = FieldDirection.Ref;

      method.Parameters.Add(p1);
      method.Parameters.Add(p2);

      // Doc Comments
      method.Comments.Add(new CodeCommentStatement("<summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "Called when the parent tool is run.", true));
      method.Comments.Add(new CodeCommentStatement(
        "Add code here to customize or replace the normal run behavior.", true));
      method.Comments.Add(new CodeCommentStatement("</summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"message\">Sets the Message in the tool's RunStatus.</param>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"result\">Sets the Result in the tool's RunStatus</param>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<returns>True if the tool should run normally,", true));
      method.Comments.Add(new CodeCommentStatement(
        "         False if GroupRun customizes run behavior</returns>", true));


      // Add special handling method that generate VisionPro debugger support
      CodeSnippetStatement debugSupport = new CodeSnippetStatement();
      if (desc.language == CogScriptLanguageConstants.CSharp)
      {
        debugSupport.Value = CogScriptSupport.CogDebugSupportCodeCSharp;
      }
      if (desc.language == CogScriptLanguageConstants.VisualBasic)
      {
        debugSupport.Value = CogScriptSupport.CogDebugSupportCodeVB;
      }
      method.Statements.Add(debugSupport);


      // Should I add code to the GroupRun method to run all tools (same as block normal behavior)
      if (((int)desc.options & (int) CogScriptGenOptionConstants.RunAllTools)> 0)
      {
        // emitting code that assumes tools are in a ToolBlock with tools, will be neater
        if( toolBlock.Tools.Count > 0 || ((int)desc.options & (int)CogScriptGenOptionConstants.SaveLocalCopyOfHost) > 0)
        {
          // Wrap methods carrying out the work...
          CodeSnippetStatement s = new CodeSnippetStatement();
          string callObjPath = "";
          if(((int)desc.options & (int)CogScriptGenOptionConstants.SaveLocalCopyOfHost) > 0)
          {
            callObjPath = "mToolBlock.";
          }

          if (desc.language == CogScriptLanguageConstants.CSharp)
          {
            // ToolBlock normally runs all tools, so same basic behavior here
            s.Value =
              "    // Run each tool using the RunTool function" + System.Environment.NewLine +
              "    foreach(ICogTool tool in " + callObjPath + "Tools)" + System.Environment.NewLine +
              "      " + callObjPath + "RunTool(tool, ref message, ref result);" + System.Environment.NewLine;
          }
          else if (desc.language == CogScriptLanguageConstants.VisualBasic)
          {
            s.Value = System.Environment.NewLine +
                      "    'Run each tool using the RunTool function" + System.Environment.NewLine +
                      "    For Each tool as Cognex.VisionPro.ICogTool in " + callObjPath + "Tools" + System.Environment.NewLine +
                      "      " + callObjPath + "RunTool(tool, message, result)" + System.Environment.NewLine +
                      "    Next" + System.Environment.NewLine;
          }
          
          method.Statements.Add(s);
        }
      }

      // Autowalk the tools instead of calling RunTool for each one
      // Could call ToolVar.Run() for each tool and just do them inline
      if (((int)desc.options & (int)CogScriptGenOptionConstants.UseDirectToolRun) > 0 &&
        toolBlock.Tools.Count > 0)
      {
        CodeStatementCollection col = CreateWalkToolsStatementCollection(toolBlock, desc);
        method.Statements.AddRange(col);
        method.Statements.Add(new CodeSnippetStatement(""));
      }

      // Add method return statement
      CodeStatementCollection section = new CodeStatementCollection();
      method.Statements.AddRange(section);
      CodeMethodReturnStatement retStatement =
        new CodeMethodReturnStatement(
        new CodePrimitiveExpression(((int)desc.options & (int)CogScriptGenOptionConstants.GroupRunReturnValue) > 0));
      
      method.Statements.Add(retStatement);

      return method;

    }


    /// <summary>
    /// Creates the InternalRun method.
    /// </summary>
    public static CodeMemberMethod CreateInternalRunMethod(
      CogToolBlock toolBlock, 
      CogToolBlockScriptDescrition desc)
    {
      // public CogToolResultConstants InternalRun(ref string message)
      CodeMemberMethod method = new CodeMemberMethod();
      method.Name = "InternalRun";
      method.Attributes = (MemberAttributes.Public | MemberAttributes.Final);

      method.ReturnType = new CodeTypeReference(typeof(Cognex.VisionPro.CogToolResultConstants));

      CodeParameterDeclarationExpression p1 = new CodeParameterDeclarationExpression(typeof(string), "message");
      p1.Direction = FieldDirection.Ref;

      method.Parameters.Add(p1);

      // Doc Comments
      method.Comments.Add(new CodeCommentStatement("<summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "Called by the Run method to perform the main processing of the tool.", true));
      method.Comments.Add(new CodeCommentStatement("</summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"message\">Can be set in the InternalRun function in order to", true));
      method.Comments.Add(new CodeCommentStatement(
        "save a message in the RunStatus object.</param>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<returns>CogToolResultConstant indicating overall tool run result.</returns>", true));

      // Add method return statement
      // return CogToolResultConstants.Accept
      CodeMethodReturnStatement retStatement 
        = new CodeMethodReturnStatement(
          new CodeFieldReferenceExpression(
          new CodeTypeReferenceExpression(typeof(Cognex.VisionPro.CogToolResultConstants)),
            "Accept"));
      method.Statements.Add(retStatement);

      return method;
    }

    /// <summary>
    /// Creates the ModifyCurrentRunRecord method.
    /// </summary>
    public static CodeMemberMethod CreateModifyCurrentRunRecordMethod(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // public override void ModifyCurrentRunRecord(Cognex.VisionPro.ICogRecord currentRecord)
      CodeMemberMethod method = new CodeMemberMethod();
      method.Name = "ModifyCurrentRunRecord";
      method.Attributes = (MemberAttributes.Public | MemberAttributes.Override);

      CodeParameterDeclarationExpression p1 = new CodeParameterDeclarationExpression(typeof(ICogRecord), "currentRecord");

      method.Parameters.Add(p1);

      method.Comments.Add(new CodeCommentStatement("<summary>", true));
      method.Comments.Add(new CodeCommentStatement("Called when the current record may have changed and is being reconstructed", true));
      method.Comments.Add(new CodeCommentStatement("</summary>", true));
      method.Comments.Add(new CodeCommentStatement("<param name=\"currentRecord\">", true));
      method.Comments.Add(new CodeCommentStatement("The new currentRecord is available to be initialized or customized.</param>", true));

      method.StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, "When the Current Run Record is Created"));
      method.EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, "When the Current Run Record is Created"));

      return method;
    }

    /// <summary>
    /// Creates the ModifyLastRunRecord method.
    /// </summary>
    public static CodeMemberMethod CreateModifyLastRunRecordMethod(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // public override void ModifyLastRunRecord(Cognex.VisionPro.ICogRecord lastRecord)
      CodeMemberMethod method = new CodeMemberMethod();
      method.Name = "ModifyLastRunRecord";
      method.Attributes = (MemberAttributes.Public | MemberAttributes.Override);

      CodeParameterDeclarationExpression p1 = new CodeParameterDeclarationExpression(typeof(ICogRecord), "lastRecord");

      method.Parameters.Add(p1);

      method.Comments.Add(new CodeCommentStatement("<summary>", true));
      method.Comments.Add(new CodeCommentStatement("Called when the last run record may have changed and is being reconstructed", true));
      method.Comments.Add(new CodeCommentStatement("</summary>", true));
      method.Comments.Add(new CodeCommentStatement("<param name=\"lastRecord\">", true));
      method.Comments.Add(new CodeCommentStatement("The new last run record is available to be initialized or customized.</param>", true));

      method.StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, "When the Last Run Record is Created"));
      method.EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, "When the Last Run Record is Created"));

      return method;
    }

    /// <summary>
    /// Creates the RunTool method.
    /// </summary>
    public static CodeMemberMethod CreateRunToolMethod(CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      // protected void RunTool(ICogTool tool, ref string message, ref CogToolResultConstants result)
      CodeMemberMethod method = new CodeMemberMethod();
      method.Name = "RunTool";
      method.Attributes = (MemberAttributes.Family);

      method.Comments.Add(new CodeCommentStatement("<summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "Called from a script to run a tool.", true));
      method.Comments.Add(new CodeCommentStatement("</summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"tool\">The tool to run.</param>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"message\">The RunStatus Message.</param>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"result\">The RunStatus Result.</param>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<exception cref=\"System.Exception\">", true));
      method.Comments.Add(new CodeCommentStatement(
        "Thrown when <paramref name=\"tool\"/> returns and ", true));
      method.Comments.Add(new CodeCommentStatement(
        "the calling tool's AbortRunOnToolFailure property is True.</exception>", true));

      CodeParameterDeclarationExpression p1 = new CodeParameterDeclarationExpression(typeof(Cognex.VisionPro.ICogTool), "tool");
      CodeParameterDeclarationExpression p2 = 
        new CodeParameterDeclarationExpression(typeof(System.String), "message");
      p2.Direction = FieldDirection.Ref;
      CodeParameterDeclarationExpression p3 =
        new CodeParameterDeclarationExpression("CogToolResultConstants", "result");
      p3.Direction = FieldDirection.Ref;

      method.Parameters.Add(p1);
      method.Parameters.Add(p2);
      method.Parameters.Add(p3);

      CodeMethodInvokeExpression invoke =
        new CodeMethodInvokeExpression(
          new CodeMethodReferenceExpression(
            new CodeFieldReferenceExpression(
              new CodeThisReferenceExpression(),
              "mToolBlock"),
            "RunTool"),
            new CodeArgumentReferenceExpression("tool"),
            new CodeDirectionExpression(
              FieldDirection.Ref, new CodeArgumentReferenceExpression("message")),
            new CodeDirectionExpression(
              FieldDirection.Ref, new CodeArgumentReferenceExpression("result")));
      method.Statements.Add(invoke);

      return method;
    }

    /// <summary>
    /// Creates the Initialize method.
    /// </summary>
    public static CodeMemberMethod CreateInitializeMethod(
      CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      //public override void Initialize(CogToolGroup host)
      //{
      //  base.Initialize(host);
      //  mInputs    = new CollectionAdapterInputs((CogToolBlock)host);
      //  mOutputs   = new CollectionAdapterOutputs((CogToolBlock)host);
      //  mTools     = new CollectionAdapterTools((CogToolBlock)host);
      //  mToolBlock = (CogToolBlock) host;
      //}
      CodeMemberMethod method = new CodeMemberMethod();
      method.Name = "Initialize";
      method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(CogToolGroup), "host"));
      method.Attributes = (MemberAttributes.Public | MemberAttributes.Override);

      // Doc Comments
      method.Comments.Add(new CodeCommentStatement("<summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "Perform any initialization required by your script here", true));
      method.Comments.Add(new CodeCommentStatement("</summary>", true));
      method.Comments.Add(new CodeCommentStatement(
        "<param name=\"host\">The host tool</param>", true));
      
      // Add super first
      method.Statements.Add(new CodeCommentStatement(
        "DO NOT REMOVE - Call the base class implementation first - DO NOT REMOVE"));
      method.Statements.Add(new CodeMethodInvokeExpression(
        new CodeBaseReferenceExpression(), "Initialize", new CodeArgumentReferenceExpression("host")));

      method.Statements.Add(new CogCodeBlankLineStatement());

      if( ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals |
        CogScriptGenOptionConstants.AddAccessToOutputTerminals | CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        method.Statements.Add(new CodeCommentStatement(
          "Initialize convenience types for ToolBlock Inputs, Outputs, and Tools"));
      }

      if( toolBlock.Inputs != null && toolBlock.Inputs.Count > 0 &&
         ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals)) > 0)
      {
        method.Statements.Add(
          new CodeAssignStatement
          (
          new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "mInputs"),
          new CodeObjectCreateExpression
          (INPUTS_TYPE, new CodeCastExpression(typeof(CogToolBlock), new CodeArgumentReferenceExpression("host")))
          ));
      }
      
      if (toolBlock.Outputs != null && toolBlock.Outputs.Count > 0 &&
        ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToOutputTerminals)) > 0)
      {
        method.Statements.Add(
          new CodeAssignStatement
          (
          new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "mOutputs"),
          new CodeObjectCreateExpression
          (OUTPUTS_TYPE, new CodeCastExpression(typeof(CogToolBlock), new CodeArgumentReferenceExpression("host")))
          ));
      }
      
      if (toolBlock.Tools != null && toolBlock.Tools.Count > 0 &&
        ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        method.Statements.Add(
          new CodeAssignStatement
          (
          new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "mTools"),
          new CodeObjectCreateExpression
          (TOOLS_TYPE, new CodeCastExpression(typeof(CogToolBlock), new CodeArgumentReferenceExpression("host"))
          )));
      }

      method.Statements.Add(new CogCodeBlankLineStatement());

      // Local convenience access to host toolblock 
      if (((int)desc.options & (int)CogScriptGenOptionConstants.SaveLocalCopyOfHost) > 0)
      {
        method.Statements.Add(new CodeCommentStatement("Store a local copy of the script host"));
        method.Statements.Add(
          new CodeAssignStatement
          (new CodeFieldReferenceExpression(
          new CodeThisReferenceExpression(), "mToolBlock"),
          new CodeCastExpression(toolBlock.GetType(), new CodeArgumentReferenceExpression("host"))));
      }

      // doc comment region
      method.StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, "When the Script is Initialized"));
      method.EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, "When the Script is Initialized"));

      return method;
    }

    /// <summary>
    /// Creates a Run call for each tool with a valid variable name.
    /// </summary>
    public static CodeStatementCollection CreateWalkToolsStatementCollection(
      CogToolBlock toolBlock, 
      CogToolBlockScriptDescrition desc)
    {
      CodeStatementCollection col = new CodeStatementCollection();
      foreach (ICogTool tool in toolBlock.Tools)
      {
        if (CogScriptSupport.IsValidVariableName(tool.Name) == true)
        {
          // ToolBlockTerminal usage on next line
          // this.Tools.ImageFile1.Run();
          col.Add(
            new CodeMethodInvokeExpression(
            new CodeMethodReferenceExpression(
            new CodePropertyReferenceExpression(
            new CodePropertyReferenceExpression(
            new CodeThisReferenceExpression(), "Tools"), tool.Name), "Run")));
        }
      }
      return col;
    }

    /// <summary>
    /// Creates the adapter classes for the inputs, outputs and tools.
    /// </summary>
    public static CodeTypeDeclarationCollection CreateAdapterClasses
      (CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      CodeTypeDeclarationCollection col = new CodeTypeDeclarationCollection();

      // Inputs      
      if (((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals)) > 0)
      {
        CodeTypeDeclaration decl = CreateInputsAdapterClass(toolBlock, desc);
        if (decl != null)
          col.Add(decl);
      }

      // Ouputs      
      if (((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToOutputTerminals)) > 0)
      {
        CodeTypeDeclaration decl = CreateOutputsAdapterClass(toolBlock, desc);
        if (decl != null)
          col.Add(decl);
      }

      // Tools
      if (((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        CodeTypeDeclaration decl = CreateToolsAdapterClass(toolBlock, desc);
        if (decl != null)
          col.Add(decl);
      }

      // Region Directives for this work
      if (col.Count > 0)
      {
        col[0].StartDirectives.Add(
          new CodeRegionDirective(CodeRegionMode.Start, "Adapter Classes"));
        col[col.Count - 1].EndDirectives.Add(
          new CodeRegionDirective(CodeRegionMode.End, "Adapter Classes"));
      }

      return col;
    }

    /// <summary>
    /// Creates the adapter class for the input terminals.
    /// </summary>
    /// <remarks>
    /// e.g.
    ///  public class CollectionAdapterInputs 
    ///  {
    ///    private CogToolBlock mToolBlock;
    ///    
    ///    public CollectionAdapterInputs(CogToolBlock toolBlock)
    ///    {
    ///      mToolBlock = toolBlock;
    ///    }
    ///    
    ///    public  System.Int32 Input
    ///    {
    ///      get 
    ///      { 
    ///      try
    ///        {
    ///        return (System.Int32)(mToolBlock.Inputs["Input"].Value); 
    ///        } 
    ///        catch (Exception ex) 
    ///        {throw new Exception(String.Format(
    ///        CogResourceKeys.RkScritptAdapterMemberAccessError,
    ///        this.mToolBlock.Name, "Inputs.Input"), ex); }
    ///      }
    ///     }
    ///  }
    /// </remarks>
    public static CodeTypeDeclaration CreateInputsAdapterClass(
      CogToolBlock toolBlock,
      CogToolBlockScriptDescrition desc)
    {
      if (toolBlock.Inputs != null && toolBlock.Inputs.Count > 0 &&
        ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToInputTerminals)) > 0)
      {
        CodeTypeDeclaration codeclass = new CodeTypeDeclaration(INPUTS_TYPE);
        codeclass.IsClass = true;
        codeclass.Members.Add(new CodeMemberField(typeof(CogToolBlock), "mToolBlock"));
        codeclass.Members.Add(CreateAdapterClassConstructor(toolBlock, desc));

        foreach (CogToolBlockTerminal terminal in toolBlock.Inputs)
        {
          // Check for a valid variable name that will compile.

          if (CogScriptSupport.IsValidVariableName(terminal.Name) == true)
          {
            CodeMemberProperty property =
              CreateAdapterMemberProperty(toolBlock, desc, terminal.Name, terminal.ValueType, "Inputs");
            codeclass.Members.Add(property);

          }
        }
        return codeclass;
      }
      return null;
    }


    /// <summary>
    /// Creates the adapter class for the output terminals.
    /// </summary>
    public static CodeTypeDeclaration CreateOutputsAdapterClass(
      CogToolBlock toolBlock,
      CogToolBlockScriptDescrition desc)
    {
      if (toolBlock.Outputs != null && toolBlock.Outputs.Count > 0 &&
        ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToOutputTerminals)) > 0)
      {
        CodeTypeDeclaration codeclass = new CodeTypeDeclaration(OUTPUTS_TYPE);
        codeclass.IsClass = true;
        codeclass.Members.Add(new CodeMemberField(toolBlock.GetType(), "mToolBlock"));
        codeclass.Members.Add(CreateAdapterClassConstructor(toolBlock, desc));

        foreach (CogToolBlockTerminal terminal in toolBlock.Outputs)
        {
          // Check for a valid variable name that will compile.
          if (CogScriptSupport.IsValidVariableName(terminal.Name) == true)
          {
            CodeMemberProperty property =
              CreateAdapterMemberProperty(toolBlock, desc, terminal.Name, terminal.ValueType, "Outputs");
            codeclass.Members.Add(property);

          }
        }
        return codeclass;
      }
      return null;
    }

    /// <summary>
    /// Creates the adapter class for the tools.
    /// </summary>
    public static CodeTypeDeclaration CreateToolsAdapterClass(
      CogToolBlock toolBlock,
      CogToolBlockScriptDescrition desc)
    {
      if (toolBlock.Tools != null && toolBlock.Tools.Count > 0 &&
        ((int)desc.options & (int)(CogScriptGenOptionConstants.AddAccessToTools)) > 0)
      {
        CodeTypeDeclaration codeclass = new CodeTypeDeclaration(TOOLS_TYPE);
        codeclass.IsClass = true;
        codeclass.Members.Add(new CodeMemberField(typeof(CogToolBlock), "mToolBlock"));
        codeclass.Members.Add(CreateAdapterClassConstructor(toolBlock, desc));

        foreach (ICogTool tool in toolBlock.Tools)
        {
          // Check for a valid variable name that will compile.
          if (CogScriptSupport.IsValidVariableName(tool.Name) == false)
          {
            // Alert the user, that this didn't work
            System.Windows.Forms.MessageBox.Show("Warning... Could not create a script property for " + tool.Name + " because " + "\"" + tool.Name + "\"" + " is not a valid .Net variable name.");
          }
          else
          {
            CodeMemberProperty property =
              CreateAdapterMemberProperty(toolBlock, desc, tool.Name, tool.GetType(), "Tools");
            codeclass.Members.Add(property);
          }
        }

        // Enable For Each, by adding enumerator that walks over all tools
        if (((int)desc.options & (int)(CogScriptGenOptionConstants.AddEnumeratorForTools)) > 0)
        {
          // Add support for enumerable class
          codeclass.BaseTypes.Add(typeof(System.Collections.IEnumerable));

          // Add the implementation method
          CodeMemberMethod em = new CodeMemberMethod();
          em.Attributes = (MemberAttributes.Public | MemberAttributes.Final);
          em.Name = "GetEnumerator";
          em.ImplementationTypes.Add(new CodeTypeReference(typeof(System.Collections.IEnumerable)));
          em.ReturnType = new CodeTypeReference(typeof(System.Collections.IEnumerator));
          em.Statements.Add(
            new CodeMethodReturnStatement(
            new CodeMethodInvokeExpression(
            new CodeMethodReferenceExpression(
            new CodePropertyReferenceExpression(
            new CodeFieldReferenceExpression(
            new CodeThisReferenceExpression(), "mToolBlock"), "Tools"), "GetEnumerator"))));
          codeclass.Members.Add(em);
        }
        return codeclass;
      }
      return null;
    }

    /// <summary>
    /// e.g.
    /// public CollectionAdapterTools(CogToolBlock toolBlock)
    /// {
    ///   mToolBlock = toolBlock;
    /// }
    /// </summary>
    public static CodeConstructor CreateAdapterClassConstructor
      (CogToolBlock toolBlock, CogToolBlockScriptDescrition desc)
    {
      CodeConstructor con = new CodeConstructor();
      con.Attributes = MemberAttributes.Public;
      con.Parameters.Add(new CodeParameterDeclarationExpression(toolBlock.GetType(), "toolBlock"));
      con.Statements.Add(
        new CodeAssignStatement(
        new CodeFieldReferenceExpression(
        new CodeThisReferenceExpression(), "mToolBlock"), 
        new CodeArgumentReferenceExpression("toolBlock")));
      return con;
    }

    /// <summary>
    /// e.g.
    /// public System.Int32 Input
    /// {
    ///  get 
    ///  { return (System.Int32)(mToolBlock.Inputs["Input"].Value); }
    ///  set 
    ///  { mToolBlock.Inputs["Input"].Value = value; }
    /// }
    /// </summary>
    /// <param name="toolblock"></param>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <param name="path">"Inputs", "Outputs" or "Tools"</param>
    public static CodeMemberProperty CreateAdapterMemberProperty(
      CogToolBlock toolblock, 
      CogToolBlockScriptDescrition desc,
      string name, 
      System.Type type, 
      string path)
    {
      CodeMemberProperty property = new CodeMemberProperty();
      property.Name = name;
      property.Attributes = (MemberAttributes.Public | MemberAttributes.Final);
      property.Type = new CodeTypeReference(type);

      //  return (System.Int32)(mToolBlock.Inputs["Input"].Value); 
      if(path == "Tools")
      {
        CodeMethodReturnStatement rtnType =
        new CodeMethodReturnStatement(
        new CodeCastExpression(type,
        new CodeArrayIndexerExpression(
        new CodeFieldReferenceExpression(
        new CodeFieldReferenceExpression(
        new CodeThisReferenceExpression(), "mToolBlock"), path),
        new CodePrimitiveExpression(name))));
        
        CodeCatchClause catchClause = new CodeCatchClause("ex",
          new CodeTypeReference("System.Exception"),
        new CodeStatement[] {new CodeThrowExceptionStatement(
          new CodeObjectCreateExpression(typeof(System.Exception),
          new CodeMethodInvokeExpression(
          new CodeTypeReferenceExpression("String"), "Format",
          new CogCodeGetStringExpression(typeof(CogResourceKeys), 
          "RkScritptAdapterMemberAccessError", desc.language), new CodePropertyReferenceExpression(new CodeFieldReferenceExpression(
          new CodeThisReferenceExpression(),"mToolBlock"), "Name"),
          new CodePrimitiveExpression(path + "." + name)), new CodeArgumentReferenceExpression("ex")))});
            
        CodeTryCatchFinallyStatement tryCatchStatement = 
          new CodeTryCatchFinallyStatement(
          new CodeStatement[]{rtnType},
          new CodeCatchClause[]{catchClause});
        property.GetStatements.Add(tryCatchStatement);

      }
      else
      {
        CodeMethodReturnStatement rtnType =
          new CodeMethodReturnStatement(
          new CodeCastExpression(type,
          new CodeFieldReferenceExpression(
          new CodeArrayIndexerExpression(
          new CodeFieldReferenceExpression(
          new CodeFieldReferenceExpression(
          new CodeThisReferenceExpression(), "mToolBlock"), path),
          new CodePrimitiveExpression(name)), "Value")));
        CodeCatchClause catchClause = new CodeCatchClause("ex",
          new CodeTypeReference("System.Exception"),
        new CodeStatement[] {new CodeThrowExceptionStatement(
          new CodeObjectCreateExpression(typeof(System.Exception),
          new CodeMethodInvokeExpression(
          new CodeTypeReferenceExpression("String"), "Format",
          new CogCodeGetStringExpression(typeof(CogResourceKeys), 
          "RkScritptAdapterMemberAccessError", desc.language), new CodePropertyReferenceExpression(new CodeFieldReferenceExpression(
          new CodeThisReferenceExpression(),"mToolBlock"), "Name"),
          new CodePrimitiveExpression(path + "." + name)), new CodeArgumentReferenceExpression("ex")))});
            
        CodeTryCatchFinallyStatement tryCatchStatement = 
          new CodeTryCatchFinallyStatement(
            new CodeStatement[]{rtnType},
            new CodeCatchClause[]{catchClause});
        property.GetStatements.Add(tryCatchStatement);
       
        //if path = "Inputs" then skip generating the set statement
        if(path != "Inputs")
        {
          //  mToolBlock.Outputs["Output"].Value = value;
          property.SetStatements.Add(
            new CodeAssignStatement(
            new CodeFieldReferenceExpression(
            new CodeArrayIndexerExpression(
            new CodeFieldReferenceExpression(
            new CodeFieldReferenceExpression(
            new CodeThisReferenceExpression(), "mToolBlock"), path),
            new CodePrimitiveExpression(name)), "Value"),
            new CodeArgumentReferenceExpression("value")));
        }
      }
      return property;
    }

    public static CodeMemberProperty CreateProperty(string name, string type)
    {
      CodeMemberProperty  property = new CodeMemberProperty();
      property.Name = name;
      property.Attributes = (MemberAttributes.Public | MemberAttributes.Final);
      property.Type = new CodeTypeReference(type);

      // Emit the getter with a reference to the member variable, e.g. mInputs
      property.GetStatements.Add(
        new CodeMethodReturnStatement(
        new CodeFieldReferenceExpression(
        new CodeThisReferenceExpression(), "m" + name)));

      property.Comments.Add(new CodeCommentStatement("<summary>", true));
      property.Comments.Add(new CodeCommentStatement(
        "Access the Tool's " + name + " through an adapter class", true));
      property.Comments.Add(new CodeCommentStatement("</summary>", true));
      return property;
    }

    #endregion

    #region Utility Methods

    /// <summary>
    /// Creates the auto-generated header comment.
    /// </summary>
    public static CodeCommentStatementCollection CreateAutoGeneratedComment(
      CogToolBlock toolBlock,
      CogToolBlockScriptDescrition desc)
    {
      CodeCommentStatementCollection  collection = new CodeCommentStatementCollection();

      // Add top line
      collection.Add(new CodeCommentStatement("------------------------------------------------------------------------------"));
      collection.Add(new CodeCommentStatement("  <auto-generated>"));
      collection.Add(new CodeCommentStatement("     This code was generated by a tool."));
      collection.Add(new CodeCommentStatement("     VisionPro Version: " + Cognex.VisionPro.CogMisc.VisionProReleaseNumber()));
      collection.Add(new CodeCommentStatement("     Generated: " + DateTime.Now.ToString()));
      collection.Add(new CodeCommentStatement("     Name: CogToolBlockScript, Version: 1.0"));
      collection.Add(new CodeCommentStatement("     Options:"));

      // Convert the enum list of flags into a pretty list
      string endlList = EvenSpacedList(" " + desc.options.ToString(), new char[] { ',' }, 64);

      string[] endlArray = endlList.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      foreach (string line in endlArray)
      {
        collection.Add(new CodeCommentStatement("              " + line));
      }

      collection.Add(new CodeCommentStatement(" "));
      collection.Add(new CodeCommentStatement("     Changes to this code below this comment may cause incorrect behavior"));
      collection.Add(new CodeCommentStatement("     and will be lost if the code is regenerated."));

      // Add last lines
      collection.Add(new CodeCommentStatement("  </auto-generated>"));
      collection.Add(new CodeCommentStatement("------------------------------------------------------------------------------"));

      return collection;
    }

    private static string RemoveBlankLines(string inputString)
    {
      StringBuilder sb = new StringBuilder();
      string[] lines = inputString.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
      foreach (string line in lines)
      {
        System.Text.RegularExpressions.Match matchResult =
          System.Text.RegularExpressions.Regex.Match(line, @"\S+");
        if (matchResult.Success)
        {
          sb.AppendLine(line);
        }
      }
      return sb.ToString();
    }

    private static string WrapInAutoGen(CogToolBlock toolBlock,
      CogToolBlockScriptDescrition desc,
      string inputString)
    {
      StringBuilder sb = new StringBuilder();
      CodeCommentStatementCollection comment = CreateAutoGeneratedComment(toolBlock, desc);
      CodeTypeMember member = new CodeTypeMember();
      member.Comments.AddRange(comment);
      sb.AppendLine(CreateSourceFromMember(member, desc.language));
      sb.AppendLine(inputString);

      CodeSnippetCompileUnit dom = new CodeSnippetCompileUnit(sb.ToString());
      dom.StartDirectives.Add(new CodeRegionDirective(
        CodeRegionMode.Start, "auto-generated"));
      dom.EndDirectives.Add(new CodeRegionDirective(
        CodeRegionMode.End, "auto-generated"));
      return CreateSourceFromCompileUnit(dom, desc.language);
    }

    #endregion

    #region Private List Wrap Methods

    /// <summary>
    /// For example if the items are:
    /// String[] items = new String[] { "aaaaa", ".", "752", ".", "0x67", " ", "al", " ", "Y" };
    /// and desiredWidth = 80 then the result would be
    ///  aaaaa .    752 .    0x67 al Y
    ///  
    /// </summary>
    /// <param name="items"></param>
    /// <param name="desiredWidth"></param>
    private static string EvenSpacedList(string[] items, int desiredWidth)
    {
      // Find the widest string, including an additional one char gap
      int widestItem = 0;
      int methColWidth = 0;
      int numOfCols = 0;
      foreach (string s in items)
      {
        if (s.Length > widestItem)
          widestItem = s.Length;
      }
      methColWidth = widestItem + 2;

      numOfCols = desiredWidth / methColWidth;

      // Format all the text in input to maxCols
      StringBuilder formattedText = new StringBuilder();
      int i;

      for (i = 0; i < items.Length; i++)
      {
        int rightPad = methColWidth - (items[i].Length + 1);

        // End of line or only one column
        if (i > 0 && (i % numOfCols == 0))
        {
          formattedText.AppendLine();
        }

        // Name of field
        formattedText.Append(items[i]);
        if (i != items.Length - 1)
          formattedText.Append(",");

        // Padding
        for (int j = 1; j < rightPad; j++)
        {
          formattedText.Append(" ");
        }
      }

      return formattedText.ToString();
    }

    /// <param name="items"></param>
    /// <param name="seperator"></param>
    /// <param name="desiredWidth"></param>
    private static string EvenSpacedList(string items, char[] seperator, int desiredWidth)
    {
      string[] strArray = items.Split(seperator);
      return EvenSpacedList(strArray, desiredWidth);
    }

    private static string EvenSpacedList(string items, char[] seperator)
    {
      string[] strArray = items.Split(seperator);
      return EvenSpacedList(strArray, 80);
    }

    /// <summary>
    /// Assumes string of new line seperated list.
    /// </summary>
    /// <param name="items"></param>
    /// <param name="desiredWidth"></param>
    private static string EvenSpacedList(string items, int desiredWidth)
    {
      return EvenSpacedList(items, System.Environment.NewLine.ToCharArray());
    }

    private static string EvenSpacedList(string items)
    {
      return EvenSpacedList(items, System.Environment.NewLine.ToCharArray());
    }

    #endregion

  } // End of CogScriptGen class.

  } // End of Cognex.VisionPro.Implementation.Internal
