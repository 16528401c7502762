/*
 * Finds frame grabbers through the MivaNix acquisition library and keeps one of them as the
 * current selection. FindFrameGrabbers must run first, because it fills the collection that every
 * other member reads and selects the first grabber by default. The FindFrameGrabber overloads and
 * the SelectedFrameGrabber setter change that same selection. FrameGrabberName and
 * FrameGrabberNames turn grabbers into display strings.
 */
using System;
using System.Windows.Forms;
using MivaNix;
using MivaNix.Acquisition;
using MivaNix.Acquisition.Implementation;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
  public class AcqFifoHandler
  {
    private IFrameGrabber _mFrameGrabber;
    private string[] _mFrameGrabberNames;
    private FrameGrabberReadOnlyCollection _mFrameGrabbers;

    public AcqFifoHandler()
    {
    }

    public IFrameGrabber SelectedFrameGrabber
    {
      set
      {
        // The value is stored only when a grabber in the collection has the same Name and Index.
        // Otherwise the selection stays as it was. Any exception during the search is shown in a
        // message box and is not rethrown.
        try
        {
          foreach (IFrameGrabber fg in _mFrameGrabbers)
          {
            if (fg.Name == value.Name && fg.Index == value.Index)
            {
              _mFrameGrabber = value;
              break;
            }
          }
        }
        catch (Exception exc)
        {
          MessageBox.Show("Unexpected error : " + exc.Message);
        }
      }
      get
      {
        return _mFrameGrabber;
      }
    }

    public IFrameGrabber FindFrameGrabber(string name, int index)
    {
      foreach (IFrameGrabber fg in _mFrameGrabbers)
      {
        if (fg.Name == name &&
            fg.Index == index)
        {
          // Besides returning the match, this also makes it the current selection.
          return _mFrameGrabber = fg;
        }
      }
      return null;
    }

    public IFrameGrabber FindFrameGrabber(string name)
    {
      foreach (IFrameGrabber fg in _mFrameGrabbers)
      {
        // This matches on the full display string, so the name must include the index and serial
        // number part.
        if (FrameGrabberName(fg) == name)
        {
          return _mFrameGrabber = fg;
        }
      }
      return null;
    }

    public void FindFrameGrabbers()
    {
      // This allows three attempts in all. Each failure with the missing serial number message
      // counts 3 down to 2, then to 1, and retries. The third such failure, or any other
      // VisionException, is rethrown.
      int amountOfSerialNumberRetryAllowed = 3;
      while (amountOfSerialNumberRetryAllowed > 0)
      {
        try
        {
          _mFrameGrabbers = new FrameGrabberReadOnlyCollection();
        }
        catch (VisionException e)
        {
          if (e.Message.Contains("Missing serial number and unique ID") && --amountOfSerialNumberRetryAllowed > 0)
            continue;
          throw;
        }
        if (_mFrameGrabbers.Count > 0)
          _mFrameGrabber = _mFrameGrabbers[0];
        break;
      }
    }

    public string FrameGrabberName(IFrameGrabber fg)
    {
      // Index 0 is left out of the name. Index 0 gives "Name : Serial" and index 2 gives "Name - 2
      // : Serial".
      return fg.Name + 
        (fg.Index > 0 ? " - " + fg.Index.ToString() : "") + 
        " : " + 
        fg.SerialNumber;
    }

    public virtual string[] FrameGrabberNames()
    {
      // The array is built once and cached, and later calls return the same array.
      if (_mFrameGrabberNames != null)
        return _mFrameGrabberNames;

      _mFrameGrabberNames = new string[_mFrameGrabbers.Count];
      try
      {
        int i = 0;
        foreach (IFrameGrabber fg in _mFrameGrabbers)
        {
          _mFrameGrabberNames[i++] = FrameGrabberName(fg);
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show("Unexpected error : " + exc.Message);
      }
      return _mFrameGrabberNames;
    }
  }
}
