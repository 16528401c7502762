/*
 * Holds prio events behind IEventCollection and persists them through the Saved Events property,
 * which reads them out as an object array and on set replaces the whole list with a new
 * PrioEventList built from the items.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.InSight.IO.Collections
{
    [TypeName("PrioEventCollection")]
    public class PrioEventCollection
    {
        private IEventCollection _prioEvents;

        public PrioEventCollection()
        {
            _prioEvents = new PrioEventList();
        }

        [Saved]
        public object[] Events
        {
            get
            {
                // ToArray yields a new array, so editing the returned array leaves the stored list
                // unchanged.
                var asArray = ((IEnumerable<IPrioEvent>)_prioEvents).ToArray();
                return asArray;
            }
            set
            {
                _prioEvents = new PrioEventList((IEnumerable)value);
            }
        }

        internal PrioEventList ToClass()
        {
            return _prioEvents as PrioEventList;
        }

    }
}
