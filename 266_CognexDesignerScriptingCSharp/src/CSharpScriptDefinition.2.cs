namespace Cognex.Designer.Scripting.CSharp
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Functions;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Core.Project;
  using Cognex.Designer.Scripting.CSharp.Internal;
  using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
  using Cognex.Designer.Scripting.Internal;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;
  using ICSharpCode.NRefactory.CSharp;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Threading;

  /// <summary>
  /// A CSharp script definition that provides the ScriptText, Arguments, ReturnType, etc.
  /// </summary>
  [DataContract(Name = "CSharpScriptDefinition")]
  public class CSharpScriptDefinition : IEncryptableScriptDefinition
  {
    private static readonly ILogger logger = LogManager.GetLogger(typeof(CSharpScriptDefinition));

    private readonly IRegister locator = Locator.Current.GetInstance<IRegister>();

    private readonly List<ScriptObjectReference> referencedComponents = new List<ScriptObjectReference>();

    /// <summary>
    /// TypeService used to get types
    /// </summary>
    private readonly ICSharpTypeProvider typeService;

    private ArgumentDescriptor[] arguments;

    /// <summary>
    /// The cached line count
    /// </summary>
    private int cachedLineCount;

    /// <summary>
    /// The reference list
    /// </summary>
    private ScriptReferenceList references;

    /// <summary>
    /// The return type Id
    /// </summary>
    private string returnTypeId;

    /// <summary>
    /// The script text
    /// </summary>
    private string[] scriptText;

    /// <summary>
    /// The system imports
    /// </summary>
    private string[] systemImports;

    /// <summary>
    /// The Referenced components changed event handler.
    /// </summary>
    private EventHandler referencedComponentsChanged;

    /// <summary>
    /// The references list changed event handler.
    /// </summary>
    private EventHandler referencesChanged;

    /// <summary>
    /// Internal name of the current script objects
    /// </summary>
    private readonly string scriptingHandle;

    /// <summary>
    /// The return type
    /// </summary>
    private Type returnType;

    /// <summary>
    /// The user-defined namespaces that will form this document's using statements.
    /// </summary>
    private List<string> usingStatements;

    private string securityKey;

    /// <summary>
    /// Initializes a new instance of the <see cref="CSharpScriptDefinition"/> class.
    /// </summary>
    /// <param name="typeService">The type service.</param>
    public CSharpScriptDefinition(ICSharpTypeProvider typeService)
    {
      this.typeService = typeService;
      this.returnTypeId = "System.Void";
      this.systemImports = new string[]
                               {
                                 "Cognex = Cognex.VisionPro",
                                 "System", "System.Collections.Generic", "System.Linq", "System.Text",
                                 "System.Threading.Tasks", "System.Drawing", "System.Drawing.Imaging",
                                 "System.Runtime.InteropServices",
                                 "System.IO", "System.Diagnostics", "System.IntPtr", "System.Runtime.CompilerServices"
                               };
      this.scriptText = new string[0];
      this.scriptingHandle = "CSharp_ScriptingHandle_" + Guid.NewGuid().ToString("N");
      this.referencedComponents = new List<ScriptObjectReference>();
      this.references = new ScriptReferenceList(ScriptReferenceResolver.NonRemoveableReferences);
      this.UsingStatements = new List<string>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CSharpScriptDefinition"/> class.
    /// </summary>
    /// <param name="typeService">The type service.</param>
    /// <param name="other">The other.</param>
    public CSharpScriptDefinition(ICSharpTypeProvider typeService, CSharpScriptDefinition other) : this(typeService)
    {
      this.CopyFrom(other);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CSharpScriptDefinition"/> class.
    /// </summary>
    /// <param name="typeService">The type service.</param>
    /// <param name="scriptPoint">The script point.</param>
    public CSharpScriptDefinition(ICSharpTypeProvider typeService, ScriptablePoint scriptPoint)
      : this(typeService)
    {
      this.SetDefaults(scriptPoint);
    }

    /// <summary>
    /// Notifies when a change has been made to the referenced component list
    /// </summary>
    public event EventHandler ReferencedComponentsChanged
    {
      add
      {
        EventHandler handler;
        EventHandler current = this.referencedComponentsChanged;
        do
        {
          handler = current;
          EventHandler event2 = (EventHandler)Delegate.Combine(handler, value);
          current = Interlocked.CompareExchange(ref this.referencedComponentsChanged, event2, handler);
        }
        while (current != handler);
      }

      remove
      {
        EventHandler handler;
        EventHandler current = this.referencedComponentsChanged;
        do
        {
          handler = current;
          EventHandler event2 = (EventHandler)Delegate.Remove(handler, value);
          current = Interlocked.CompareExchange(ref this.referencedComponentsChanged, event2, handler);
        }
        while (current != handler);
      }
    }

    /// <summary>
    /// Notifies when a change has been made to the reference list
    /// </summary>
    public event EventHandler ReferencesChanged
    {
      add
      {
        EventHandler handler;
        EventHandler current = this.referencesChanged;
        do
        {
          handler = current;
          EventHandler event2 = (EventHandler)Delegate.Combine(handler, value);
          current = Interlocked.CompareExchange(ref this.referencesChanged, event2, handler);
        }
        while (current != handler);
      }

      remove
      {
        EventHandler handler;
        EventHandler current = this.referencesChanged;
        do
        {
          handler = current;
          EventHandler event2 = (EventHandler)Delegate.Remove(handler, value);
          current = Interlocked.CompareExchange(ref this.referencesChanged, event2, handler);
        }
        while (current != handler);
      }
    }

    /// <summary>
    /// Gets or sets the params.
    /// </summary>
    [DataMember]
    public ArgumentDescriptor[] Arguments
    {
      get
      {
        return this.arguments ?? (this.arguments = new ArgumentDescriptor[] { });
      }

      set
      {
        this.arguments = value;
        FilterUnsupportedArguments(this.arguments);
      }
    }

    /// <summary>
    /// Gets the auto generated line count.
    /// </summary>
    /// <value>The auto generated line count.</value>
    public int AutoGeneratedLineCount
    {
      get
      {
        return this.cachedLineCount <= 0 ?
            this.GetAllUsings().Count() + this.Arguments.Length + 9 :
            this.cachedLineCount;
      }
    }

    /// <summary>
    /// Gets the name of the class.
    /// </summary>
    /// <value>The name of the class.</value>
    public string ClassName => this.scriptingHandle;

    /// <summary>
    /// Gets the language.
    /// </summary>
    /// <value>The language.</value>
    public string Language => "C#";

    /// <summary>
    /// Gets or sets the referenced components.
    /// </summary>
    /// <value>The referenced components.</value>
    [DataMember]
    public ScriptObjectReference[] ReferencedComponents
    {
      get
      {
        return this.referencedComponents.ToArray();
      }

      set
      {
        this.Clean();
        if (value != null)
        {
          ScriptObjectReference[] refs = value;
          int i = 0;
          while (i < refs.Length)
          {
            ScriptObjectReference reference1 = refs[i];
            this.referencedComponents.Add(reference1);
            i++;
          }

          this.OnReferencedComponentsChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the references.
    /// </summary>
    /// <value>The references.</value>
    [DataMember]
    [Editable(EditableState.Always)]
    [DisplayName(typeof(Properties.Resources), "References")]
    [TypeEditor("scriptreferences")]
    [Category(typeof(Properties.Resources), "Common")]
    public ScriptReferenceList References
    {
      get
      {
        return this.references;
      }

      set
      {
        this.references = new ScriptReferenceList((IEnumerable<string>)value);
        this.OnReferencesChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets or sets the type of the return.
    /// </summary>
    /// <value>The type of the return.</value>
    public Type ReturnType
    {
      get
      {
        return this.returnType;
      }

      set
      {
        this.returnType = value;
      }
    }

    /// <summary>
    /// Gets or sets the id of the return type.
    /// </summary>
    /// <value>The id of the return type.</value>
    [DataMember]
    public string ReturnTypeId
    {
      get
      {
        string result;
        if (this.ReturnType != null && this.ReturnType != typeof(UnsupportedType))
        {
          result = SystemTypeResolver.TypeToName(this.ReturnType);
        }
        else
        {
          result = this.returnTypeId;
        }

        return result;
      }

      set
      {
        this.returnTypeId = value ?? "System.Void";
        try
        {
          this.ReturnType = SystemTypeResolver.TypeFromName(this.returnTypeId);
        }
        catch (Exception ex)
        {
          logger.DebugException("Unable to get type from returnTypeId", ex);
          this.ReturnType = typeof(UnsupportedType);
        }
      }
    }

    /// <summary>
    /// Gets or sets the script text.
    /// </summary>
    /// <value>The script text.</value>
    [DataMember]
    public string[] ScriptText
    {
      get
      {
        return this.scriptText;
      }

      set
      {
        this.scriptText = value;
      }
    }

    /// <summary>
    /// Gets or sets the security key.
    /// </summary>
    /// <value>The security key.</value>
    [DataMember]
    public string SecurityKey
    {
        get { return this.securityKey; }
        set { this.securityKey = value; }
    }

	/// <summary>
	/// Gets or sets the using statements.
	/// </summary>
	[DataMember]
    [Editable(EditableState.Always)]
    [DisplayName(typeof(Properties.Resources), "Using")]
    [TypeEditor("simplecollection", typeof(string))]
    [Category(typeof(Properties.Resources), "Code")]
    public List<string> UsingStatements
    {
      get
      {
        return this.usingStatements;
      }

      set
      {
        this.usingStatements = value;
      }
    }

    /// <summary>
    /// Gets the security key from the password
    /// </summary>
    /// <param name="password">the password</param>
    /// <returns>The security key</returns>
    public string GetSecurityKey(string password)
    {
      return password;
    }

    /// <summary>
    /// Encrypts a script definition using the supplied key.
    /// </summary>
    /// <param name="password">The key to encrypt the definition with.</param>
    public void Encrypt(string password)
    {
      this.SecurityKey = this.GetToken(password);
    }

    /// <summary>
    /// Decryptes a script definition using the supplied key.
    /// </summary>
    /// <param name="password">The key to decrypt the definition with.</param>
    public void Decrypt(string password)
    {
    }

    /// <summary>
    /// Verifies the password of the object.
    /// </summary>
    /// <returns>true if correct, otherwise false.</returns>
    public bool IsPasswordValid(string password)
    {
      return string.Equals(this.SecurityKey, this.GetToken(password));
    }

    private string GetToken(string message)
    {
      return Locator.Current.GetInstance<ITokenGenerator>().GenerateToken(message);
    }

    public void RestoreContent(string password)
    {

    }

    /// <summary>
    /// Cleans this instance.
    /// </summary>
    public void Clean()
    {
      foreach (var current in this.referencedComponents)
      {
        current.Disconnect();
      }

      this.referencedComponents.Clear();
      this.OnReferencedComponentsChanged();
    }

    /// <summary>
    /// Compiles this instance.
    /// </summary>
    /// <returns>An IScriptObject containing the compiled source code for the defined object.</returns>
    public IScriptObject Compile(ref ScriptCompileError[] errors)
    {
        var toReturn = CSharpCompiler.CompileScript(this, out errors);
        if (errors != null && errors.Length > 0)
        {
            CSharpCompiler.ModifyErrorMessages(errors, this.AutoGeneratedLineCount);
        }

        return toReturn;
    }

    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    /// <returns>The copy.</returns>
    public IScriptDefinition Copy()
    {
      var result = new CSharpScriptDefinition(this.typeService, this);
      return result;
    }

    /// <summary>
    /// Gets all the usings defined as defaults, plus the user's using statements
    /// and the default usings of the script service.
    /// </summary>
    /// <returns>All the using statements needed to compile.</returns>
    public IEnumerable<string> GetAllUsings()
    {
      var toReturn = new List<string>();
      toReturn.AddRange(this.systemImports);
      toReturn.AddRange(this.UsingStatements.Select(u => u.Trim().Replace("using ", "").TrimEnd(';')));

      var service = (CSharpScriptService)Host.Register.GetComponent("CSharp");
      if (service?.Settings?.DefaultUsings != null)
      {
        toReturn.AddRange(service.Settings.DefaultUsings);
      }

      return toReturn.Distinct(StringComparer.Ordinal);
    }

    /// <summary>
    /// Gets the "as-compiled" version of the script by protecting the user's script with its respective wrappers and returns it.
    /// </summary>
    /// <param name="errors">The List of compile errors to fill, if needed</param>
    /// <returns>The code to compile, or null if it could not be generated.</returns>
    public string GetCompileCode(out List<ScriptCompileError> errors)
    {
      errors = new List<ScriptCompileError>();
      using (var scriptCodeGenerator = new ScriptAstCompileCodeGenerator(ScriptAstCompileCodeGenerator.GetDefinitionCode(ScriptUtilities.LinesToText(this.ScriptText), this.ClassName, this.Arguments, this.ReturnType, this.GetAllUsings(), out this.cachedLineCount), this.ReferencedComponents))
      {
        string toReturn = null;
        try
        {
          toReturn = scriptCodeGenerator.GetCompileCode();
        }
        catch (CSharpScriptException ex)
        {
          // turn the exception into a compile error
          var error = new ScriptCompileError
                      {
                        ColumnNumber = ex.ErrorLocation.Column,
                        ErrorText = ex.Message,
                        LineNumber = ex.ErrorLocation.Line
                      };

          // add the error
          errors.Add(error);
        }

        return toReturn;
      }
    }

    /// <summary>
    /// Detects if this instances contents has changed when compared to the other.
    /// </summary>
    /// <param name="other">The object to compare against.</param>
    /// <returns>True if the content changed, otherwise false.</returns>
    public bool HasChanged(IScriptDefinition other)
    {
      if (other == null)
      {
        return true;
      }

      if (!ScriptUtilities.Compare(this.ScriptText, other.ScriptText))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Refreshes the name of the objects.
    /// </summary>
    [Obsolete("Please use RefreshObjectNames instead.", true)]
    public void RefeshObjectNames()
    {
      this.RefreshObjectNames();
    }

    /// <summary>
    /// Refreshes the name of the objects.
    /// </summary>
    /// <returns>Count of Objects Refreshed</returns>
    public int RefreshObjectNames()
    {
      // associate old and new names
      var nameAssociations = new Dictionary<string, string>();

      var scriptAstCached = new ScriptAstCached(
                                                ScriptUtilities.LinesToText(this.ScriptText), true, this.ReferencedComponents);

      // foreach referenced component, grab the new handle
      // only update if we don't already have an entry - otherwise we overwrite the first entry
      foreach (ScriptObjectReference item in scriptAstCached.CachedReferences)
      {
        // skip references without a handle
        if (item.Handle == null)
        {
          continue;
        }

        // check if we already need to correct for this variable
        // if we don't have this item and the names differ
        if (!nameAssociations.ContainsKey(item.OriginalName) &&
              string.Compare(item.Handle.Name, item.OriginalName, StringComparison.Ordinal) != 0)
        {
          // associate the original name with the new name
          nameAssociations.Add(item.OriginalName, item.Handle.Name);
        }
      }

      // if we need to correct for stale variable references
      if (nameAssociations.Count > 0)
      {
        // parse through the cached script body manually correcting the variable names with their handle values
        scriptAstCached.ReplaceText(nameAssociations.Keys.ToArray(), nameAssociations.Values.ToArray());

        // translate the text to the array and cache it
        this.MakeCopyFrom(ScriptUtilities.TextToLines(scriptAstCached.GetScriptBody()));
      }

      scriptAstCached.Dispose();

      // return the number of retargeted variables
      return nameAssociations.Count;
    }

    /// <summary>
    /// Replaces the references.
    /// </summary>
    /// <param name="oldReferences">The old references.</param>
    /// <param name="newReferences">The new references.</param>
    public void ReplaceReferences(string[] oldReferences, string[] newReferences)
    {
      using (var ast = new ScriptAstCached(
                                          ScriptUtilities.LinesToText(this.ScriptText), true, this.ReferencedComponents))
      {
        ast.ReplaceText(oldReferences, newReferences);
        this.MakeCopyFrom(ScriptUtilities.TextToLines(ast.GetScriptBody()));
      }

      this.UpdateReferencedComponents();
    }

    /// <summary>
    /// Updates the referenced components.
    /// </summary>
    public void UpdateReferencedComponents()
    {
      var ast = new ScriptAstActive(
                                    ScriptUtilities.LinesToText(this.ScriptText), true);

      this.Clean();

      ast.Traverse(
        delegate (AstNode node)
        {
          // add the referenced object to the specified hash
          string originalName = ScriptAstUtilities.GetDesignerComponentName(node);

          var objectRef = new ScriptObjectReference
          {
            OriginalName = originalName,
            Type = SyntaxSegmentType.Unknown
          };

          // grab the handle of the referenced object if known
          ScriptUtilities.FillReference(this.locator, objectRef);

          // if we don't know anything about this object
          if (objectRef.Type == SyntaxSegmentType.Unknown)
          {
            // don't return it as it is not known
            return;
          }

          // line number offset by first line
          objectRef.LineNumber = node.StartLocation.Line - ast.GetLineOffset();
          objectRef.StartIndex = node.StartLocation.Column;
          objectRef.EndIndex = node.EndLocation.Column;

          // add this component as the one to reference
          this.referencedComponents.Add(objectRef);
        });

      ast.GetDesignerNodes();

      this.OnReferencedComponentsChanged();
    }

    /// <summary>
    /// Metadatas the deserialize done.
    /// </summary>
    /// <param name="context">The context.</param>
    [OnSerializing]
    private void MetadataDeserializeDone(StreamingContext context)
    {
      // if we renumber or update references we have to update the reference list
      if (this.RefreshObjectNames() > 0)
      {
        this.UpdateReferencedComponents();
      }
    }

    /// <summary>
    /// Filters the unsupported arguments.
    /// </summary>
    /// <param name="arguments">The arguments.</param>
    private static void FilterUnsupportedArguments(ArgumentDescriptor[] arguments)
    {
      if (arguments != null)
      {
        for (int i = 0; i < arguments.Length; i++)
        {
          ArgumentDescriptor argument = arguments[i];
          if (argument.Type == null)
          {
            argument.Type = typeof(UnsupportedType);
          }
        }
      }
    }

    /// <summary>
    /// Checks the store resources.
    /// </summary>
    /// <param name="scriptPoint">The script point.</param>
    /// <param name="assemblyDefinition">The assembly definition.</param>
    private void AddStoreResources(ScriptablePoint scriptPoint, CustomAssemblyDefinition assemblyDefinition)
    {
      var assemblyPath = assemblyDefinition.IsExternal ? assemblyDefinition.AssemblyPath : assemblyDefinition.AssemblyDllFileName;

      bool alreadyReferenced =
        (scriptPoint.DefaultReferences != null &&
         scriptPoint.DefaultReferences.Any(p => p.Equals(
           assemblyPath,
           StringComparison.InvariantCultureIgnoreCase))) ||
        ScriptReferenceResolver.ProjectReferences.Any(
          p => p.Equals(
            assemblyPath,
            StringComparison.InvariantCultureIgnoreCase));

      if (alreadyReferenced)
      {
        return;
      }

      if (this.References == null)
      {
        this.References = new ScriptReferenceList(new string[] { });
      }

      this.References.Add(assemblyPath);
    }

    /// <summary>
    /// Called when referenced components changed.
    /// </summary>
    protected virtual void OnReferencedComponentsChanged()
    {
      var handler = this.referencedComponentsChanged;
      if (handler == null)
      {
        return;
      }

      handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// Copies from.
    /// </summary>
    /// <param name="other">The other.</param>
    private void CopyFrom(CSharpScriptDefinition other)
    {
      this.Arguments = other.Arguments;
      this.ReturnType = other.ReturnType;
      this.returnTypeId = other.returnTypeId;
      this.UsingStatements.AddRange(other.UsingStatements);
      this.References.AddRange(other.References);
      this.referencedComponents.AddRange(other.referencedComponents);
      this.SecurityKey = other.SecurityKey;
      this.ScriptText = other.ScriptText;
    }

    /// <summary>
    /// Sets the defaults.
    /// </summary>
    /// <param name="scriptPoint">The script point.</param>
    private void SetDefaults(ScriptablePoint scriptPoint)
    {
        this.Arguments = scriptPoint.Arguments;
        this.ReturnType = scriptPoint.ReturnType;

        if (scriptPoint.DefaultReferences != null)
        {
            this.References.AddRange(scriptPoint.DefaultReferences);
        }

        if (scriptPoint.Arguments != null)
        {
            var args = scriptPoint.Arguments;
            for (var i = 0; i < args.Length; i++)
            {
                var argument = args[i];
                CustomAssemblyDefinition assembly = this.typeService.RegisteredAssemblies.FirstOrDefault(
                    p => p.FullName == argument.Type.Assembly.GetName().FullName);
                if (assembly != null)
                {
                    this.AddStoreResources(scriptPoint, assembly);
                }
            }
        }

        if (this.ReturnType != null)
        {
            var assembly = this.typeService.RegisteredAssemblies.FirstOrDefault(p => p.FullName == this.ReturnType.Assembly.GetName().FullName) ;
            if (assembly != null)
            {
                this.AddStoreResources(scriptPoint, assembly);
            }
        }

        if (scriptPoint.DefaultImports != null)
        {
            this.UsingStatements.AddRange(scriptPoint.DefaultImports);
        }

        this.ScriptText = scriptPoint.DefaultCode;
    }

    /// <summary>
    /// Called when references list changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnReferencesChanged(object sender, EventArgs e)
    {
      var handler = this.referencesChanged;
      if (handler == null)
      {
        return;
      }

      handler(sender, e);
    }

    /// <summary>
    /// Makes the copy from.
    /// </summary>
    /// <param name="code">The code.</param>
    private void MakeCopyFrom(string[] code)
    {
      this.ScriptText = code;
    }
  }
}
