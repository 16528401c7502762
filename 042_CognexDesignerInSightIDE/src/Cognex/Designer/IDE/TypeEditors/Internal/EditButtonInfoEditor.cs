/*
 * Type editor for EditButtonInfo values that fills a combo box with an empty entry plus the
 * editable graphics of every InSightToolBlock in the host register. It then binds the combo's
 * value two-way to a source path. Attach builds the items and the initial selection, so it must
 * run before the editor is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("EditButtonInfo")]
  internal class EditButtonInfoEditor : ComboBoxEditor, IDisposable
  {
    /// <inheritdoc />
    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      using (TracePlugIn.Info.TraceFunction(nameof(Attach)))
      {
        base.Attach(initialValue, expectedDataType, options);
        // The empty entry goes first, so a no-graphic choice is offered even when no tool blocks
        // exist.
        var editButtonInfos = new List<EditGraphicInfo>
        {
          EditGraphicInfo.EmptyGraphicInfo
        };
        editButtonInfos.AddRange(((IRegister) Host.Register).FindComponents<InSightToolBlock>()
          .SelectMany(block => block.GetEditableGraphics()));
        EditButtons = editButtonInfos.ToArray();
        base.Editor.ItemsSource = editButtonInfos;
        base.Editor.DisplayMemberPath = nameof (EditGraphicInfo.IconSource);
        // Items show their IconSource, but the selected value is the Name, so initialValue and
        // bound values are matched by name.
        base.Editor.SelectedValuePath = nameof (EditGraphicInfo.Name);
        base.Editor.SelectedValue = initialValue;
      }
    }

    public EditGraphicInfo[] EditButtons { get; private set; }

    /// <inheritdoc />
    public override void BindTo(object source, string path)
    {
      Binding binding = new Binding(path)
      {
        Source = source,
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        ValidatesOnExceptions = true,
        ValidatesOnDataErrors = true
      };
      // With the PropertyChanged trigger, each selection change is written back at once, and
      // exceptions or data errors show as validation errors.
      BindingOperations.SetBinding(this.Editor, this.ValueProperty, binding);
    }

    void IDisposable.Dispose()
    {
    }
  }
}
