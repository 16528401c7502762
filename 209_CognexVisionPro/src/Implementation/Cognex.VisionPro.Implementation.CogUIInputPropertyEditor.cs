/*
 * Supplies a drop-down editor that binds a tool's input property to an output of another tool in
 * the same container, or, for enum properties, sets one of the enum's values. The drop-down is
 * offered only when the property is writable, is not named "Name", and the designer's primary
 * selection is an ICogTool. EditValue fills a TreeView with the choices and preselects the current
 * one. It then blocks while the drop-down is shown, and the tag on the chosen node decides whether
 * a binding is moved, added or removed, or an enum value is returned. The derived image editor
 * also draws a scaled thumbnail of the value by calling its Width, Height, ScaleImage and ToBitmap
 * members through reflection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Collections;


namespace Cognex.VisionPro.Implementation
{

  #region CogUIInputPropertyEditor CLASS

  /// <summary>
  /// This class is the data binding property editor popup.
  /// </summary>
  public class CogUIInputPropertyEditor : System.Drawing.Design.UITypeEditor
  {
    /// <inheritdoc />
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      if ((context != null) && !context.PropertyDescriptor.IsReadOnly && context.PropertyDescriptor.Name != "Name")
      {
        ISelectionService selService = (ISelectionService)context.GetService(typeof(ISelectionService));
        if (selService != null)
        {
          ICogTool  tool = selService.PrimarySelection as ICogTool ;

          if (tool != null)
            return UITypeEditorEditStyle.DropDown;
        }
      }
      return UITypeEditorEditStyle.None;
    }

    /// <summary>
    /// Held in fields so tree_Click can close the drop-down. The tree from one edit is disposed
    /// when the next edit begins.
    /// </summary>
    private IWindowsFormsEditorService editorService;
    private TreeView tree;

    /// <summary>
    /// Tags a node as a binding choice. Enum nodes carry a FieldInfo instead, and the "(none)" node
    /// carries no tag; these three cases decide how the selection is handled after the drop-down
    /// closes.
    /// </summary>
    private class TreeBindingTag
    {
      public object Source;
      public string Path;
    }

    /// <inheritdoc />
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      if (provider == null || context == null)
        return value;
      editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
      if (editorService == null)
        return value;
      ISelectionService selService = (ISelectionService)context.GetService(typeof(ISelectionService));
      if (selService == null)
        return value;


      // The property path is the key under which the tool's existing binding, if any, is looked up
      // and later added.
      string propertyPath = CogPropertyConverter.GetPropertyPath(context);

      ICogTool curTool = selService.PrimarySelection as ICogTool;
      CogDataBinding curBinding = null; 
      if (curTool != null)
      {
        curBinding = curTool.DataBindings[propertyPath];
      }


      if (tree != null)
        tree.Dispose();
      tree = new TreeView();
      

      // If the selected property is an enum, give the user a list of all the enum's values.
      if (context.PropertyDescriptor.PropertyType.IsEnum)
      {

        // The public static fields of an enum are its named values. The node whose value equals
        // the property's current value is preselected.
        FieldInfo[] fields = context.PropertyDescriptor.PropertyType.GetFields(BindingFlags.Public |
          BindingFlags.Static);

        foreach (FieldInfo field in fields)
        {
          TreeNode newNode = tree.Nodes.Add(field.Name);
          newNode.Tag = field;

          object currentValue = context.PropertyDescriptor.GetValue(context.Instance);
          object fieldValue = field.GetValue(null);
          if (object.Equals(currentValue, fieldValue))
            tree.SelectedNode = newNode;

        }
      }
      else 
      {
      
        // The untagged "(none)" node stands for no binding; choosing it while a binding exists
        // removes that binding.
        tree.Nodes.Add("(none)");
      }


      // current tool
      if (curTool != null)
      {


        // sibling tools
        foreach (object sibling in context.Container.Components)
        {
          ICogTool  siblingTool = sibling as ICogTool ;
          if (siblingTool != null && siblingTool != curTool)
          {
            // Only outputs compatible with the edited property's type are listed. Each shows as
            // the tool name, a dot and the output path, so output X of a tool named A appears as
            // "A.X".
            ArrayList bindableOutputs = CogDataBinding.GetCompatibleOutputs(context.PropertyDescriptor.PropertyType, siblingTool);
            foreach (string bindableOutput in bindableOutputs)
            {
              TreeNode newNode = tree.Nodes.Add(siblingTool.Name + "." + bindableOutput);
              TreeBindingTag newTag = new TreeBindingTag();
              newTag.Path = bindableOutput;
              newTag.Source = siblingTool;
              newNode.Tag = newTag;

              // The node that matches the current binding's source and path is preselected.
              if (curBinding != null && siblingTool == curBinding.Source
                && bindableOutput == curBinding.SourcePath)
              {
                tree.SelectedNode = newNode;
              }
            }
          }
        }
      }

      // Remembered so that closing the drop-down without picking a different node leaves the value
      // untouched.
      TreeNode oldSelectedNode = tree.SelectedNode;

      // DropDownControl blocks until the drop-down closes; a click on a node closes it, and the
      // handler is detached again afterwards.
      tree.Click += new EventHandler(this.tree_Click);


      editorService.DropDownControl(tree);
      tree.Click -= new EventHandler(this.tree_Click);
      if (tree.SelectedNode == null || tree.SelectedNode == oldSelectedNode)
      {
        return value;
      }

      if (tree.SelectedNode.Tag is TreeBindingTag)
      {
        // all the data binding related stuff
        TreeBindingTag nodeTag = (TreeBindingTag)tree.SelectedNode.Tag;

        // An existing binding is redirected to the new source. Otherwise a new binding is added
        // under the same property path. In both cases the returned value is the source's current
        // value.
        if (curBinding != null)
        {
          // rebind
          curBinding.BindTo(nodeTag.Source, nodeTag.Path);
          value = curBinding.GetSourceValue();
        }
        else
        {
          // add to the datatocontrol bindings list of the tool
          string path = CogPropertyConverter.GetPropertyPath(context);

          CogDataBinding dataBinding = curTool.DataBindings.Add(path, nodeTag.Source, nodeTag.Path);
          value = dataBinding.GetSourceValue();
        }
        // Notifies the designer that the component changed, so the new binding is recorded.
        context.OnComponentChanged();
      }
      else if (tree.SelectedNode.Tag is FieldInfo)
      {
        FieldInfo field = (FieldInfo)tree.SelectedNode.Tag;
        try
        {
          // A static field needs no instance, so passing null gives the enum value. On failure the
          // message is shown and the old value is kept.
          value = field.GetValue(null);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
      }
      else if (curBinding != null)
      {
        // dispose
        curBinding.Dispose();

        // Picking "(none)" disposes the current binding and clears the value. If there was no
        // binding, the value is returned unchanged.
        value = null;
        context.OnComponentChanged();
      }

      return value;
    }

    private void tree_Click(object sender, EventArgs e)
    {
      if (editorService != null)
        editorService.CloseDropDown();
    }

  }

  #endregion

  #region CogUIInputImageEditor

  /// <summary>
  /// This class is the data binding property editor popup.  It's specialized to support an image
  /// property editor that shows an image thumbnail
  /// </summary>
  public class CogUIInputImageEditor : CogUIInputPropertyEditor
  {
    /// <inheritdoc />
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    /// <inheritdoc />
    public override void PaintValue(PaintValueEventArgs e)
    {
      object obj = e.Value;
      // Width and Height are read by reflection; if either is missing or fails, nothing is
      // painted.
      if (obj == null)
        return;

      Size size;
      try
      {
        int width 	= (int)obj.GetType().InvokeMember("Width",  
                                                      BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, 
                                                      null, obj, new object[0]);
        int height 	= (int)obj.GetType().InvokeMember("Height",  
                                                      BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, 
                                                      null, obj, new object[0]);
        size = new Size(width,height);

      }
      catch
      {
        return;
      }

      // The image is scaled to fit the bounds with its aspect ratio kept. For a 640x480 image in
      // 20x16 bounds, 0.75 is less than 0.8, so mag is 20/640 = 0.03125 and the drawn rectangle is
      // 20x15.
      float ratio = (float)size.Height / (float)size.Width;
      float ratio2 = (float)e.Bounds.Height / (float)e.Bounds.Width;

      float mag;
      if (ratio > ratio2)
        mag = (float)e.Bounds.Height / (float)size.Height;
      else
        mag = (float)e.Bounds.Width / (float)size.Width;

      Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, (int)(size.Width * mag), (int)(size.Height * mag));
      try
      {
        // The image is scaled to the target size and converted to a Bitmap, both through
        // reflection. Any failure while scaling or drawing is swallowed, so the thumbnail is
        // simply left out.
        object cl = obj.GetType().InvokeMember("ScaleImage",  
                                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, 
                                            null, obj, new object[2]{rect.Width, rect.Height});

        Bitmap bitmap = (Bitmap)cl.GetType().InvokeMember("ToBitmap",  
                                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, 
                                            null, cl, new object[0]);

        try
        {
          e.Graphics.DrawImage(bitmap, rect);
        }
        finally
        {
          // The bitmap is disposed even if drawing throws.
          bitmap.Dispose();
        }

      }
      catch 
      {
      }
    }
  }

  #endregion

}
