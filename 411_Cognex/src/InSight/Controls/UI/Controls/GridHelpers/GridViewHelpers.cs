/*
 * Replaces Telerik grid cell, row and grid-element types with subclasses that catch and log
 * exceptions thrown from UpdateInfo and from disposal. Cells are handled by
 * GridViewSafeCellCreator, which compiles one wrapper class per requested cell type at run time
 * and caches it. Rows are handled by GridViewSafeRowCreator, which maps six known row types to
 * fixed nested subclasses. GridViewSafeElementCreator builds the grid element itself. The
 * CreateCell and CreateRow methods have event-handler signatures so they can be attached to a
 * grid's cell and row creation events, and they work by rewriting the requested type on the event
 * arguments before the grid creates the instance.
 */
namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Diagnostics;
  using Telerik.WinControls.UI;
  using Microsoft.CSharp;
  using System.Reflection;
  /// <summary>
  /// Holds no per-grid state; the only state is the type cache, shared by every grid that uses this
  /// handler.
  /// </summary>
  internal static class GridViewSafeCellCreator
  {
    /// <summary>
    /// Maps a requested cell type to its compiled wrapper type; entries are added only after a
    /// successful compile, so a failed type is compiled again on each later request.
    /// </summary>
    private static readonly Dictionary<Type, Type> sTypeTable = new Dictionary<Type, Type>();

    /// <summary>
    /// Discards the result of DoCreateCell; when no wrapper is used, the event arguments are left
    /// as they came in.
    /// </summary>
    internal static void CreateCell(object sender, GridViewCreateCellEventArgs e)
    {
      DoCreateCell(e);
    }


    /// <summary>
    /// Returns true only when e.CellType has been replaced by a wrapper type; every false path
    /// leaves e.CellType unchanged.
    /// </summary>
    internal static bool DoCreateCell(GridViewCreateCellEventArgs e)
    {
      Type origType = e.CellType;
      if (origType == null)
      {
        return false;
      }

      // These three types are passed through unchanged; ProgressBarCellElement, for example,
      // already catches exceptions in its own UpdateInfo.
      if ((origType == typeof(ProgressBarCellElement)) ||
        (origType == typeof(CheckBoxHeaderCell)) ||
        (origType == typeof(GridIndicatedComboBoxCellElement)))
      {
        return false;
      }



      Type safeType;
      // A cache hit skips compilation entirely, so each cell type is compiled at most once per
      // successful attempt.
      if (!sTypeTable.TryGetValue(origType, out safeType))
      {
        try
        {
          // Composite format template: doubled braces are literal braces for string.Format, {0} is
          // the new class name, {1} the base cell type, and {2} and {3} the constructor parameter
          // types; the class forwards its constructor, reports the base type for theming, and
          // catches exceptions from UpdateInfo, breaking into an attached debugger before logging.
          const string code = @"using System;
using System.Diagnostics;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{{
  public class {0} : {1}
  {{
    public {0}({2} column, {3} row)
      : base(column, row)
    {{

    }}

    protected override Type ThemeEffectiveType
    {{
      get {{ return typeof({1}); }}
    }}

    public override void UpdateInfo()
    {{
      try
      {{
        base.UpdateInfo();
      }}
      catch (Exception ex)
      {{
        if (Debugger.IsAttached)
        {{
          Debugger.Break();
        }}
        Debug.WriteLine(ex);
      }}
    }}
  }}
}}";

          // Any exception from here on, including one caused by a failed compile when the compiled
          // assembly or its type is read, is caught below and makes the method return false.
          using (CSharpCodeProvider provider = new CSharpCodeProvider())
          {
            System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();
            // The generated assembly is loaded into the current application domain rather than
            // kept only as a file.
            cp.GenerateInMemory = true;

            // Dynamic assemblies are skipped because they have no file location to reference; only
            // loaded assemblies whose full name contains "Telerik" are added, alongside the
            // framework assemblies listed next.
            string[] references = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Where(a => a.FullName.Contains("Telerik")).Select(a => a.Location).ToArray();
            cp.ReferencedAssemblies.AddRange(references);
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Xml.dll");
            cp.ReferencedAssemblies.Add("System.Xml.Linq.dll");
            cp.ReferencedAssemblies.Add("System.Drawing.dll");
            cp.ReferencedAssemblies.Add("System.Windows.Forms.dll");

            // Takes whichever public constructor comes first and requires at least two parameters;
            // a type with no public constructor or fewer parameters throws here and ends in return
            // false.
            ConstructorInfo constructor = origType.GetConstructors().First();
            ParameterInfo[] parameters = constructor.GetParameters();

            // For a requested type named GridDataCellElement the generated class is named
            // SafeGridDataCellElement.
            string typeName = "Safe" + origType.Name;

            // Only short type names are inserted, so the base type and both parameter types must
            // resolve through the template's using directives for the source to compile.
            string actualCode = string.Format(code, typeName, origType.Name, parameters[0].ParameterType.Name, parameters[1].ParameterType.Name);
            CompilerResults cr = provider.CompileAssemblyFromSource(cp, actualCode);

            // The template declares exactly one type, so Single finds it.
            safeType = cr.CompiledAssembly.GetTypes().Single();
            sTypeTable[origType] = safeType;
          }



        }
        catch
        {
          // On failure nothing is cached and e.CellType keeps the original type.
          return false;
        }
      }

      // Both a cache hit and a fresh compile reach this point with safeType set.
      e.CellType = safeType;
      return true;
    }
  }


    /// <summary>
    /// Supplies a grid element whose disposal exceptions are written to debug output instead of
    /// propagating.
    /// </summary>
    internal static class GridViewSafeElementCreator
    {
        class SafeRadGridViewElement : RadGridViewElement
        {
            /// <summary>
            /// Returns the base type so theme lookup applies the styles registered for
            /// RadGridViewElement to this subclass.
            /// </summary>
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(RadGridViewElement);
                }
            }

            /// <summary>
            /// Exceptions from the base disposal are logged and swallowed, so disposal of the
            /// owning grid continues.
            /// </summary>
            protected override void DisposeManagedResources()
            {
                try
                {
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Returns a new instance on each call; unlike the row and cell wrappers, this element does
        /// not override UpdateInfo.
        /// </summary>
        internal static RadGridViewElement CreateGridViewElement()
        {
            return new SafeRadGridViewElement();
        }
    }
    /// <summary>
    /// Swaps the grid's requested row element types for nested subclasses that catch exceptions
    /// from UpdateInfo and disposal, reporting the original type for theming.
    /// </summary>
    internal static class GridViewSafeRowCreator
    {
        /// <summary>
        /// This class, like the header, summary, new-row and filter row classes below, has the same
        /// three overrides: themed as its base type, with UpdateInfo and both disposal steps
        /// wrapped in try/catch that writes the exception to debug output.
        /// </summary>
        class SafeGridVirtualizedRowElement : GridVirtualizedRowElement
        {
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridVirtualizedRowElement);
                }
            }
            public override void UpdateInfo()
            {
                try
                {
                    base.UpdateInfo();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
            protected override void DisposeManagedResources()
            {
                try
                {
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }
        /// <summary>
        /// Header row counterpart of the pattern above.
        /// </summary>
        class SafeGridTableHeaderRowElement : GridTableHeaderRowElement
        {
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridTableHeaderRowElement);
                }
            }
            public override void UpdateInfo()
            {
                try
                {
                    base.UpdateInfo();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
            protected override void DisposeManagedResources()
            {
                try
                {
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Summary row counterpart of the pattern above.
        /// </summary>
        class SafeGridSummaryRowElement : GridSummaryRowElement
        {
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridSummaryRowElement);
                }
            }
            public override void UpdateInfo()
            {
                try
                {
                    base.UpdateInfo();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
            protected override void DisposeManagedResources()
            {
                try
                {
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// New-row counterpart of the pattern above.
        /// </summary>
        class SafeGridNewRowElement : GridNewRowElement
        {
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridNewRowElement);
                }
            }
            public override void UpdateInfo()
            {
                try
                {
                    base.UpdateInfo();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
            protected override void DisposeManagedResources()
            {
                try
                {
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Filter row counterpart of the pattern above.
        /// </summary>
        class SafeGridFilterRowElement : GridFilterRowElement
        {
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridFilterRowElement);
                }
            }
            public override void UpdateInfo()
            {
                try
                {
                    base.UpdateInfo();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
            protected override void DisposeManagedResources()
            {
                try
                {
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// Layout used by SafeGridDataRowElement for self-referencing hierarchy rows.
        /// </summary>
        class SafeSelfReferenceCellLayout : SelfReferenceCellLayout
        {
            public SafeSelfReferenceCellLayout(GridRowElement rowElement)
                : base(rowElement)
            {

            }
            public override void DetachCellElements()
            {
                // Detaching is skipped entirely while no stack layout element exists; otherwise
                // exceptions from the base are logged and swallowed.
                if (StackLayoutElement != null)
                {
                    try
                    {
                        base.DetachCellElements();
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine(e);
                    }
                }
            }
        }

        /// <summary>
        /// Data row that replaces the base self-reference layout with its own
        /// SafeSelfReferenceCellLayout and owns that layout for disposal.
        /// </summary>
        class SafeGridDataRowElement : GridDataRowElement
        {
            /// <summary>
            /// Created lazily by SelfReferenceLayout and then reused for the row's lifetime;
            /// disposed in DisposeManagedResources.
            /// </summary>
            private SafeSelfReferenceCellLayout mSafeCellReferenceLayout;

            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridDataRowElement);
                }
            }

            /// <summary>
            /// Non-hierarchy rows always get null; hierarchy rows get the cached layout, which
            /// stays null until a call finds a template set to self-reference.
            /// </summary>
            public override SelfReferenceCellLayout SelfReferenceLayout
            {
                get
                {
                    if (RowInfo is GridViewHierarchyRowInfo)
                    {
                        // The layout is created once; a later call reuses it even if the template
                        // has changed since.
                        if ((ViewTemplate != null) && ViewTemplate.IsSelfReference && (mSafeCellReferenceLayout == null))
                        {
                            mSafeCellReferenceLayout = new SafeSelfReferenceCellLayout(this);
                        }
                        return mSafeCellReferenceLayout;
                    }
                    return null;
                }
            }

            /// <summary>
            /// The base row detaches first, then the owned layout's cells, with exceptions from the
            /// layout step logged and swallowed.
            /// </summary>
            public override void Detach()
            {
                base.Detach();
                if (mSafeCellReferenceLayout != null)
                {
                    try
                    {
                        mSafeCellReferenceLayout.DetachCellElements();
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine(e);
                    }
                }
            }
            public override void UpdateInfo()
            {
                try
                {
                    base.UpdateInfo();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
            protected override void DisposeManagedResources()
            {
                try
                {
                    // Both calls share one try block, so an exception from the layout's Dispose
                    // ends the block before the base disposal runs.
                    if (mSafeCellReferenceLayout != null)
                    {
                        mSafeCellReferenceLayout.Dispose();
                    }
                    base.DisposeManagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }

            protected override void DisposeUnmanagedResources()
            {
                try
                {
                    base.DisposeUnmanagedResources();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e);
                }
            }
        }

        internal static void CreateRow(object sender, GridViewCreateRowEventArgs e)
        {
            DoCreateRow(e);
        }
        /// <summary>
        /// Matches exact types only, so a subclass of a listed row type is left unchanged; returns
        /// true when a replacement was made.
        /// </summary>
        internal static bool DoCreateRow(GridViewCreateRowEventArgs e)
        {
            bool retval = true;
            // For example, a request for GridDataRowElement becomes SafeGridDataRowElement, which
            // the grid then instantiates in its place.
            if (e.RowType == typeof(GridDataRowElement))
            {
                e.RowType = typeof(SafeGridDataRowElement);
            }
            else if (e.RowType == typeof(GridFilterRowElement))
            {
                e.RowType = typeof(SafeGridFilterRowElement);
            }
            else if (e.RowType == typeof(GridNewRowElement))
            {
                e.RowType = typeof(SafeGridNewRowElement);
            }
            else if (e.RowType == typeof(GridSummaryRowElement))
            {
                e.RowType = typeof(SafeGridSummaryRowElement);
            }
            else if (e.RowType == typeof(GridTableHeaderRowElement))
            {
                e.RowType = typeof(SafeGridTableHeaderRowElement);
            }
            else if (e.RowType == typeof(GridVirtualizedRowElement))
            {
                e.RowType = typeof(SafeGridVirtualizedRowElement);
            }
            else
            {
                // Any other row type is left as requested.
                retval = false;
            }

            return retval;
        }
    }
}
