/*
 * Picks the text encoding for a CognexLanguage and falls back to code page 1252 whenever the
 * requested code page cannot be obtained.
 */
using System.Text;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    class InSightEncoding
    {
        public static Encoding GetEncoding(CognexLanguage language)
        {
            Encoding encoding;
            try
            {
                switch (language)
                {
                    // All six of these languages share code page 932; only Korean and Simplified
                    // Chinese get their own pages.
                    case CognexLanguage.English:
                    case CognexLanguage.German:
                    case CognexLanguage.Spanish:
                    case CognexLanguage.French:
                    case CognexLanguage.Italian:
                    case CognexLanguage.Japanese:
                        encoding = Encoding.GetEncoding(932);
                        break;
                    case CognexLanguage.Korean:
                        encoding = Encoding.GetEncoding(949);
                        break;
                    case CognexLanguage.SimplifiedChinese:
                        encoding = Encoding.GetEncoding(936);
                        break;
                    // Any other language value gets 1252.
                    default:
                        encoding = Encoding.GetEncoding(1252);
                        break;
                }
            }
            catch
            {
                // Encoding.GetEncoding throws when the runtime does not provide a code page, so
                // any failure in the switch ends here with 1252.
                encoding = Encoding.GetEncoding(1252);
            }

            return encoding;
        }
    }
}
