/*
 * Turns a CamelCase identifier into spaced words by adding a space before an uppercase letter that
 * follows an earlier one and is followed by a character that is not uppercase.
 */
using System.Text;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public abstract class
        StringConverter
    {
        public static string InsertSpaces(string str)
        {
            StringBuilder sb = new StringBuilder();

            int iStrLength = str.Length;
            int iLastCaphitalLetter = -1;

            for (int i = 0; i < iStrLength; ++i)
            {
                if ('A' <= str[i] && str[i] <= 'Z')
                {
                    // Example: IPAddress gives IP Address, while pixelFormat is unchanged because
                    // no earlier capital exists.
                    if (iLastCaphitalLetter >= 0 &&
                        iLastCaphitalLetter <= i - 1 && 
                        i < iStrLength - 1)
                    {
                        if ('A' > str[i + 1] || str[i + 1] > 'Z')
                        {
                            sb.Append(' ');
                        }
                    }

                    iLastCaphitalLetter = i;
                }

                sb.Append(str[i]);
            }

            return sb.ToString();
        }
    }
}
