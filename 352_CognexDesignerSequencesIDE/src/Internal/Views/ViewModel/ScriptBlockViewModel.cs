/*
 * Displays a script block by loading its "Sequence" script definition and exposing the text as a
 * short preview and a longer expanded form, along with its language and line count. Update moves
 * the ScriptsModified listener from the previously tracked block to the current Model, reloads the
 * definition and announces every derived text property. Each ScriptsModified event runs that
 * Update again. IsScriptTextExpanded is view state kept here and notified on every set, even when
 * the value is unchanged.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ScriptBlockViewModel), typeof(ScriptBlock))]
  [Shared]
  public class ScriptBlockViewModel : BlockViewModel<ScriptBlock>
  {
    /// <summary>
    /// Block the ScriptsModified handler is currently attached to, kept so Update can detach it
    /// before moving to a new Model.
    /// </summary>
    private ScriptBlock blockModel;
    private IScriptDefinition scriptDefinition = null;
    private bool isScriptTextExpanded = false;

    public ScriptBlockViewModel()
    : this(null)
    {
    }

    public ScriptBlockViewModel(ScriptBlock model)
    : base(model)
    {
      Model = model;
    }

    public string ScriptLanguage
    {
      get
      {
        return this.scriptDefinition?.Language;
      }
    }

    /// <summary>
    /// Preview limited to five lines of 30 characters each; ScriptText allows 30 lines of 255.
    /// </summary>
    public string ScriptCroppedText
    {
      get
      {
        return GetText(30, 5);
      }
    }

    public string ScriptText
    {
      get
      {
        return this.GetText(255, 30);
      }
    }

    /// <summary>
    /// Takes the first numLines lines and cuts each to lineLength characters; for example, 8 lines
    /// of 40 characters with (30, 5) give 5 lines of 30. A missing definition or text that is only
    /// whitespace yields three lines of 30 spaces instead, regardless of the limits.
    /// </summary>
    private string GetText(int lineLength, int numLines)
    {
      if (this.scriptDefinition?.ScriptText == null)
      {
        return (new string(' ', 30) + Environment.NewLine + new string(' ', 30) + Environment.NewLine + new string(' ', 30) + Environment.NewLine);
      }

      int numLinesInDefinition = Math.Min(this.scriptDefinition.ScriptText.Length, numLines);
      var scriptTextList = new System.Collections.Generic.List<string>();
      for (int i = 0; i < numLinesInDefinition; i++)
      {
        scriptTextList.Add(this.scriptDefinition.ScriptText[i].Substring(0, Math.Min(this.scriptDefinition.ScriptText[i].Length, lineLength)));
      }

      if(string.Join(Environment.NewLine, this.scriptDefinition.ScriptText).Trim().Length == 0)
      { 
        return (new string(' ', 30) + Environment.NewLine + new string(' ', 30) + Environment.NewLine + new string(' ', 30) + Environment.NewLine);
      }
      else
      {
        return string.Join(Environment.NewLine, scriptTextList.ToArray());
      }
    }

    public bool IsScriptTextExpanded
    {
      get
      {
        return this.isScriptTextExpanded;
      }

      set
      {
        this.isScriptTextExpanded = value;
        this.OnPropertyChanged("IsScriptTextExpanded");
      }
    }

    public int LineCount
    {
      get
      {
        return this.scriptDefinition?.ScriptText?.Length ?? 0;
      }
    }

    public override ImageSource Icon
    {
      get
      {
        return AssemblyResourceLoader.GetImage("Cognex.Designer.Sequences.IDE.Resources.icons.sequences_ui.builtin_nodes.script.svg", typeof(BlockViewModel<>).Assembly);
      }
    }

    public override Color BackgroundColor
    {
      get
      {
        return (Color)ColorConverter.ConvertFromString("#ff7fdbb3");
      }
    }

    /// <summary>
    /// The handler is detached from the old block before it is attached to the new one, so
    /// switching blocks leaves a single subscription.
    /// </summary>
    protected override void Update()
    {
      base.Update();

      if (this.blockModel != null)
      {
        blockModel.ScriptsModified -= this.On_Block_ParentChanged;
      }

      this.blockModel = this.Model;
      if (this.blockModel != null)
      {
        this.blockModel.ScriptsModified += this.On_Block_ParentChanged;
      }

      this.scriptDefinition = this.Model?.GetDefinition("Sequence");
      this.OnPropertyChanged("ScriptText");
      this.OnPropertyChanged("ScriptCroppedText");
      this.OnPropertyChanged("ScriptLanguage");
      this.OnPropertyChanged("LineCount");
    }

    private void On_Block_ParentChanged(object sender, ScriptReferenceModifiedEventArgs e)
    {
      this.Update();
    }
  }
}
