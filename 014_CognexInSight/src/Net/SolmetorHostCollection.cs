using System;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Internal;
using Cognex.InSight.Net.Internal;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Internal;

namespace Cognex.InSight.Net
{
	/// <summary>
	/// Represents a collection of <see cref="SolmetorHostSensor"></see> instances.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.GuidAttribute("C09BDAAF-DAC2-44d6-B6E3-86D6D265DE7B")]
	public sealed class SolmetorHostCollection : System.Collections.IEnumerable
  {
    private readonly ArrayList mHosts;

    internal SolmetorHostCollection()
    {
      mHosts = new ArrayList();
    }

    internal SolmetorHostCollection(SolmetorHostCollection original)
    {
      mHosts = (ArrayList)original.mHosts.Clone();
    }

    /// <summary>
    /// Gets the number of host sensor instances in this collection.
    /// </summary>
    public int Count
    {
      get { return mHosts.Count; }
    }

    /// <summary>
    /// Gets the host sensor instance at the specified index.
    /// </summary>
    public SolmetorHostSensor this[int index]
    {
      get {      
        return (SolmetorHostSensor) mHosts[index]; 
      }
    }

    /// <summary>
    /// Gets the host sensor instance with the specified name.
    /// </summary>
    public SolmetorHostSensor this[String name]
    {
      get 
      {
        for( int i=0;i<mHosts.Count;i++ ) 
        {
          SolmetorHostSensor host = (SolmetorHostSensor) mHosts[i];
          if( (host!=null) && (host.Name.Equals(name)) )
          {
            return host;
          }
        }
        return null;
      }
    }

    //--------
    /// <summary>
    /// Gets all of the hosts as an array.
    /// </summary>
    /// <remarks>
    /// This property is rarely needed by customers and may be omitted from the documentation.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorHostSensor[] Items
    {
      get
      {
        SolmetorHostSensor[] result = new SolmetorHostSensor[this.Count];
        mHosts.CopyTo(result, 0);
        return result;
      }
    }

    /// <summary>
    /// Returns an enumerator over all of the InSight host sensors in this collection.
    /// </summary>
    /// <remarks>
    /// This method is rarely needed by customers and may be omitted from the documentation.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public IEnumerator GetEnumerator()
    {
      return mHosts.GetEnumerator();
    }

    internal void Add(SolmetorHostSensor host)
    {
      // Hosts without a name are never stored, since lookups go by Name.
      if(host != null && host.Name != null && host.Name != "") 
      {      
        for (int i=0; i<mHosts.Count; i++)
        { 
          // Since search is done on the Name property, check MacAddress here 
          if(((SolmetorHostSensor)mHosts[i]).Matches(host)) 
          {
            // An older entry for the same sensor is removed, and the new one is appended at the
            // end.
            mHosts.RemoveAt(i);
            break;
          }
        }
        mHosts.Add(host);
      }
    }

    internal void Remove(SolmetorHostSensor host)
    {
      mHosts.Remove(host);
    }

    internal void Clear()
    {
      mHosts.Clear();
    }

    internal SolmetorHostSensor GetHost(long mac)
    {
      for( int i=0; i<mHosts.Count; i++ ) 
      {
        SolmetorHostSensor host = (SolmetorHostSensor) mHosts[i];
        // Entries are cast without a null check, unlike the name indexer.
        if( host.MacAddressLong.Equals(mac) ) {
          return host;
        }
      }
      
      return null;
    }
	}
}
