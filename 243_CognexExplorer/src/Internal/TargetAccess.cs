/*
 * Records which target ids are held under which access mode and answers whether a new request
 * would collide with an existing hold. Each ReserveTargets call stores a snapshot of the ids under
 * a fresh GUID key and returns that key, which RemoveReservation takes to release the hold.
 * IsTargetReserved scans every reservation naming the target and applies the access-mode rules.
 * Both adding and removing raise ReservationsChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Explorer.Common;

namespace Cognex.Explorer.Internal;

/// <summary>
/// Keeps track of TargetAccessModes so that client requests
/// are allowed when they should (only one "WithExclusiveAccess"
/// at a time, etc).
/// </summary>
internal sealed class TargetAccess
{
    /// <summary>
    /// Keyed by the GUID string handed back from ReserveTargets.
    /// </summary>
    private readonly Dictionary<string, Reservation> mReservations;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsTargetReserved(
        string targetId, TargetAccessMode requestedAccessMode)
    {
        // Stays false unless some matching reservation conflicts with the requested mode, so it is
        // false when there are no reservations.
        bool reserved = false;
        foreach (var reservation in mReservations.Values)
        {
            bool reservationMatchesTarget = false;
            // Target ids match without regard to case, so "CamA" and "cama" are the same target.
            foreach (var id in reservation.TargetIds)
            {
                if (string.Equals(id, targetId,
                    StringComparison.OrdinalIgnoreCase))
                {
                    reservationMatchesTarget = true;
                    break;
                }
            }

            if (!reservationMatchesTarget)
                continue;

            // A continue inside this switch skips to the next reservation. For example, if a
            // target is held WithWriteAccess, a shared request gets false and a write or exclusive
            // request gets true.
            switch (requestedAccessMode)
            {
                // An exclusive request conflicts with any hold on the target, whatever its mode.
                case TargetAccessMode.WithExclusiveAccess:
                    reserved = true;
                    break;
                case TargetAccessMode.WithWriteAccess:
                    if (reservation.AccessMode != 
                        TargetAccessMode.WithExclusiveAccess &&
                        reservation.AccessMode !=
                        TargetAccessMode.WithWriteAccess)
                        continue;
                    reserved = true;
                    break;
                // A shared request conflicts only with an exclusive hold.
                case TargetAccessMode.WithSharedAccess:
                    if (reservation.AccessMode != 
                        TargetAccessMode.WithExclusiveAccess)
                        continue;
                    reserved = true;
                    break;
                // A mode not listed here never counts as reserved.
                default:
                    continue;
            }
        }

        return reserved;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ReserveTargets(
        TargetAccessMode accessMode, IEnumerable<string> targetIds)
    {
        var reservationId = Guid.NewGuid().ToString();
        // ToArray takes a copy, so later changes to the caller's sequence do not alter this
        // reservation.
        mReservations.Add(reservationId, new Reservation
        {
            TargetIds = targetIds.ToArray(),
            AccessMode = accessMode
        });

        OnReservationsChanged();

        return reservationId;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveReservation(string reservationId)
    {
        // An unknown id removes nothing, but the change event is still raised.
        mReservations.Remove(reservationId);

        OnReservationsChanged();
    }

    public event EventHandler<EventArgs>? ReservationsChanged;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnReservationsChanged()
    {
        ReservationsChanged?.Invoke(this, EventArgs.Empty);
    }

    private class Reservation
    {
        public string[] TargetIds { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public TargetAccessMode AccessMode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
