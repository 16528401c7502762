using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Represents an Item in an EasyView instance(Calibration...)
    /// Includes the Cell location of the item
    /// </summary>
    public class EasyViewInstanceItem
    {
        internal EasyViewInstanceItem()
        { }

        internal EasyViewInstanceItem(SolmetorEasyViewItem item)
        {
            Caption = item.Caption;
            DataType = item.DataType;
            Editable = item.Editable;
            // Labels map to 1 and everything else to 0 in the local item type enum.
            ItemType = (EasyViewInstanceItemType) (item.ItemType == SolmetorEasyViewItemType.Label ? 1:0);
            Location = item.Location;
            Name = item.Name;
            ReadOnly = item.ReadOnly;
        }

        /// <summary>
        /// Name of the item given in 'EasyViewDescription', can not use this to Identify if the 'IsEmpty', use 'Id' instead
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Single line or multi line
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Unique ItemType given in the 'IEasyViewController'
        /// </summary>
        public EasyViewInstanceItemType ItemType { get; internal set; }

        /// <summary>
        /// Item type At index 2 of 'EasyViewDescription'
        /// </summary>
        internal string DataType { get; set; }

        /// <summary>
        /// Item type At index 3 of 'EasyViewDescription'
        /// </summary>
        internal bool ReadOnly { get; set; }

        /// <summary>
        /// Item type At index 4 of 'EasyViewDescription'
        /// </summary>
        internal bool Editable { get; set; }

        /// <summary>
        /// Location of the item in EasyBuilder
        /// </summary>
        internal SolmetorCellLocation Location { get; set; }

        /// <summary>
        /// Use this to identify it the 'IsEmpty', must be given in the 'IEasyViewController',
        /// It will be -1 if not given
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Rebuilds the underlying item; every type that is not a label becomes a tool.
        /// </summary>
        internal SolmetorEasyViewItem ToEasyViewItem()
        {
            return new SolmetorEasyViewItem(this.Name, this.Caption, this.DataType, this.Editable, this.ItemType  == EasyViewInstanceItemType.Label ? SolmetorEasyViewItemType.Label: SolmetorEasyViewItemType.Standard, this.Location, this.ReadOnly);
        }
    }
}
