/*
 * Most point edits are paired with a Can check that takes the same index, so a caller can test
 * whether a delete, open, close or insert is allowed before making it.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    /// <summary>
    /// Provides all the fuctionality of a polyline shape, plus supporting
    /// complete editing via the EditablePolylinePicture class.
    /// </summary>
    public interface IEditablePolylineShape : IPolylineShape
    {
        bool CanDeletePoint(int pointIndex);

        void DeletePoint(int pointIndex);

        bool CanDeletePointsBefore(int pointIndex);

        void DeletePointsBefore(int pointIndex);

        bool CanDeletePointsAfter(int pointIndex);

        void DeletePointsAfter(int pointIndex);

        bool CanOpenPolygon(int pointIndex);

        void OpenPolygon(int pointIndex);

        bool CanClosePolyline();

        void ClosePolyline();

        /// <summary>
        /// SetPoint, Translate and UpdateAdjustmentString have no matching Can check.
        /// </summary>
        void SetPoint(int pointIndex, SolmetorImageLocation location);

        bool CanInsertPoint(int insertIndex);

        void InsertPoint(int insertIndex, SolmetorImageLocation location);

        void Translate(float dx, float dy);

        void UpdateAdjustmentString(string newAdjustmentString);
    }
}
