/*
 * Base for the edit text contents. It marks the cell type as writable and declares ComputeValue
 * and PropertyType abstract again, so every subclass must supply its own value and type.
 */
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.InSight.CellContent
{
    /// <summary>
    /// Base Class for Edit Text Classes (i.e. TelvarenInSightEditString, TelvarenInSightEditInteger, TelvarenInSightEditFloat)
    /// </summary>
    internal abstract class TelvarenInSightEditTextContentBase : TelvarenInSightCellContent
    {
        protected abstract override object ComputeValue();
        public abstract override System.Type PropertyType
        {
            get;
        }
        protected override bool CellTypeIsReadOnly 
        { 
            get
            {
                return false;
            }
        }

        internal TelvarenInSightEditTextContentBase(TelvarenInSightCell cell)
            : base(cell)
        {
        }
        
    }
}
