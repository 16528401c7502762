/*
 * Reads and writes a region of interest as x, y, width and height, and holds an ROI mode whose
 * support IsROIModeSupported can test.
 */
namespace MivaNix.Acquisition
{
    public interface IAcqROI : Cognex.Rbbt.IObject
    {
        AcqROIModeConstants ROIMode { get; set; }

        void GetROIXYWidthHeight(out int x, out int y, out int width, out int height);
        bool IsROIModeSupported(AcqROIModeConstants mode);
        void SetROIXYWidthHeight(int x, int y, int width, int height);
    }
}
