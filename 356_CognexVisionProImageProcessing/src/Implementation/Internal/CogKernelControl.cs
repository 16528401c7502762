#region Namespace Declarations

#region system namespaces
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;
using System.ComponentModel;
using System.Collections;
using Cognex.VisionPro.ImageProcessing;
#endregion system namespaces
#endregion Namespace Declarations

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    /// <summary>
    /// This class adapts a two dimensional array by implementing the List of List of T interface.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class CogKernelAdapter<T> : List<CogKernelRowAdapter<T>>
    {
        #region delegate declarations
        public delegate T CogGetValueDelegate(int c,int r);
        public delegate void CogSetValueDelegate(int c,int r,T newVal);
        #endregion delegate declarations


        #region Public Methods   
        /// <summary>
        /// the specified delegates are used to read and write values in the underlying two D array.
        /// </summary>
        /// <param name="getValue">the delegate used to read a value from the array</param>
        /// <param name="setValue">the delegate used to set a value in the array</param>
        /// <param name="height">the height of the array</param>
        /// <param name="width">the width of the array</param>
        public CogKernelAdapter(CogGetValueDelegate getValue, CogSetValueDelegate setValue, int height, int width)
        {
            GetValue = getValue;
            SetValue = setValue;
            for (int row = 0; row < height; row++)
            {
                CogKernelRowAdapter<T> newRow = new CogKernelRowAdapter<T>();
                Add(newRow);
                for (int y = 0; y < width; y++)
                {
                    // The delegates take (column, row), so y here is the column index. A height of
                    // 3 and a width of 5 give 3 rows of 5 values each.
                    this[row].Add(GetValue(y, row));
                }
                // The handler is attached only after the row is filled, so the initial Adds are
                // never written back; only later replacements reach SetValue.
                newRow.ReplacedItem += new CogCollectionReplaceEventHandler(newRow_ReplacedItem);
            }
        }


        #endregion Public Methods

        #region Private MemberVariables
        private CogGetValueDelegate GetValue;
        private CogSetValueDelegate SetValue;
        #endregion Private MemberVariables


        #region Private methods

        void newRow_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            // The row is found by its position in this list. A row that is not in the list gives
            // -1.
            int row = IndexOf(sender as CogKernelRowAdapter<T>);
            int column = e.Index;
            SetValue(column, row, (T)e.NewValue);
        }

        #endregion Private methods
    }

    /// <summary>
    /// the class implements a List of T interface for a specific row by implementing an
    /// indexed property descriptor for each entry in the specified row.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class CogKernelRowAdapter<T> : Cognex.VisionPro.Implementation.CogSerializableCollectionBase<T>
    {
        #region GetProperties Override
        /// <summary>
        /// This returns one descriptor per element, so a grid bound to the row shows each kernel
        /// entry as its own column, read and written through the int indexer "Item". If no such
        /// indexer is found, indexProp stays null.
        /// </summary>
        protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyInfo indexProp = null;
            PropertyInfo[] props = base.GetType().GetProperties();
            foreach (PropertyInfo prop in props)
            {
                if (prop.Name == "Item")
                {
                    ParameterInfo[] parameters = prop.GetIndexParameters();
                    if (parameters.Length == 1 && parameters[0].ParameterType == typeof(int))
                    {
                        indexProp = prop;
                        break;
                    }
                }
            }

            ArrayList properties = new ArrayList();
            for (int i = 0; i < Count; i++)
            {
                properties.Add(new CogIndexedPropertyDescriptor(indexProp, typeof(CogKernelRowAdapter<T>), new object[] { i }));
            }

            // The ArrayList is copied into a typed PropertyDescriptor array because the collection
            // constructor requires one.
            return new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));
        }
        #endregion GetProperties Override
    }
    internal class CogKernelDataGridState
    {
        #region Data Members
        public Point currentCellAddress;
        public int horizontalScrollOffset;
        public int firstDisplayedScrollingRowIndex;
        #endregion Data Members

        #region Internal Methods

        /// <summary>
        /// the state of the datagridview is sacved.  This was added to
        /// keep the display consistant after a change in the data.
        /// </summary>
        /// <param name="dgv">the datagridview being saved</param>
        /// <returns>the current state of the daTAGRIDVIEW.</returns>
        internal static CogKernelDataGridState SaveKernelDataGridState(DataGridView dgv)
        {
            // save the current display information
            CogKernelDataGridState state = new CogKernelDataGridState();
            // CurrentCellAddress is (-1, -1) when no cell is current; restoring that address then
            // throws, and the throw is absorbed below.
            state.currentCellAddress = dgv.CurrentCellAddress;
            state.horizontalScrollOffset = dgv.HorizontalScrollingOffset;
            state.firstDisplayedScrollingRowIndex = dgv.FirstDisplayedScrollingRowIndex;

            return state;
        }


        /// <summary>
        /// the informationi is replaced back into the DataGridView
        /// </summary>
        /// <param name="dgv">the DataGridView to use</param>
        internal void RestoreKernelDataGridState(DataGridView dgv)
        {
            // now set the display information back to what it was before the refresh
            // put in a try/catch to protext against any exceptions that may occur
            try
            {
                // The current cell is set before the scroll offsets, because selecting a cell can
                // scroll it into view; setting the offsets afterwards restores the saved view. Any
                // failure, such as the grid having fewer rows or columns after a refresh, is
                // ignored, and whatever steps follow it are skipped.
                dgv.CurrentCell = dgv[currentCellAddress.X, currentCellAddress.Y];
                dgv.HorizontalScrollingOffset = horizontalScrollOffset;
                dgv.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
            }
            catch { }
        }

        #endregion Internal Methods
    }
}
