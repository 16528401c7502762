namespace Cognex.InSight.EZBuilderView.Tools
{
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Graphic;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// This class defines an element of the compound subregion list used
    /// in the EasyBuilder tools.
    /// </summary>
    public class CompositeRegionListElement
    {
        /// <summary>
        /// Gets the index of the element
        /// </summary>
        public string Index { get; private set; }
        /// <summary>
        /// Gets the operation string of the element
        /// </summary>
        public string Operation { get; private set; }
        /// <summary>
        /// Gets the Type - the name of the element as a string
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// Gets the data element from the SOLMETOR
        /// </summary>
        public SolmetorCompositeSubregion Data { get; private set; }

        /// <summary>
        /// Constructor.  Update stores the values of the subregion to the element.
        /// </summary>
        /// <param name="index">index of the element</param>
        /// <param name="subregion">subregion to store in the object</param>
        public CompositeRegionListElement(int index, SolmetorCompositeSubregion subregion)
        {
            // The constructor goes through Update so that new and refreshed elements fill their
            // fields the same way.
            Update(index, subregion);
        }

        /// <summary>
        /// Stores data element from sensor in object.
        /// The index and various string components of the element are updated.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="subregion"></param>
        public void Update(int index, Cognex.InSight.Graphic.SolmetorCompositeSubregion subregion)
        {
            switch (subregion.ShapeType)
            {
                // change Rect to Rectangle
                case SolmetorCompositeShapeType.RegionType:
                    // Rect gets the localized "Rectangle" text instead of the enum converter's
                    // name.
                    Type = EZBuilderView.Rectangle;
                    break;
                default:
                    Type = TypeDescriptor.GetConverter(subregion.ShapeType).ConvertToString(subregion.ShapeType);
                    break;
            }
            // The displayed index is one-based, so the input 0 is shown as "1".
            Index = (index + 1).ToString();
            Operation = TypeDescriptor.GetConverter(subregion.Operation).ConvertToString(subregion.Operation);
            // This keeps a reference to the subregion itself so it can be used again after
            // editing.
            Data = subregion;
        }
    }
}
