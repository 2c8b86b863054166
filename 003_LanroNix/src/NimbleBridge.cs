/*
 * Wraps native messaging objects for managed code. A notification message reads its type from the
 * native library through the handle it inherits and casts the returned integer to the managed
 * enum. The broadcast struct simply pairs a group id with message content.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using NimbleBridgeUtils;
using SimpleJSON;

public class NimbleBridge_NotificationMessage : NimbleBridge_MessagingMessage {
  [DllImport(NimbleBridge.D_LIBRARY_NAME)]
  private static extern int NimbleBridge_NotificationMessage_getNotificationType(NimbleBridge_MessagingMessage wrapper);

  internal NimbleBridge_NotificationMessage(IntPtr handle) : base(handle) {}

  public NimbleBridge_NotificationType GetNotificationType() {
    return (NimbleBridge_NotificationType)NimbleBridge_NotificationMessage_getNotificationType(this);
  }
}

public struct NimbleBridge_OutgoingBroadcast {
 public string groupId;
 public string messageContent;
 public NimbleBridge_OutgoingBroadcast(string groupId, string messageContent) {
   this.groupId = groupId;
   this.messageContent = messageContent;
 }
}
