/*
 * Ellipse direction adornment choices: none (0), arrow (1) or solid arrow (2).
 */
namespace Cognex.VisionPro.Interop {
    public enum CogEllipseDirectionAdornmentConstants {
        cogEllipseDirectionAdornmentArrow = 1,
        cogEllipseDirectionAdornmentNone = 0,
        cogEllipseDirectionAdornmentSolidArrow = 2
    }
}
