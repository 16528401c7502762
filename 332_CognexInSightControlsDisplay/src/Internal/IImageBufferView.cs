/*
 * Holds a write-only image buffer count with its minimum and maximum, plus enable flags for the
 * count and for OK. Nothing can be read back through this contract.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IImageBufferView
    {
        int ImageBufferCount
        {
            set;
        }

        int MinimumImageBufferCount
        {
            set;
        }

        int MaximumImageBufferCount
        {
            set;
        }

        bool ImageBufferEnabled
        {
            set;
        }

        bool OkEnabled
        {
            set;
        }
    }
}
