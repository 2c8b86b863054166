/*
 * Wraps the native presence service. Listener registration and Connect follow one pattern: a
 * converter holding the caller's delegate is registered with the shared callback helper, and its
 * handle goes to native code. When native code fires that handle, the converter fetches the event
 * data and calls the delegate. UpdateStatus, Subscribe and Unsubscribe are synchronous instead and
 * return the native error pointer wrapped as NimbleBridge_Error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NimbleBridgeUtils;
using SimpleJSON;
using UnityEngine;

public class NimbleBridge_PresenceService {

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern IntPtr NimbleUnity_PresenceService_addPresenceUpdatedListener(IntPtr callback);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_PresenceService_removePresenceUpdatedListener(IntPtr listener);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern IntPtr NimbleUnity_PresenceService_addPresenceErrorListener(IntPtr callback);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_PresenceService_removePresenceErrorListener(IntPtr listener);

  [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
  private static extern void NimbleUnity_PresenceService_connect(IntPtr callback);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern void NimbleBridge_PresenceService_disconnect();

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern IntPtr
      NimbleBridge_PresenceService_updateStatus(
          string status);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern IntPtr
      NimbleBridge_PresenceService_subscribe(IntPtr personaIds);

  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern IntPtr
      NimbleBridge_PresenceService_unsubscribe(IntPtr personaIds);

  public delegate void PresenceStatusCallback(string personaId, string status);

  private class PresenceStatusCallbackConverter : NimbleBridge_Callback {
    private PresenceStatusCallback m_callback;
    public PresenceStatusCallbackConverter(PresenceStatusCallback callback) {
      m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_PresenceStatusCallback_getData(IntPtr callback,
                                              out IntPtr personaId,
                                              out IntPtr status);

    /// <summary>
    /// Both pointers are converted to managed strings before the delegate runs, so the delegate
    /// never sees native memory; the id is the handle this converter was registered under.
    /// </summary>
    public void Callback(IntPtr id) {
      if (m_callback != null) {
        IntPtr personaId, status;
        NimbleUnity_PresenceStatusCallback_getData(
            id,
            out personaId,
            out status);
        m_callback(Marshal.PtrToStringAuto(personaId), Marshal.PtrToStringAuto(status));
      }
    }
  }

  public class PresenceUpdatedListener {
    internal IntPtr listener;

    internal PresenceUpdatedListener(IntPtr listener) {
      this.listener = listener;
    }
  }

  /// <summary>
  /// The returned object wraps the native listener handle and is the only way to unregister this
  /// callback later.
  /// </summary>
  public PresenceUpdatedListener AddPresenceUpdatedListener(PresenceStatusCallback callback) {
    PresenceStatusCallbackConverter converter = new PresenceStatusCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    return new PresenceUpdatedListener(NimbleUnity_PresenceService_addPresenceUpdatedListener(cb));
  }

  public void RemovePresenceUpdatedListener(PresenceUpdatedListener listener) {
    NimbleBridge_PresenceService_removePresenceUpdatedListener(listener.listener);
  }

  public delegate void PresenceErrorCallback(NimbleBridge_Error error,
      string data);

  private class PresenceErrorCallbackConverter :
      NimbleBridge_Callback {
    private PresenceErrorCallback m_callback;
    public PresenceErrorCallbackConverter(PresenceErrorCallback callback) {
      m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_PresenceErrorCallback_getData(IntPtr callback,
                                              out IntPtr error,
                                              out IntPtr data);

    /// <summary>
    /// The error pointer is wrapped and the data pointer converted to a string, and both are passed
    /// together so the delegate can see what the error refers to.
    /// </summary>
    public void Callback(IntPtr id) {
      if (m_callback != null) {
        IntPtr error, data;
        NimbleUnity_PresenceErrorCallback_getData(
            id,
            out error,
            out data);
        m_callback(
            new NimbleBridge_Error(error),
            Marshal.PtrToStringAuto(data));
      }
    }
  }

  public class PresenceErrorListener {
    internal IntPtr listener;

    internal PresenceErrorListener(IntPtr listener) {
      this.listener = listener;
    }
  }

  /// <summary>
  /// Same registration pattern as AddPresenceUpdatedListener; the returned token is passed back to
  /// RemovePresenceErrorListener.
  /// </summary>
  public PresenceErrorListener AddPresenceerrorListener(PresenceErrorCallback callback) {
    PresenceErrorCallbackConverter converter = new PresenceErrorCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    return new PresenceErrorListener(NimbleUnity_PresenceService_addPresenceErrorListener(cb));
  }

  public void RemovePresenceErrorListener(PresenceErrorListener listener) {
    NimbleBridge_PresenceService_removePresenceErrorListener(listener.listener);
  }

  public delegate void PresenceCallback(NimbleBridge_Error error);

  private class PresenceCallbackConverter : NimbleBridge_Callback {
    private PresenceCallback m_callback;
    public PresenceCallbackConverter(PresenceCallback callback) {
      m_callback = callback;
    }

    [DllImport(NimbleBridge.D_LIBRARY_NAME_NEW)]
    private static extern void NimbleUnity_PresenceCallback_getData(IntPtr callback,
                                              out IntPtr error);

    public void Callback(IntPtr id) {
      if (m_callback != null) {
        IntPtr error;
        NimbleUnity_PresenceCallback_getData(
            id,
            out error);
        m_callback(new NimbleBridge_Error(error));
      }
    }
  }

  private NimbleBridge_PresenceService() { } // private constructor for singleton

  public static NimbleBridge_PresenceService GetComponent() {
    return new NimbleBridge_PresenceService();
  }

  /// <summary>
  /// The outcome of connecting is reported asynchronously through PresenceCallbackConverter,
  /// carrying only an error object.
  /// </summary>
  public void Connect(PresenceCallback callback) {
    PresenceCallbackConverter converter = new PresenceCallbackConverter(callback);
    IntPtr cb = NimbleBridge_CallbackHelper.Get().AddCallback(converter);
    NimbleUnity_PresenceService_connect(cb);
  }

  public void Disconnect() {
    NimbleBridge_PresenceService_disconnect();
  }

  /// <summary>
  /// Unlike Connect, the result is immediate: the native call returns an error pointer that is
  /// wrapped directly.
  /// </summary>
  public NimbleBridge_Error UpdateStatus(string status) {
    IntPtr errHandle = NimbleBridge_PresenceService_updateStatus(status);
    return new NimbleBridge_Error(errHandle);
  }

  /// <summary>
  /// The pointer starts at IntPtr.Zero and conversion happens inside the try, so the finally block
  /// has a defined value to dispose even if conversion throws. The native array is released before
  /// the error is wrapped and returned.
  /// </summary>
  public NimbleBridge_Error Subscribe(List<string> personaIds) {
    IntPtr personaIdsPtr = IntPtr.Zero;
    IntPtr errHandle;
    try {
      personaIdsPtr = MarshalUtility.ConvertArrayToPtr(personaIds);
      errHandle =
          NimbleBridge_PresenceService_subscribe(personaIdsPtr);
    } finally {
      // Clean up memory - things that we don't need to persist beyond this function.
      MarshalUtility.DisposeStringArrayPtr(personaIdsPtr);
    }
    return new NimbleBridge_Error(errHandle);
  }

  /// <summary>
  /// Mirrors Subscribe with the unsubscribe call, including the same temporary array lifetime and
  /// cleanup order.
  /// </summary>
  public NimbleBridge_Error Unsubscribe(List<string> personaIds) {
    IntPtr personaIdsPtr = IntPtr.Zero;
    IntPtr errHandle;
    try {
      personaIdsPtr = MarshalUtility.ConvertArrayToPtr(personaIds);
      errHandle =
          NimbleBridge_PresenceService_unsubscribe(personaIdsPtr);
    } finally {
      // Clean up memory - things that we don't need to persist beyond this function.
      MarshalUtility.DisposeStringArrayPtr(personaIdsPtr);
    }
    return new NimbleBridge_Error(errHandle);
  }
}
