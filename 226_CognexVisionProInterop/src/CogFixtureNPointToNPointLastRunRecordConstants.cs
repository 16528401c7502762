/*
 * Only OutputImage (0x1) can be picked on its own; All is -1, so it sets every bit.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogFixtureNPointToNPointLastRunRecordConstants {
        
        cogFixtureNPointToNPointLastRunRecordNone = 0,
        
        cogFixtureNPointToNPointLastRunRecordOutputImage = 0x1,
        
        cogFixtureNPointToNPointLastRunRecordAll = -1,
    }
}
