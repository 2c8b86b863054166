/*
 * Owns a native persona-conflict resolver handle through SafeHandle, so the native object is
 * disposed once, when the handle is released or finalized. Its methods pass the resolver itself to
 * native calls and let the runtime marshal the underlying handle: one reads the conflicting
 * persona ids as a string array, one picks the active persona and one cancels resolution.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using NimbleBridgeUtils;
using SimpleJSON;

public class NimbleBridge_NexusPersonaConflictResolver
    : System.Runtime.InteropServices.SafeHandle {
  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_NexusPersonaConflictResolver_dispose(
      System.IntPtr wrapper);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern IntPtr NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(
      NimbleBridge_NexusPersonaConflictResolver wrapper);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_NexusPersonaConflictResolver_resolveConflict(
      NimbleBridge_NexusPersonaConflictResolver wrapper, string activePersonaId);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(
      NimbleBridge_NexusPersonaConflictResolver wrapper);

  /// <summary>
  /// Starts from a zero handle with ownership enabled and then stores the native pointer, making
  /// ReleaseHandle responsible for disposing it.
  /// </summary>
  internal NimbleBridge_NexusPersonaConflictResolver(IntPtr handle) : base(IntPtr.Zero, true) {
    SetHandle(handle);
  }

  public override bool IsInvalid { get {return IsClosed || handle == IntPtr.Zero;} }

  protected override bool ReleaseHandle() {
    NimbleBridge_NexusPersonaConflictResolver_dispose(handle);
    return true;
  }

  public string[] GetConflictedPersonaIds() {
    return MarshalUtility.ConvertPtrToArray(NimbleBridge_NexusPersonaConflictResolver_getConflictedPersonaIds(this));
  }

  public void ResolveConflict(string activePersonaId) {
    NimbleBridge_NexusPersonaConflictResolver_resolveConflict(this, activePersonaId);
  }

  public void CancelConflictResolution() {
    NimbleBridge_NexusPersonaConflictResolver_cancelConflictResolution(this);
  }
}
