/*
 * Diagnostic record choices as separate bits spread over three hex digits, so any set of them
 * combines with | without overlap.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogFixtureNPointToNPointLastRunRecordDiagConstants {
        
        cogFixtureNPointToNPointLastRunRecordDiagNone = 0,
        
        cogFixtureNPointToNPointLastRunRecordDiagInputImageByReference = 0x1,
        
        cogFixtureNPointToNPointLastRunRecordDiagUnfixturedAxes = 0x10,
        
        cogFixtureNPointToNPointLastRunRecordDiagFixturedAxes = 0x20,
        
        /// <summary>
        /// For example, UnfixturedPoints | RawFixturedPoints is 0x100 | 0x200 = 0x300, and (value
        /// &amp; 0x200) != 0 tests for the raw fixtured points.
        /// </summary>
        cogFixtureNPointToNPointLastRunRecordDiagUnfixturedPoints = 0x100,
        
        cogFixtureNPointToNPointLastRunRecordDiagRawFixturedPoints = 0x200,
        
        cogFixtureNPointToNPointLastRunRecordDiagRawFixturedAxes = 0x400,
        
        cogFixtureNPointToNPointLastRunRecordDiagAll = -1,
    }
}
