/*
 * Selects which graphics CreateResultGraphics builds for a blob result. Each member other than
 * None and All is a single bit, so members combine with |, e.g. Boundary | BoundingBoxPixelAligned
 * = 4 | 0x10 = 0x14. All is -1, which has every bit set in two's complement, so it includes each
 * flag.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogBlobResultGraphicConstants {

        cogBlobResultGraphicNone = 0,

        cogBlobResultGraphicTipText = 1,

        cogBlobResultGraphicCenterOfMass = 2,

        cogBlobResultGraphicBoundary = 4,

        cogBlobResultGraphicBoundingBoxPixelAligned = 0x10,

        cogBlobResultGraphicBoundingBoxPrincipalAxis = 0x20,

        cogBlobResultGraphicBoundingBoxExtremaAngle = 0x40,

        cogBlobResultGraphicBoundingBoxSelectedSpace = 0x80,

        cogBlobResultGraphicMedianPixelAligned = 0x100,

        cogBlobResultGraphicMedianPrincipalAxis = 0x200,

        cogBlobResultGraphicMedianExtremaAngle = 0x400,

        cogBlobResultGraphicMedianSelectedSpace = 0x800,

        cogBlobResultGraphicAll = -1,
    }
}
