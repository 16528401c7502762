/*
 * Forms the shared base of the input and output buffer editors. It holds read-write enable flags
 * for add, move up, move down, remove and reset, the data type and element size with their enabled
 * flags, and a separate read-write maximum element size.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IFormatIOBufferView
    {
        bool AddEnabled
        {
            set; get;
        }

        bool MoveUpEnabled
        {
            set; get;
        }

        bool MoveDownEnabled
        {
            set; get;
        }

        bool RemoveEnabled
        {
            set; get;
        }

        bool ResetEnabled
        {
            set; get;
        }

        FormatInputOutputBufferDataType DataType
        {
            get; set;
        }

        bool DataTypeEnabled
        {
            get; set;
        }

        int ElementSize
        {
            get; set;
        }

        bool ElementSizeEnabled
        {
            get; set;
        }

        int MaximumElementSize
        {
            get; set;
        }

    }
}
