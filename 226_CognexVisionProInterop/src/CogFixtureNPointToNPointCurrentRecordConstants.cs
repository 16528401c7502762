/*
 * Single-bit values that pick items to record, meant to be combined with |; None is zero and All
 * is -1, which sets every bit.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// There is no [Flags] attribute, so a combined value prints as a number: InputImage |
    /// UnfixturedPoints is 0x5, and ToString gives "5".
    /// </summary>
    public enum CogFixtureNPointToNPointCurrentRecordConstants {
        
        cogFixtureNPointToNPointCurrentRecordNone = 0,
        
        cogFixtureNPointToNPointCurrentRecordInputImage = 0x1,
        
        cogFixtureNPointToNPointCurrentRecordUnfixturedAxes = 0x2,
        
        cogFixtureNPointToNPointCurrentRecordUnfixturedPoints = 0x4,
        
        cogFixtureNPointToNPointCurrentRecordRefImage = 0x10,
        
        cogFixtureNPointToNPointCurrentRecordRawFixturedAxes = 0x20,
        
        cogFixtureNPointToNPointCurrentRecordRawFixturedPoints = 0x40,
        
        cogFixtureNPointToNPointCurrentRecordFixturedAxes = 0x80,
        
        cogFixtureNPointToNPointCurrentRecordAll = -1,
    }
}
