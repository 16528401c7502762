/*
 * Exposes a cell that hosts a grid control as a UI Automation element with three tag children and
 * a value pattern chosen by the cell's type. The constructor looks up the control for the location
 * and replaces the base class's empty-cell text properties. It then builds the symbolic, comment
 * and easy tag providers in the fixed order 0, 1, 2. Value requests go through GetValueProvider,
 * which caches one provider per cell kind. Invoke selects the cell first and then acts on the
 * control according to its type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.Controls;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.UIA
{
    [ComVisible(true)]
    [Guid("CEEEE1F8-8BA7-4096-B5FB-AD961EDA2F0B")]
    internal class GridControlFragmentProvider : DefaultCellFragmentProvider
    {
        #region Locals
        /// <summary>
        /// Cache of value providers keyed by cell kind. If the cell's type changes, the next
        /// request gets, or creates, the provider for the new kind.
        /// </summary>
        private readonly Dictionary<ValueProviderIndex, CellValueProvider> mValueProviders;
        #endregion


        #region Properties
        public GridControl Control { get; internal set; }

        public IRawElementProviderFragment[] TagProviders { get; }
        #endregion

        #region ctor
        public GridControlFragmentProvider(SolmetorInSightDisplayContainer container, SolmetorInSightDisplayProvider root, SolmetorInSightDisplayRowProvider parent, SolmetorCellLocation location)
            : base(container, root, parent, location)
        {
            // Value Providers and Tags
            mValueProviders = new Dictionary<ValueProviderIndex, CellValueProvider>();

            this.Control = this.Display.GridControls[mLocation];
            this.SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "Grid Control");
            this.SetStaticProperty(30107, "Grid Control");
            this.SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, "Grid Control");
            this.SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, true);


            // The help text joins the control's class name and its cell expression; the name joins
            // the location and the class name.
            this.SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, string.Format("{0}: {1}", this.Control.GetType().Name, this.Control.Cell.Expression));
            this.SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, string.Format("{0}: {1}", this.mLocation, this.Control.GetType().Name));

            // Each tag's index argument must equal its slot, because the tags find their siblings
            // by indexing this array.
            this.TagProviders = new IRawElementProviderFragment[]
            {
                new SymbolicTagProvider(0, this),
                new CommentTagProvider(1, this),
                new EasyTagProvider(2, this)
            };
        }
        #endregion

        #region Methods
        private CellValueProvider GetValueProvider()
        {
            Cognex.InSight.Cell.SolmetorCell cell = this.Display.ResultsInternal.Cells[this.mLocation];

            // The cell's runtime type picks the kind. The checks run in this order, and any other
            // type, including a missing cell, stays None.
            ValueProviderIndex index = ValueProviderIndex.None;

            if (cell is InSight.Cell.SolmetorCellListBox)
            {
                index = ValueProviderIndex.ListBox;
            }
            else if (cell is InSight.Cell.SolmetorCellCheckBox)
            {
                index = ValueProviderIndex.CheckBox;
            }
            else if (cell is InSight.Cell.SolmetorCellEditString)
            {
                index = ValueProviderIndex.EditString;
            }
            else if (cell is InSight.Cell.SolmetorCellEditInt)
            {
                index = ValueProviderIndex.EditInt;
            }
            else if (cell is InSight.Cell.SolmetorCellEditFloat)
            {
                index = ValueProviderIndex.EditFloat;
            }

            CellValueProvider provider;
            // A provider is created only on the first request for a kind and is then reused, so
            // repeated Value pattern queries return the same object.
            if (!mValueProviders.TryGetValue(index, out provider))
            {
                switch (index)
                {
                    case ValueProviderIndex.CheckBox:
                        provider = new CheckBoxCellProvider(this.mContainer, this.mLocation);
                        break;

                    case ValueProviderIndex.EditFloat:
                        // EditFloat and EditInt share NumericCellProvider and differ only by the
                        // flag, true here and false below.
                        provider = new NumericCellProvider(this.mContainer, this.mLocation, true);
                        break;

                    case ValueProviderIndex.EditInt:
                        provider = new NumericCellProvider(this.mContainer, this.mLocation, false);
                        break;

                    case ValueProviderIndex.EditString:
                        provider = new StringCellProvider(this.mContainer, this.mLocation);
                        break;

                    case ValueProviderIndex.ListBox:
                        provider = new ListBoxCellProvider(this.mContainer, this.mLocation);
                        break;

                    case ValueProviderIndex.None:
                        // A cell of no recognized kind still gets a base CellValueProvider, so the
                        // Value pattern is answered for every cell kind.
                        provider = new CellValueProvider(this.mContainer, this.mLocation);
                        break;
                }
                mValueProviders[index] = provider;
            }
            return provider;
        }
        public override object GetPatternProvider(int patternId)
        {
            if (patternId == ValuePatternIdentifiers.Pattern.Id)
            {
                // The Value pattern is served by a separate per-kind provider rather than by this
                // fragment; the base handles the remaining patterns.
                return GetValueProvider();
            }
            return base.GetPatternProvider(patternId);
        }
        public override void Invoke()
        {
            // Selecting first and then running DoEvents lets queued Windows Forms messages,
            // including those from the selection change, be handled before the control acts.
            this.Select();
            System.Windows.Forms.Application.DoEvents();

            // The first matching type in this chain decides the action.
            if (this.Control is GridButtonBase)
            {
                GridButtonBase button = (GridButtonBase)this.Control;
                button.PerformAction();
            }
            else if (this.Control is GridCheckBox)
            {
                GridCheckBox check = (GridCheckBox)this.Control;
                // A check box is operated by simulating a Return key press.
                check.OnKeyDown(new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return));
            }
            else if (this.Control is GridTextBase)
            {
                // A text control receives a synthetic mouse press and release at the centre of the
                // cell bounds, worked out by GetCenter.
                System.Drawing.Point p = GetCenter(this.Display.GetCellBounds(new SolmetorCellRange(this.mLocation)));
                GridTextBase text = (GridTextBase)this.Control;
                text.OnMouseDown(p);
                text.OnMouseUp(p);
            }
            else
            {
                // Any other control runs the display's insert-function command.
                this.Display.Edit.InsertFunction.Execute();
            }
        }
        #endregion

        #region IRawElementProviderFragment
        protected override IRawElementProviderFragment GetFirstChild()
        {
            // The children are the tags in slot order: the symbolic tag is first and the easy tag
            // is last.
            return this.TagProviders[0];
        }
        protected override IRawElementProviderFragment GetLastChild()
        {
            return this.TagProviders[this.TagProviders.Length - 1];
        }
        #endregion

        #region ValueProviderIndex
        private enum ValueProviderIndex
        {
            None,
            ListBox,
            CheckBox,
            EditString,
            EditInt,
            EditFloat
        }
        #endregion
    }
}
