/*
 * Output format choice: same as the input image, or 8-bit grey.
 */
namespace Cognex.VisionPro.Interop {
    public enum CogIPOneImageGaussSamplerImageFormatConstants {
        cogIPOneImageGaussSamplerImageFormatSameAsInputImage = 0,
        cogIPOneImageGaussSamplerImageFormat8Grey = 1,
    }
}
