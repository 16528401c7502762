/*
 * Numbers the twelve morphology operations held by CogBlobMorphologyCollectionClass as 0 to 11:
 * erode, dilate, close and open come in blocks of three, each block ordered horizontal, vertical,
 * square, so CloseSquare is 2 * 3 + 2 = 8.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogBlobMorphologyConstants {

        cogBlobMorphologyErodeHorizontal = 0,

        cogBlobMorphologyErodeVertical = 1,

        cogBlobMorphologyErodeSquare = 2,

        cogBlobMorphologyDilateHorizontal = 3,

        cogBlobMorphologyDilateVertical = 4,

        cogBlobMorphologyDilateSquare = 5,

        cogBlobMorphologyCloseHorizontal = 6,

        cogBlobMorphologyCloseVertical = 7,

        cogBlobMorphologyCloseSquare = 8,

        cogBlobMorphologyOpenHorizontal = 9,

        cogBlobMorphologyOpenVertical = 10,

        cogBlobMorphologyOpenSquare = 0xb,
    }
}
