using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Encoder statistics object
    /// </summary>
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", Justification = "Don't want to update the public API at this time.")]
    public struct SolmetorEncoderStatistics
    {
        /// <summary>
        /// Gets the encoder count.
        /// </summary>
        /// <value>The encoder count.</value>
        public float EncoderCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the missed trigger count.
        /// </summary>
        /// <value>The missed trigger CNT.</value>
        public int MissedTriggerCnt
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the output overlapped count.
        /// </summary>
        /// <value>The output overlapped CNT.</value>
        public int OutputOverlappedCnt
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the output overrun count.
        /// </summary>
        /// <value>The output overrun CNT.</value>
        public int OutputOverrunCnt
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the output buffer full count.
        /// </summary>
        /// <value>The output buffer full CNT.</value>
        public int OutputBufferFullCnt
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates the default.
        /// </summary>
        /// <returns></returns>
        public static SolmetorEncoderStatistics CreateDefault()
        {
            // All counters start at zero, which is also what a response that omits a given entry
            // leaves in place.
            return new SolmetorEncoderStatistics()
                {
                    EncoderCount = 0.0f,
                    MissedTriggerCnt = 0,
                    OutputBufferFullCnt = 0,
                    OutputOverrunCnt = 0,
                    OutputOverlappedCnt = 0
                };
        }

        /// <summary>
        /// Reads the binary.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal void ReadBinary(IspReader reader)
        {
            // reserved bytes
            reader.ReadBytes(8);

            // The stream is a list of (type, value) pairs, so the fields can arrive in any order
            // and any subset. A count of zero or less reads nothing.
            int iStatisticsCount = reader.ReadInt32();

            for (int i = 0; i < iStatisticsCount; ++i)
            {
                SolmetorStatisticsType type = (SolmetorStatisticsType)reader.ReadUInt32();

                switch (type)
                {
                    case SolmetorStatisticsType.EncoderCount:
                        // The count is read as Int32 and widened to float, so values above 2^24
                        // lose precision.
                        EncoderCount = reader.ReadInt32();
                        break;

                    case SolmetorStatisticsType.MissedTriggerCount:
                        MissedTriggerCnt = reader.ReadInt32();
                        break;

                    case SolmetorStatisticsType.OutputOverlappedCnt:
                        OutputOverlappedCnt = reader.ReadInt32();
                        break;

                    case SolmetorStatisticsType.OutputOverrunCnt:
                        OutputOverrunCnt = reader.ReadInt32();
                        break;

                    case SolmetorStatisticsType.OutputBufferFullCnt:
                        OutputBufferFullCnt = reader.ReadInt32();
                        break;

                    default:
                        // An unknown type is skipped; its value is consumed so that any entries
                        // after it stay aligned.
                        reader.ReadInt32();
                        break;
                }
            }
        }
    }
}
