/*
 * A WinForms user control that lists .NET system assemblies and VisionPro assemblies in a tree so
 * the user can browse their public types by namespace. The constructor builds two root nodes, each
 * holding one node per matching DLL with a placeholder child. Expanding an assembly node loads it
 * by reflection, then filters and sorts its types, and replaces the placeholder with namespace and
 * type nodes. Assembly and type nodes carry a CogTypeSelectorSelectedNodeChangedEventArgs in their
 * Tag, which selection passes on through SelectedNodeChanged.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro.ToolBlock
{
  [System.ComponentModel.ToolboxItem(true)]
  public class CogTypeSelector : UserControl
  {
    private IContainer components;
    private TreeView treeView1;
    private ImageList imageList1;

    public CogTypeSelector()
    {
      InitializeComponent();
      // The exclusion list must exist before PopulateTreeView runs, because that method skips
      // these file names when scanning the system directory.
      filteredAssems = new List<string>();
      filteredAssems.Add("System.EnterpriseServices.Thunk.dll");
      filteredAssems.Add("System.EnterpriseServices.Wrapper.dll");
      PopulateTreeView();
      treeView1.BeforeExpand += new TreeViewCancelEventHandler(treeView1_BeforeExpand);
      treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
      // Assigning the comparer after population works because it is read only in
      // treeView1_BeforeExpand, which runs when the user expands a node.
      mComparer = new Comparison<Type>(this.CompareTypes);
    }
    void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
      CogTypeSelectorSelectedNodeChangedEventArgs cogTypeSelectorSelectedNodeChangedEventArgs = null;
      // Root and namespace nodes have no Tag, so selecting them raises the event with both
      // SelectedType and ReferencedAssembly null.
      if (e.Node.Tag != null && e.Node.Tag is CogTypeSelectorSelectedNodeChangedEventArgs)
      {
        cogTypeSelectorSelectedNodeChangedEventArgs = (CogTypeSelectorSelectedNodeChangedEventArgs)(e.Node.Tag);
      }
      else
      {
        cogTypeSelectorSelectedNodeChangedEventArgs = new CogTypeSelectorSelectedNodeChangedEventArgs(null, null);
      }
      this.OnSelectedNodeChanged(sender, cogTypeSelectorSelectedNodeChangedEventArgs);
    }
    public event EventHandler<CogTypeSelectorSelectedNodeChangedEventArgs> SelectedNodeChanged;
    public virtual void OnSelectedNodeChanged(object sender, CogTypeSelectorSelectedNodeChangedEventArgs e)
    {
      if (SelectedNodeChanged != null)
      {
        SelectedNodeChanged(this, e);
      }
    }
    /// <summary>
    /// A child keyed "dummyNode" gives an unloaded assembly node its expand arrow and marks it as
    /// not yet loaded, so each node's types are loaded once.
    /// </summary>
    private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      if (e.Node.Nodes.ContainsKey("dummyNode"))
      {
        CogReferencedAssembly cogReference;
        Type[] typeArray;
        try
        {
          // Only assembly nodes get a placeholder, so their Tag is cast directly; any failure here
          // is shown in the message box and cancels the expansion.
          cogReference = ((CogTypeSelectorSelectedNodeChangedEventArgs)(e.Node.Tag)).ReferencedAssembly;
          AssemblyName requestAssemName = AssemblyName.GetAssemblyName(cogReference.ExpandedFullName);
          Assembly l_reqAssembly = System.Reflection.Assembly.Load(requestAssemName);
          // GetTypes can throw if some types fail to load, and that cancels the whole expansion.
          typeArray = l_reqAssembly.GetTypes();
        }
        catch (Exception exp)
        {
          MessageBox.Show("Unexpected error loading types: " + exp.Message);
          e.Cancel = true;
          return;
        }
        // The placeholder is cleared only after a successful load, so after a failure it stays and
        // the next expand tries again.
        e.Node.Nodes.Clear();
        if (cogReference.DirectoryPathType == CogReferencedAssemblyPathConstants.Local)
        {
          // Local (system) assemblies keep namespaces starting with "System" and installed ones
          // keep those starting with "Cognex.VisionPro", which also matches "Cognex.VisionPro3D".
          Type[] filtertedTypes = FilterTypes(typeArray, "System");
          Array.Sort(filtertedTypes, mComparer);
          foreach (Type l_classType in filtertedTypes)
          {
            // Namespace nodes are keyed by the namespace string. Types are sorted by kind and name
            // rather than by namespace, so namespace nodes appear in the order their first type is
            // met.
            if (!e.Node.Nodes.ContainsKey(l_classType.Namespace))
            {
              e.Node.Nodes.Add(l_classType.Namespace, l_classType.Namespace, 1, 1);
            }
            int imageIndex = this.GetIconIndex(l_classType);
            TreeNode namespaceNode = new TreeNode(l_classType.Name, imageIndex, imageIndex);
            // Each type node pairs its Type with the parent assembly's reference, so a selection
            // reports both.
            namespaceNode.Tag = new CogTypeSelectorSelectedNodeChangedEventArgs(l_classType, ((CogTypeSelectorSelectedNodeChangedEventArgs)(e.Node.Tag)).ReferencedAssembly);
            e.Node.Nodes[l_classType.Namespace].Nodes.Add(namespaceNode);
          }
        }
        else if (cogReference.DirectoryPathType == CogReferencedAssemblyPathConstants.Installed)
        {
          Type[] filtertedTypes = FilterTypes(typeArray, "Cognex.VisionPro");
          Array.Sort(filtertedTypes, mComparer);
          foreach (Type l_classType in filtertedTypes)
          {
            if (!e.Node.Nodes.ContainsKey(l_classType.Namespace))
            {
              e.Node.Nodes.Add(l_classType.Namespace, l_classType.Namespace, 1, 1);
            }
            int imageIndex = this.GetIconIndex(l_classType);
            TreeNode namespaceNode = new TreeNode(l_classType.Name, imageIndex, imageIndex);
            namespaceNode.Tag = new CogTypeSelectorSelectedNodeChangedEventArgs(l_classType, ((CogTypeSelectorSelectedNodeChangedEventArgs)(e.Node.Tag)).ReferencedAssembly);
            e.Node.Nodes[l_classType.Namespace].Nodes.Add(namespaceNode);
          }
        }
      }
    }

    #region CompareTypes
    Comparison<System.Type> mComparer;
    /// <summary>
    /// Orders by kind through GetIconIndex, putting classes and structs (2) before interfaces (3)
    /// before enums (4), and then by name. For example, an enum named "Alpha" sorts after a class
    /// named "Zeta".
    /// </summary>
    public int CompareTypes(Type x, Type y)
    {
      if (GetIconIndex(x) > GetIconIndex(y)) return +1;
      if (GetIconIndex(x) < GetIconIndex(y)) return -1;
      return string.Compare(x.Name, y.Name);
    }
    #endregion
    /// <summary>
    /// Keeps top-level public classes, interfaces, enums and value types whose namespace begins
    /// with the prefix. It skips null entries, types with no namespace, and nested, non-public or
    /// COM types. A type whose property access throws is dropped silently.
    /// </summary>
    private Type[] FilterTypes(Type[] types, string nameSpacePrefix)
    {
      List<Type> filteredTypes = new List<Type>();
      for (int counter = 0; counter < types.Length; counter++)
      {
        try
        {
          if (types[counter] == null)
            continue;
          if (String.IsNullOrEmpty(types[counter].Namespace))
            continue;
          if (!types[counter].Namespace.StartsWith(nameSpacePrefix))
            continue;
          if (!(types[counter].IsClass || types[counter].IsInterface || types[counter].IsEnum || types[counter].IsValueType))
            continue;
          if (types[counter].IsNested || types[counter].IsNotPublic || types[counter].IsCOMObject)
            continue;

          filteredTypes.Add(types[counter]);
        }
        catch
        {
        } 
      }
      return filteredTypes.ToArray();
    }
    /// <summary>
    /// Returns an imageList1 index. Enum is tested before IsValueType because an enum is also a
    /// value type and would otherwise get the class icon. Anything matching none of the tests gets
    /// -1.
    /// </summary>
    private int GetIconIndex(Type t)
    {
      if (t.IsEnum)
        return 4;
      if (t.IsInterface)
        return 3;
      if (t.IsClass || t.IsValueType)
        return 2;
      return -1;
    }
    List<string> filteredAssems;
    /// <summary>
    /// System DLLs are kept only if named "System.*" or mscorlib.dll and not excluded. VisionPro
    /// DLLs are kept if named "Cognex.VisionPro.*" or "Cognex.VisionPro3D.*". If either directory
    /// is missing, Directory.GetFiles throws out of the constructor.
    /// </summary>
    private void PopulateTreeView()
    {
      //Populate with assemblies in system//vpro
      string systemPath = CogReferencedAssembly.ExpandedSystemPath;
      string[] systemDlls = Directory.GetFiles(systemPath, "*.dll");
      string visionproCorePath = CogReferencedAssembly.ExpandedVisionProPath;
      string[] visionproCoreDlls = Directory.GetFiles(visionproCorePath, "*.dll");
      TreeNode sysNode = new TreeNode("System", 5, 5);
      treeView1.Nodes.Add(sysNode);
      List<TreeNode> nodeList = new List<TreeNode>();
      for (int counter = 0; counter < systemDlls.Length; counter++)
      {
        FileInfo fi = new FileInfo(systemDlls[counter]);
        if (fi.Name.StartsWith("System.") || fi.Name == "mscorlib.dll")
        {
          if (filteredAssems.Contains(fi.Name))
            continue;
          TreeNode loadedAssemblies = new TreeNode(fi.Name, 0, 0);
          // The Local path type is what makes BeforeExpand filter this assembly's types by the
          // "System" prefix.
          loadedAssemblies.Tag = new CogTypeSelectorSelectedNodeChangedEventArgs(null, new Cognex.VisionPro.Implementation.Internal.CogReferencedAssembly(fi.Name, fi.DirectoryName, CogReferencedAssemblyPathConstants.Local));
          loadedAssemblies.Nodes.Add("dummyNode", "dummyNode");
          nodeList.Add(loadedAssemblies);
        }
      }
      sysNode.Nodes.AddRange(nodeList.ToArray());
      TreeNode visionproNode = new TreeNode("VisionPro", 5, 5);
      treeView1.Nodes.Add(visionproNode);
      List<TreeNode> nodeList1 = new List<TreeNode>();
      for (int counter = 0; counter < visionproCoreDlls.Length; counter++)
      {
        FileInfo fi = new FileInfo(visionproCoreDlls[counter]);
        if (fi.Name.StartsWith("Cognex.VisionPro.") || fi.Name.StartsWith("Cognex.VisionPro3D."))
        {
          TreeNode loadedAssemblies = new TreeNode(fi.Name, 0, 0);
          // The Installed path type selects the "Cognex.VisionPro" prefix when this node is
          // expanded.
          loadedAssemblies.Tag = new CogTypeSelectorSelectedNodeChangedEventArgs(null, new Cognex.VisionPro.Implementation.Internal.CogReferencedAssembly(fi.Name, fi.DirectoryName, CogReferencedAssemblyPathConstants.Installed));
          loadedAssemblies.Nodes.Add("dummyNode", "dummyNode");
          nodeList1.Add(loadedAssemblies);
        }
      }
      visionproNode.Nodes.AddRange(nodeList1.ToArray());
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Image indexes 0 to 5 match those used in code: 0 for assemblies, 1 for namespaces, 2 to 4
    /// for type kinds and 5 for the two roots.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(CogTypeSelector));
      treeView1 = new TreeView();
      imageList1 = new ImageList(components);
      this.SuspendLayout();
      treeView1.Dock = DockStyle.Fill;
      treeView1.ImageIndex = 1;
      treeView1.ImageList = imageList1;
      treeView1.Location = new Point(0, 0);
      treeView1.Name = "treeView1";
      treeView1.SelectedImageIndex = 0;
      treeView1.Size = new Size(558, 358);
      treeView1.TabIndex = 0;
      imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
      imageList1.TransparentColor = Color.Transparent;
      imageList1.Images.SetKeyName(0, "Copy.png");
      imageList1.Images.SetKeyName(1, "namespace.ico");
      imageList1.Images.SetKeyName(2, "Class.ico");
      imageList1.Images.SetKeyName(3, "Interface.ico");
      imageList1.Images.SetKeyName(4, "enum.ico");
      imageList1.Images.SetKeyName(5, "arrow.ico");
      this.Controls.Add(treeView1);
      this.Name = "CogTypeSelector";
      this.Size = new Size(558, 358);
      this.ResumeLayout(false);
    }
  }
  /// <summary>
  /// Instances are stored as node Tags and passed to handlers as they are, so a handler using the
  /// setters changes the data held by that node for later selections.
  /// </summary>
  public class CogTypeSelectorSelectedNodeChangedEventArgs : EventArgs
  {
    private Type mSelectedType;
    private CogReferencedAssembly mSelectedReferencedAssembly;
    public CogTypeSelectorSelectedNodeChangedEventArgs(Type selectedType, CogReferencedAssembly referencedAssembly)
    {
      mSelectedType = selectedType;
      mSelectedReferencedAssembly = referencedAssembly;
    }
    public Type SelectedType
    {
      get { return mSelectedType; }
      set { mSelectedType = value; }
    }
    public CogReferencedAssembly ReferencedAssembly
    {
      get { return mSelectedReferencedAssembly; }
      set { mSelectedReferencedAssembly = value; }
    }
  }
}
