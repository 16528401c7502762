/*
 * Carries a lookup request's ID, coordinate-space tree and a yes/no response between event source
 * and handler. All three are mutable, so a handler can write Response back to the raiser. The
 * default constructor gives ID 0, no tree and a false response.
 */
using System;
using System.Runtime.InteropServices;
namespace Cognex.VisionPro3D
{
 public class Cog3DTreeLookupEventArgs : EventArgs
 {
  #region private members
  private long mID;
  private Cog3DCoordinateSpaceTree mTree;
  private bool mResponse;
  #endregion
  #region constructors
  public Cog3DTreeLookupEventArgs() 
  {
   mID = 0;
   mTree = null;
   mResponse = false;
  }
  public Cog3DTreeLookupEventArgs(long id, Cog3DCoordinateSpaceTree tree, [MarshalAs(UnmanagedType.U1)] bool response) 
  {
   mID = id;
   mTree = tree;
   mResponse = response;
  }
  #endregion
  #region public functions
  public long ID
  {
   get{return mID;}
   set{mID = value;}
  }
  public Cog3DCoordinateSpaceTree Tree
  {
   get{return  mTree;}
   set{ mTree = value; }
  }
  /// <summary>
  /// Marshaled as a one-byte boolean for both get and set.
  /// </summary>
  public bool Response
  {
   [return :MarshalAs(UnmanagedType.U1)]get{return mResponse;}
   [param:MarshalAs(UnmanagedType.U1)]set{mResponse = value;}
  }
  #endregion
 }
}
