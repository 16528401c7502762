/*
 * Holds a table's relative position and three integer scale values, and gives value equality over
 * those four fields through ==, != and Equals, all of which route through the == operator.
 */
using System.Resources;
using Cognex.Telvaren;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenTableConfiguration
    {
        public TelvarenRelativePosition TablePosition;
        public int TableScale;
        public int CellWidthScale;
        public int CellHeightScale;

        public TelvarenTableConfiguration()
        {
            TablePosition = TelvarenRelativePosition.Default;
            TableScale = 100;
            CellWidthScale = 100;
            CellHeightScale = 100;
        }

        public TelvarenTableConfiguration(TelvarenRelativePosition pos, int scale, int wScale, int hScale)
        {
            TablePosition = pos;
            TableScale = scale;
            CellWidthScale = wScale;
            CellHeightScale = hScale;
        }

        /// <summary>
        /// Two null references compare equal, and a null against a non-null compares unequal;
        /// otherwise all four fields must match.
        /// </summary>
        public static bool operator ==(TelvarenTableConfiguration a, TelvarenTableConfiguration b)
        {
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }

            if (object.ReferenceEquals(b, null))
            {
                return false;
            }

            return (a.TablePosition == b.TablePosition &&
                   a.TableScale == b.TableScale &&
                   a.CellWidthScale == b.CellWidthScale &&
                   a.CellHeightScale == b.CellHeightScale);

        }

        public static bool operator !=(TelvarenTableConfiguration a, TelvarenTableConfiguration b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // A null or non-TelvarenTableConfiguration argument fails the is test, so it returns
            // false before the cast is reached.
            return ((obj is TelvarenTableConfiguration) && ((TelvarenTableConfiguration)obj == this));
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 1, so configurations that compare equal always share a hash
            // code, even after their public fields change.
            return 1;
        }
    }
}
