/*
 * Holds a pulse output called DataReady together with an untyped list of entries. The class does
 * nothing with either one, so callers decide how the two are paired.
 */
using System;
using System.Collections;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Class CogIODiscreteDataList.
    /// </summary>
    public class CogIODiscreteDataList
    {
        private CogIOPulseData _dataReady;
        /// <summary>
        /// The list is created once and handed out by reference with no setter, so it is never null
        /// and callers change its contents directly.
        /// </summary>
        private ArrayList _dataList = new ArrayList();

        public CogIODiscreteDataList()
        {
        }

        public CogIOPulseData DataReady
        {
            get
            {
                return _dataReady;
            }

            set
            {
                // DataReady starts out null, and the getter returns null until a value is set.
                // Once a value is set it can't be cleared, because null is refused here.
                if (value == null)
                    throw new ArgumentNullException("DataReady");

                _dataReady = value;
            }
        }

        public ArrayList DataList
        {
            get
            {
                return _dataList;
            }
        }
    }
}
