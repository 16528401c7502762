/*
 * Declares the delegate types for the grid columns' events; DataGridFillVectorHandler fills strs
 * by reference and returns false to cancel opening the vector view.
 */
using System;
using System.Windows.Forms;    

namespace Cognex.VisionPro.ResultsAnalysis
{
    delegate void BoolValueChangedEventHandler(Object sender, BoolValueChangedEventArgs e);

    delegate void EnableCellEventHandler(Object sender, DataGridEnableEventArgs e);

    delegate void ColorCellHandler(Object sender, DataGridColorCellEventArgs ea);

    public delegate bool DataGridFillVectorHandler(int row, ref string[] strs);
}
