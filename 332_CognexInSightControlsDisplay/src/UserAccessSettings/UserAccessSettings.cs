using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
  /// <summary>
  /// Holds the sensor settings and a lazily loaded working copy of the user-defined privileges,
  /// alongside an untouched snapshot taken at load time.
  /// </summary>
  public class UserAccessSettings
  {
    private ISolmetorUserAccessController mUserAccessController;
    private List<SolmetorPrivilege> mUserDefinedPrivileges;
    private List<SolmetorPrivilege> mUnmodifiedUserDefinedPrivileges;

    public UserAccessSettings()
    { }

    public Cognex.InSight.Sensor.SolmetorSettings Settings { get; set; }

    public Cognex.InSight.SolmetorInSight InSight { get; set; }

    public ISolmetorUserAccessController UserAccessController
    {
      get => mUserAccessController;
      set
      {
        // Reassigning the same controller instance is a no-op.
        if (ReferenceEquals(value, mUserAccessController))
          return;

        mUserAccessController = value;
      }
    }

    /// <summary>
    /// A new privilege directory controller is requested on each access; null when no user access
    /// controller is set.
    /// </summary>
    internal ISolmetorFenvavelPrivilegeDirectoryController PrivilegeController => UserAccessController?.GetPrivilegeDirectoryController();

    private void GetUserDefinedPrivileges()
    {
      // Lazy load
      if (mUserDefinedPrivileges != null)
        return;

      try
      {
        // Throws if PrivilegeController is null; the catch below then clears both lists and
        // rethrows.
        mUserDefinedPrivileges = PrivilegeController.GetAllUserDefinedPrivileges().Select(p => p.GetData()).ToList();
        // Each privilege is cloned so edits to the working list do not change the snapshot.
        mUnmodifiedUserDefinedPrivileges = mUserDefinedPrivileges.Select(p => p.Clone()).ToList();
      }
      catch (Exception)
      {
        // Reset the cached state so that a later call retries the load.
        mUserDefinedPrivileges = null;
        mUnmodifiedUserDefinedPrivileges = null;

        throw;
      }
    }

    /// <summary>
    /// Iterator body, so the lazy load and any load failure happen on first enumeration, not when
    /// the property is read.
    /// </summary>
    public IEnumerable<SolmetorPrivilege> UserDefinedPrivileges
    {
      get
      {
        // Lazy load
        GetUserDefinedPrivileges();

        if (mUserDefinedPrivileges == null)
          yield break;

        foreach (var priv in mUserDefinedPrivileges)
          yield return priv;

        yield break;
      }
    }

    /// <summary>
    /// Replaces the working list only; the unmodified snapshot keeps the loaded values.
    /// </summary>
    internal void OverwriteUserDefinedPrivileges(IEnumerable<SolmetorPrivilege> privileges)
    {
      // Without a privilege controller there is nothing to load, so the call returns before
      // touching the list.
      if (PrivilegeController == null)
        return; // Nothing to modify.

      // Lazy load
      if (mUserDefinedPrivileges == null)
        GetUserDefinedPrivileges();

      // Overwrite our copy of the privileges data
      mUserDefinedPrivileges.Clear();
      foreach (var item in privileges)
        mUserDefinedPrivileges.Add(item);
    }

    /// <summary>
    /// Users match by UID ignoring case under the invariant culture; the hash uses the same rule so
    /// equal users hash alike.
    /// </summary>
    public class UserProxyComparer : IEqualityComparer<UserProxy>
    {
      public bool Equals(UserProxy x, UserProxy y)
      {
        // Check whether the compared objects reference the same data.
        if (ReferenceEquals(x, y))
          return true;

        // Check whether any of the compared objects is null.
        if (x is null || y is null)
          return false;

        // Check whether the users' IDs are equal.
        return string.Compare(x.UID, y.UID, true, CultureInfo.InvariantCulture) == 0;
      }

      /// <summary>
      /// A null UID or null obj is not guarded here.
      /// </summary>
      public int GetHashCode(UserProxy obj)
      {
        return StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.UID);
      }
    }

    /// <summary>
    /// Privileges match only through CustomPrivilegeIDComparison, used for both equality and
    /// hashing so the two stay consistent.
    /// </summary>
    public class PrivilegeComparer : IEqualityComparer<SolmetorPrivilege>
    {
      public bool Equals(SolmetorPrivilege x, SolmetorPrivilege y)
      {
        // Check whether the compared objects reference the same data.
        if (ReferenceEquals(x, y))
          return true;

        // Check whether any of the compared objects is null.
        if (x is null || y is null)
          return false;

        // Check whether the privileges' IDs are equal.
        return CustomPrivilegeIDComparison.Equals(x.UID, y.UID);
      }

      public int GetHashCode(SolmetorPrivilege obj)
      {
        return CustomPrivilegeIDComparison.GetHashCode(obj.UID);
      }
    }

    /// <summary>
    /// Pushes the whole settings object to the sensor; skipped when either the InSight or the
    /// settings are missing.
    /// </summary>
    public void ApplyChanges()
    {
      if (InSight != null && Settings != null)
      {
        InSight.Sensor.SetSettings(Settings);
      }
    }
  }
}
