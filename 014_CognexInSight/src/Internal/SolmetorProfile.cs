using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace  Cognex.InSight.Internal
{

    /// <summary>
    /// Represents the profile settings for a cell during job execution.
    /// </summary>
    [ ComVisible(false) ]
    public sealed class SolmetorProfile : IEnumerable, ICloneable
    {
        internal const int PROFILE_FLAGTIME = 0x0000;
        internal const int PROFILE_FLAGINIT = 0x0001;
        internal const int PROFILE_FLAGDEPEND = 0x0002;
        internal const int PROFILE_dummy = 0x0003;

        [Flags, ComVisible(false)]
        public enum ProfileFlags : int
        {
            INCLUDE_ACQ = 0x0001,
            DEPENDENCY = 0x0008,
            REQINIT = 0x0010,
            EXECFROM = 0x0020,
            REFRESH = 0x0040
        }

        /// <summary>
        /// Constructs a new profile instance.
        /// </summary>
        public SolmetorProfile()
        {
        }

        /// <summary>
        /// Constructs a new profile instance using another instance's data as a template.
        /// </summary>
        /// 
        /// <param name="original">
        /// The profile instance whose values will be copied into the new instance.
        /// </param>
        private SolmetorProfile(SolmetorProfile original)
        {
            m_ProfileItems = new SolmetorProfileItem[original.Count];

            for (int i = 0; i < original.Count; i++)
            {
                m_ProfileItems[i] = original.m_ProfileItems[i];
            }
        }

        public void ProfileInitReadBinary(System.IO.BinaryReader br)
        {
            br.ReadInt16(); /* timeCompletion */

            int count = br.ReadInt32();
            if (count > 0)
            {
                ArrayList items = new ArrayList();
                for (int i = 0; i < count; i++)
                {
                    short row = br.ReadInt16();
                    short col = br.ReadInt16();
                    items.Add(new SolmetorProfileItem(row, col));
                }
                m_ProfileItems = (SolmetorProfileItem[])items.ToArray(typeof(SolmetorProfileItem));
            }
        }

        public void ProfileReadBinary(IspReader br)
        {
            int cellType = br.ReadUInt16();
            int row = br.ReadInt16();
            int col = br.ReadInt16();
            SolmetorProfileItem item = FindItem(row, col);
            if (item != null)
            {
                item.ReadBinary(br, cellType, row, col);
            }
        }

        public void ProfileCompleteReadBinary(System.IO.BinaryReader br)
        {
            br.ReadUInt16(); /* REQ_PROFILE_COMPLETE */

            m_MSec = br.ReadInt32();
            m_USec = br.ReadUInt16();
        }

        internal void ClearItemData()
        {
            if (m_ProfileItems != null)
            {
                for (int i = 0; i < m_ProfileItems.Length; i++)
                {
                    m_ProfileItems[i].ClearData();
                }
            }
        }

        public SolmetorProfileItem FindItem(int row, int col)
        {
            SolmetorProfileItem foundItem = null;

            for (int i = 0; i < m_ProfileItems.Length; i++)
            {
                SolmetorProfileItem item = (SolmetorProfileItem)this.m_ProfileItems[i];

                if (item.Row == row && item.Column == col)
                {
                    foundItem = item;
                    break;
                }
            }

            return (foundItem);
        }

        /// <summary>
        /// Time it takes in ms to execute the job.
        /// </summary>
        public double Time
        {
            get { return m_MSec + (m_USec / 1000.0); }
        }

        /// <summary>
        /// Number of items in the profile.
        /// </summary>
        public int Count
        {
            get { return m_ProfileItems.Length; }
        }

        /// <summary>
        /// Retrieve the profile for a cell by its index.
        /// </summary>
        /// <param name="index">The index of the cell to retrieve.</param>
        /// <value>The profile settings for a cell.</value>
        public SolmetorProfileItem this[int index]
        {
            get { return m_ProfileItems[index]; }
            set { m_ProfileItems[index] = value; }
        }

        /// <summary>
        /// Retrieves profile for a cell by its full address within a sensor.
        /// </summary>
        /// <param name="location">The address of the cell to find.</param>
        /// <value>The profile settings for a cell.</value>
        public SolmetorProfileItem this[SolmetorCellLocation location]
        {
            get
            {
                for (int ii = 0; ii < m_ProfileItems.Length; ii++)
                {
                    SolmetorProfileItem item = (SolmetorProfileItem)this.m_ProfileItems[ii];

                    if (item.Row == location.Row && item.Column == location.Column)
                    {
                        return (item);
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Implements the IEnumerable interface required for enumerating generic collections.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new ProfileCollectionEnumerator(this.m_ProfileItems);
        }

        /// <summary>
        /// Provides the object copy operation.
        /// </summary>
        public object Clone()
        {
            return new SolmetorProfile(this);
        }

        private int m_MSec;
        private int m_USec;
        private SolmetorProfileItem[] m_ProfileItems = new SolmetorProfileItem[0];
    }

    internal class ProfileCollectionEnumerator : IEnumerator
    {
        private readonly SolmetorProfileItem[] m_ProfileItems;

        private int m_Index;

        internal ProfileCollectionEnumerator(SolmetorProfileItem[] items)
        {
            m_ProfileItems = items;
            m_Index = -1;
        }


        public bool MoveNext()
        {
            m_Index++;

            if (m_Index >= m_ProfileItems.Length)
            {
                return false;
            }

            return true;
        }

        public object Current
        {
            get
            {
                return m_ProfileItems[m_Index];
            }
        }

        public void Reset()
        {
            m_Index = -1;
        }
    }
}
