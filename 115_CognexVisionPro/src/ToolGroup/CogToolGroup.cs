/*
 * Holds and runs a collection of child tools, and can force a garbage collection every so many
 * runs. It also converts a legacy COM tool group into a .NET one. Upgrade walks the COM group by
 * late-bound reflection: it converts each child through CogPersistUtility and copies the child's
 * name and enabled state. It then calls UpgradeTerminals for each tool, which uses
 * GetCOMTerminalData, UpgradeToNetTerminals and PurgeBogusPaths to set the tool's terminals and
 * build maps from COM paths to new paths. Only after every tool's maps exist does it read the
 * links through GetCOMLinksToDestinationTool and turn each link into a data binding. Items that
 * cannot be carried over are appended to ToolGroupUpgradeError.txt in the current directory and
 * reported in a message box.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Resources;

namespace Cognex.VisionPro.ToolGroup;

#nullable disable

/// <summary>
/// A tool that gives the capability to run other tools.
/// </summary>
[Editor("Cognex.VisionPro.ToolGroup.CogToolGroupEditV2, Cognex.VisionPro.ToolGroup.Controls, Version=91.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogToolNode("Cognex.VisionPro.ToolGroup.Implementation.Internal.CogToolGroupNode, Cognex.VisionPro.ToolGroup.Controls, Version=91.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
[CogToolOwnsTerminals]
[Serializable]
public class CogToolGroup : CogUserTool, ICogQueryContainerSupport, IDaltaVanUpgradeOnLoad
{
  /// <summary>
  /// Change flags passed to OnChanged are single bits: 256, 512 and 1024 each mark one property of
  /// this class, and SfNextSf holds the next bit, 2048, for a derived class to start from.
  /// </summary>
  private const long Sf0 = 256L;
  public const long SfGarbageCollectionEnabled = 256L;
  public const long SfGarbageCollectionFrequency = 512L;
  public const long SfScriptData = 1024L;
  protected const long SfNextSf = 2048L;
  /// <summary>
  /// Default number of runs between forced collections; it matches the DefaultValue on
  /// GarbageCollectionFrequency.
  /// </summary>
  private const int _defaultGarbageCollectionFrequency = 15;
  private bool _garbageCollectionEnabled;
  /// <summary>
  /// Runs completed since the last forced collection; it is reset to zero on each collection and
  /// whenever GarbageCollectionEnabled actually changes.
  /// </summary>
  private int _runsSinceGC;
  private int _garbageCollectionFrequency = 15;

  /// <summary>
  /// Re-exposes the inherited collection so it shows in property grids, and so designer
  /// serialization writes its contents rather than the reference.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [CogFilterThreshold(CogFilterThresholdConstants.IntermediateUsage)]
  public CogToolCollection Tools => base.Tools;

  /// <summary>
  /// Holds the tools marked disabled; Upgrade adds a tool here when the COM group reports it as not
  /// enabled.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public CogToolCollection DisabledTools => base.DisabledTools;

  public bool GarbageCollectionEnabled
  {
    get => this._garbageCollectionEnabled;
    set
    {
      // Returning early on an unchanged value keeps the counter and avoids a change notification.
      // A real change restarts the count, so the next collection is a full interval away.
      if (value == this._garbageCollectionEnabled)
        return;
      this._garbageCollectionEnabled = value;
      this._runsSinceGC = 0;
      this.OnChanged(256L /*0x0100*/);
    }
  }

  [DefaultValue(15)]
  public int GarbageCollectionFrequency
  {
    get => this._garbageCollectionFrequency;
    set
    {
      // There is no range or equality check, so every assignment raises a change. A value of zero
      // or less makes OnRan collect after every run, because the counter is at least 1 when it is
      // compared.
      this._garbageCollectionFrequency = value;
      this.OnChanged(512L /*0x0200*/);
    }
  }

  public CogDictionary ScriptData => this.GetScriptData();

  /// <summary>Constructs an instance of 
  ///    <see cref="CogToolGroup" />
  ///.</summary>
  public CogToolGroup()
  {
  }

  public CogToolGroup(CogToolGroup other)
    : base((CogUserTool) other)
  {
  }

  protected CogToolGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
  {
  }

  /// <summary>
  /// The clone is built by the copy constructor, so it carries whatever CogUserTool's copy
  /// constructor transfers.
  /// </summary>
  protected override object Clone() => (object) new CogToolGroup(this);

  protected override CogToolResultConstants InternalRun(ref string message) => base.InternalRun(ref message);

  protected override void OnRan()
  {
    // Runs are counted only while collection is enabled. For example, with a frequency of 15, runs
    // 1 to 14 only increment the counter; run 15 reaches 15 >= 15, calls GC.Collect and resets the
    // counter to 0.
    if (this._garbageCollectionEnabled)
    {
      CogToolGroup cogToolGroup = this;
      int runs = cogToolGroup._runsSinceGC + 1;
      cogToolGroup._runsSinceGC = runs;
      if (runs >= this._garbageCollectionFrequency)
      {
        GC.Collect();
        this._runsSinceGC = 0;
      }
    }
    // The base notification runs after any collection, whether collection is enabled or not.
    base.OnRan();
  }

  bool ICogQueryContainerSupport.IsSupported(FileInfo candidateItem)
  {
    // Accepts a file unless its name starts with "cogjob" in any letter case, so "CogJobA" is
    // rejected and "MyTools" is accepted.
    return !((FileSystemInfo) candidateItem).Name.ToLower().StartsWith("cogjob");
  }

  /// <summary>
  /// Builds a new group from a COM tool group given as an IUnknown pointer, using objURT to map COM
  /// pointers to their upgraded objects. The reference on ComObj is released in the finally block
  /// whether or not the conversion succeeds.
  /// </summary>
  public object Upgrade(IntPtr ComObj, Hashtable objURT)
  {
    CogToolGroup cogToolGroup = new CogToolGroup();
    // The new group is registered under its COM pointer before any child is converted; a pointer
    // already in objURT makes Hashtable.Add throw ArgumentException.
    objURT.Add((object) ComObj, (object) cogToolGroup);
    object comGroup = Marshal.GetObjectForIUnknown(ComObj);
    try
    {
      if (comGroup == null)
        throw new ApplicationException(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade11"));
      Type comType = comGroup.GetType();
      // The child count and each child are read by late binding, because the COM group is only
      // known here as an object.
      int toolCount = (int) comType.InvokeMember("Count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[0]);
      Hashtable comToNetTools = new Hashtable();
      for (int index = 0; index < toolCount; ++index)
      {
        // ptr stays zero when Item returns null, and the try block turns that into the RkUpgrade12
        // error.
        IntPtr ptr = IntPtr.Zero;
        object comTool = comType.InvokeMember("Item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[1]
        {
          (object) index
        });
        // GetIUnknownForObject adds a reference, which the finally block releases once this child
        // is done.
        if (comTool != null)
          ptr = Marshal.GetIUnknownForObject(comTool);
        // An exception for one child ends work on that child only. Steps already done, such as
        // adding it to Tools, stay in place, and the loop moves on to the next index.
        try
        {
          if (ptr == IntPtr.Zero)
            throw new ApplicationException(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade12"));
          if (!(CogPersistUtility.UpgradeOrMarshalCOMObject(ptr, objURT) is ICogTool cogTool))
            throw new ApplicationException(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade13"));
          cogTool.Name = (string) comTool.GetType().InvokeMember("ToolName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comTool, new object[0]);
          cogToolGroup.Tools.Add(cogTool);
          // comToNetTools keys each COM tool object to its new tool; both later passes run over
          // it.
          comToNetTools.Add(comTool, (object) cogTool);
          // Enabled is an indexed property of the group, read with the child's index rather than
          // from the child itself.
          bool enabled = (bool) comType.InvokeMember("Enabled", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[1]
          {
            (object) index
          });
          if (!enabled)
            cogToolGroup.DisabledTools.Add(cogTool);
        }
        catch
        {
        }
        finally
        {
          if (ptr != IntPtr.Zero)
            Marshal.Release(ptr);
        }
      }
      cogToolGroup.Name = (string) comType.InvokeMember("ToolName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[0]);
      // Two passes run over comToNetTools. The first builds every tool's terminal maps. The second
      // needs a source tool's output map and a destination tool's input map together, so it cannot
      // start until all the maps exist.
      Hashtable inputPathMaps = new Hashtable();
      Hashtable outputPathMaps = new Hashtable();
      IDictionaryEnumerator dictionaryEnumerator = comToNetTools.GetEnumerator();
      while (dictionaryEnumerator.MoveNext())
      {
        object key = dictionaryEnumerator.Key;
        ICogTool newTool = (ICogTool) dictionaryEnumerator.Value;
        StringDictionary inputPathMap = new StringDictionary();
        StringDictionary outputPathMap = new StringDictionary();
        // The maps are stored before UpgradeTerminals runs, so a tool whose terminal upgrade
        // throws still has a map, and later lookups in it return null instead of failing.
        inputPathMaps[(object) newTool] = (object) inputPathMap;
        outputPathMaps[(object) newTool] = (object) outputPathMap;
        try
        {
          this.UpgradeTerminals(key, newTool, inputPathMap, outputPathMap);
        }
        catch
        {
        }
      }
      // Reset restarts the Hashtable enumeration for the second pass over the same tools.
      dictionaryEnumerator.Reset();
      while (dictionaryEnumerator.MoveNext())
      {
        object key = dictionaryEnumerator.Key;
        ICogTool destTool = (ICogTool) dictionaryEnumerator.Value;
        string destToolName = (string) key.GetType().InvokeMember("ToolName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, key, new object[0]);
        // Each link is an array of source tool name, source COM path, destination tool name and
        // destination COM path.
        string[][] linksToDestinationTool = this.GetCOMLinksToDestinationTool(destToolName, comGroup);
        for (int index = 0; index < linksToDestinationTool.Length; ++index)
        {
          string[] link = linksToDestinationTool[index];
          string toolName = link[0];
          // Links whose source tool is not in Tools are skipped.
          if (!cogToolGroup.Tools.Contains(toolName))
            continue;
          ICogTool sourceTool = cogToolGroup.Tools[toolName];
          StringDictionary sourceOutputPaths = (StringDictionary) outputPathMaps[(object) sourceTool];
          // The link's COM paths are looked up in the maps UpgradeTerminals built. A null or empty
          // entry means that terminal was not converted, and the link is dropped.
          string sourcePath = sourceOutputPaths[link[1]];
          if (sourcePath != null && sourcePath != "")
          {
            StringDictionary destInputPaths = (StringDictionary) inputPathMaps[(object) destTool];
            string destPath = destInputPaths[link[3]];
            // The binding is added on the destination tool: its input property path is bound to
            // the source tool's output path, and both paths are converted from member-info form to
            // property-descriptor form.
            if (destPath != null && destPath != "")
              destTool.DataBindings.Add(CogToolTerminals.ConvertMemberInfoPathToPropertyDescriptorPath((object) destTool, destPath), (object) sourceTool, CogToolTerminals.ConvertMemberInfoPathToPropertyDescriptorPath((object) sourceTool, sourcePath));
          }
        }
      }
      // AbortRunOnToolFailure is copied directly. The reject and warn analyses are only counted,
      // not carried over.
      cogToolGroup.AbortRunOnToolFailure = (bool) comType.InvokeMember("AbortRunOnToolFailure", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[0]);
      object rejectAnalysis = comType.InvokeMember("ResultsRejectAnalysis", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[0]);
      int rejectCount = (int) rejectAnalysis.GetType().InvokeMember("Count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, rejectAnalysis, new object[0]);
      object warnAnalysis = comType.InvokeMember("ResultsWarnAnalysis", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[0]);
      int warnCount = (int) warnAnalysis.GetType().InvokeMember("Count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, warnAnalysis, new object[0]);
      // If either analysis list has entries, a timestamped line is appended to the error file and
      // a message box tells the user where that file is.
      if (rejectCount > 0 || warnCount > 0)
      {
        string errorFile = Environment.CurrentDirectory + "\\ToolGroupUpgradeError.txt";
        StreamWriter streamWriter = File.AppendText(errorFile);
        streamWriter.WriteLine(string.Format(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade14"), (object) DateTime.Now.ToString()));
        streamWriter.Close();
        MessageBox.Show(string.Format(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade15"), (object) errorFile));
      }
      // A non-blank script is not converted; its text is appended to the error file with a
      // timestamp.
      string script = (string) comType.InvokeMember("Script", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comGroup, new object[0]);
      if (script != null && script.Trim() != "")
      {
        string errorFile = Environment.CurrentDirectory + "\\ToolGroupUpgradeError.txt";
        StreamWriter streamWriter = File.AppendText(errorFile);
        streamWriter.WriteLine(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade16"), (object) DateTime.Now.ToString(), (object) Environment.NewLine, (object) script);
        streamWriter.Close();
        MessageBox.Show(string.Format(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgrade17"), (object) errorFile));
      }
    }
    finally
    {
      // Releases the caller's reference on the group on every path, including when an exception
      // leaves this method.
      Marshal.Release(ComObj);
    }
    return (object) cogToolGroup;
  }

  /// <summary>
  /// Reads a late-bound terminal collection, ExposedInputProperties or ExposedOutputProperties as
  /// passed by UpgradeTerminals, and returns its Item strings in index order. A null collection
  /// raises RkGetCOMTerminalData11 with the accessor name.
  /// </summary>
  private string[] GetCOMTerminalData(object comToolRCW, string terminalAccessor)
  {
    if (comToolRCW == null || terminalAccessor == null)
      throw new ArgumentNullException(comToolRCW == null ? nameof (comToolRCW) : nameof (terminalAccessor));
    object terminals = comToolRCW.GetType().InvokeMember(terminalAccessor, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comToolRCW, new object[0]);
    if (terminals == null)
      throw new ApplicationException(string.Format(CogLocalizer.GetString(typeof (CogResourceKeys), "RkGetCOMTerminalData11"), (object) terminalAccessor));
    int count = (int) terminals.GetType().InvokeMember("Count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, terminals, new object[0]);
    System.Collections.ArrayList terminalData = new System.Collections.ArrayList();
    for (int index = 0; index < count; ++index)
    {
      string terminal = (string) terminals.GetType().InvokeMember("Item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, terminals, new object[1]
      {
        (object) index
      });
      terminalData.Add((object) terminal);
    }
    return (string[]) terminalData.ToArray(typeof (string));
  }

  /// <summary>
  /// Converts each COM terminal string into a .NET terminal string for netTool. The result has the
  /// same length and order as comTerminalData, and an entry that fails to convert becomes "" so the
  /// indexes still line up for UpgradeTerminals.
  /// </summary>
  private string[] UpgradeToNetTerminals(
    ICogTool netTool,
    string[] comTerminalData,
    bool areInputTerminals)
  {
    string errorText = "";
    if (netTool == null || comTerminalData == null)
      throw new ArgumentNullException(netTool == null ? nameof (netTool) : nameof (comTerminalData));
    System.Collections.ArrayList netTerminals = new System.Collections.ArrayList();
    for (int index = 0; index < comTerminalData.Length; ++index)
    {
      string terminalName = "";
      // The name and the path are the text after "name{" and "path{" up to the next "}". For
      // example, "name{Score}path{Result.Score}" gives "Score" and "Result.Score"; when there is
      // no path part, the name is used as the path.
      int nameIndex = comTerminalData[index].IndexOf("name{");
      if (nameIndex != -1)
        terminalName = comTerminalData[index].Substring(nameIndex + "name{".Length).Split([ '}' ])[0];
      string comPath = "";
      int startIndex = comTerminalData[index].IndexOf("path{");
      if (startIndex != -1)
        comPath = comTerminalData[index].Substring(startIndex + "path{".Length).Split([ '}' ])[0];
      else
        comPath = terminalName;
      string netTerminal = "";
      try
      {
        System.Reflection.MemberInfo[] memberInfos = CogToolTerminals.ConvertComPathToMemberInfos((object) netTool, ((object) netTool).GetType(), comPath, areInputTerminals);
        netTerminal = CogToolTerminals.FormatTerminal(terminalName, CogToolTerminals.ConvertMemberInfosToPath(memberInfos));
      }
      catch
      {
        // The header is written once, then one line of tool name and terminal name per failure, so
        // all failures for this tool go into one append and one message box.
        if (errorText == "")
          errorText = string.Format(CogLocalizer.GetString(typeof (CogResourceKeys), "RkUpgradeToNetTerminals11"), (object) DateTime.Now.ToString(), (object) Environment.NewLine);
        errorText = errorText + netTool.Name + "." + terminalName + Environment.NewLine;
        netTerminal = "";
      }
      netTerminals.Add((object) netTerminal);
    }
    if (errorText != "")
    {
      string errorFile = Environment.CurrentDirectory + "\\ToolGroupUpgradeError.txt";
      // Opening the writer with append set to true adds to the existing file as the other error
      // writes do.
      StreamWriter streamWriter = new StreamWriter(errorFile, true);
      streamWriter.WriteLine(errorText);
      streamWriter.Close();
      MessageBox.Show(string.Format(CogLocalizer.GetString(typeof (CogResourceKeys), "RkterminalUpgradeFailure"), (object) netTool.Name, (object) errorFile));
    }
    return (string[]) netTerminals.ToArray(typeof (string));
  }

  /// <summary>
  /// Sets newTool's input terminals and then its output terminals. It also fills each map from COM
  /// path to new terminal path, using "" for terminals that failed; Upgrade later reads these maps
  /// to rebuild the links.
  /// </summary>
  private void UpgradeTerminals(
    object comToolRCW,
    ICogTool newTool,
    StringDictionary inputPathMap,
    StringDictionary outputPathMap)
  {
    if (comToolRCW == null || (object) newTool == null)
      throw new ArgumentNullException(comToolRCW == null ? nameof (comToolRCW) : nameof (newTool));
    if (inputPathMap == null || outputPathMap == null)
      throw new ArgumentNullException(inputPathMap == null ? nameof (inputPathMap) : nameof (outputPathMap));
    string[] comInputData = this.GetCOMTerminalData(comToolRCW, "ExposedInputProperties");
    string[] netInputTerminals = this.UpgradeToNetTerminals(newTool, comInputData, true);
    // Empty entries are purged only from what is set on the tool. The unpurged array is kept so
    // that index i still matches comInputData[i] in the loop below.
    CogToolTerminals.SetToolInputTerminals(newTool, this.PurgeBogusPaths(netInputTerminals));
    for (int index = 0; index < comInputData.Length; ++index)
    {
      string terminalName = "";
      int nameIndex = comInputData[index].IndexOf("name{");
      if (nameIndex != -1)
        terminalName = comInputData[index].Substring(nameIndex + "name{".Length).Split([ '}' ])[0];
      string comPath = "";
      int startIndex = comInputData[index].IndexOf("path{");
      if (startIndex != -1)
        comPath = comInputData[index].Substring(startIndex + "path{".Length).Split([ '}' ])[0];
      else
        comPath = terminalName;
      // A failed terminal is still recorded, as "", so link lookups find an empty path and drop
      // the link.
      if (netInputTerminals[index] == "")
        inputPathMap[comPath] = "";
      else
        inputPathMap[comPath] = CogToolTerminals.GetTerminalPath(netInputTerminals[index]);
    }
    // Outputs repeat the input steps with areInputTerminals set to false.
    string[] comOutputData = this.GetCOMTerminalData(comToolRCW, "ExposedOutputProperties");
    string[] netOutputTerminals = this.UpgradeToNetTerminals(newTool, comOutputData, false);
    CogToolTerminals.SetToolOutputTerminals(newTool, this.PurgeBogusPaths(netOutputTerminals));
    for (int index = 0; index < comOutputData.Length; ++index)
    {
      string terminalName = "";
      int nameIndex = comOutputData[index].IndexOf("name{");
      if (nameIndex != -1)
        terminalName = comOutputData[index].Substring(nameIndex + "name{".Length).Split([ '}' ])[0];
      string comPath = "";
      int startIndex = comOutputData[index].IndexOf("path{");
      if (startIndex != -1)
        comPath = comOutputData[index].Substring(startIndex + "path{".Length).Split([ '}' ])[0];
      else
        comPath = terminalName;
      if (netOutputTerminals[index] == "")
        outputPathMap[comPath] = "";
      else
        outputPathMap[comPath] = CogToolTerminals.GetTerminalPath(netOutputTerminals[index]);
    }
  }

  /// <summary>
  /// Scans every link in the COM group's Links collection and returns those whose destination tool
  /// name equals destToolName exactly, each as four strings. Links with an empty source tool name
  /// are skipped, and a null Links collection raises an error.
  /// </summary>
  private string[][] GetCOMLinksToDestinationTool(string destToolName, object comToolGroupRCW)
  {
    if (comToolGroupRCW == null)
      throw new ArgumentNullException(nameof (comToolGroupRCW));
    object links = comToolGroupRCW.GetType().InvokeMember("Links", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, comToolGroupRCW, new object[0]);
    if (links == null)
      throw new ApplicationException(CogLocalizer.GetString(typeof (CogResourceKeys), "RkGetCOMLinksToDestinationTool"));
    int count = (int) links.GetType().InvokeMember("Count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, links, new object[0]);
    System.Collections.ArrayList result = new System.Collections.ArrayList();
    for (int index = 0; index < count; ++index)
    {
      object link = links.GetType().InvokeMember("Item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, links, new object[1]
      {
        (object) index
      });
      string linkDestToolName = (string) link.GetType().InvokeMember("DestinationToolName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, link, new object[0]);
      if (linkDestToolName == destToolName)
      {
        string destPath = (string) link.GetType().InvokeMember("DestinationPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, link, new object[0]);
        string sourceToolName = (string) link.GetType().InvokeMember("SourceToolName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, link, new object[0]);
        string sourcePath = (string) link.GetType().InvokeMember("SourcePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty, (System.Reflection.Binder) null, link, new object[0]);
        if (sourceToolName != "")
          result.Add((object) new string[4]
          {
            sourceToolName,
            sourcePath,
            linkDestToolName,
            destPath
          });
      }
    }
    return (string[][]) result.ToArray(typeof (string[]));
  }

  /// <summary>
  /// Returns paths without its empty strings, keeping the order, so ["a", "", "b"] becomes ["a",
  /// "b"]. Each pass over the original array removes one "" from the copy, so every empty entry
  /// goes.
  /// </summary>
  private string[] PurgeBogusPaths(string[] paths)
  {
    System.Collections.ArrayList validPaths = new System.Collections.ArrayList((System.Collections.ICollection) paths);
    foreach (string path in paths)
    {
      if (path == "")
        validPaths.Remove((object) path);
    }
    return (string[]) validPaths.ToArray(typeof (string));
  }
}
