/*
 * Adapter over the Nimble friends and friends-notification services. The constructor fetches both
 * components and starts the notification connection at once, and each friend operation passes its
 * arguments and callback unchanged to the friends service. The connect callback records success in
 * isConnected, and only then registers FriendsNotificationCallback, keeping the returned handle so
 * DisconnectFromFriendsNotificationService can remove it. Disconnecting does nothing unless the
 * last connect attempt succeeded. AntFarmWrapper owns one instance and routes all its friend
 * requests through it.
 */
namespace AntFarm
{
    using System.Linq;
    using UnityEngine;

    public class NimbleFriendsWrapper : NimbleFriends
    {

        private readonly NimbleBridge_FriendsService WrappedFriendsService;
        /// <summary>
        /// Fetched once in the constructor; the same component is used to connect, add and remove
        /// the listener, and disconnect.
        /// </summary>
        private readonly NimbleBridge_FriendsNotificationService WrappedFriendsNotificationService;

        /// <summary>
        /// Handle returned when the listener is added; it is only assigned after a successful
        /// connect.
        /// </summary>
        NimbleBridge_FriendsNotificationService.NotificationListener friendsNotificationListener;
        /// <summary>
        /// Written by the connect callback, true on a null-object error and false otherwise; it
        /// gates the disconnect.
        /// </summary>
        private bool isConnected;

        public NimbleFriendsWrapper()
        {
            WrappedFriendsService = NimbleBridge_FriendsService.GetComponent();
            WrappedFriendsNotificationService = NimbleBridge_FriendsNotificationService.GetComponent();
            // Connecting here means every new instance starts a connection attempt without any
            // separate call.
            ConnectToFriendsNotificationService();
        }

        public void SendInvitation(string userId, NimbleBridge_FriendsService.GenericCallback callback)
        {
            WrappedFriendsService.SendInvitation(userId, callback);
        }

        public void DeleteFriend(string userId, NimbleBridge_FriendsService.GenericCallback callback)
        {
            WrappedFriendsService.DeleteFriend(userId, callback);
        }

        public void AcceptInvitation(string userId, NimbleBridge_FriendsService.GenericCallback callback)
        {
            WrappedFriendsService.AcceptInvitation(userId, callback);
        }

        public void DeclineInvitation(string userId, NimbleBridge_FriendsService.GenericCallback callback)
        {
            WrappedFriendsService.DeclineInvitation(userId, callback);
        }

        /// <summary>
        /// Connects to the friends notification service and registers the notification listener on success.
        /// </summary>
        public void ConnectToFriendsNotificationService()
        {
            WrappedFriendsNotificationService.Connect(
                delegate(NimbleBridge_Error friendNotificationError) {
                // Success is an error object whose IsNull() is true; only then is a listener
                // added, so a failed connect leaves nothing to remove.
                if (friendNotificationError.IsNull())
                {
                    this.isConnected = true;
                    friendsNotificationListener = WrappedFriendsNotificationService.AddFriendsNotificationListener(this.FriendsNotificationCallback);
                }
                else
                {
                    this.isConnected = false;
                }
            });
        }

        /// <summary>
        /// Removes the notification listener and disconnects from the friends notification service.
        /// </summary>
        public void DisconnectFromFriendsNotificationService()
        {
            if (isConnected)
            {
                WrappedFriendsNotificationService.RemoveFriendsNotificationListener(friendsNotificationListener);
                WrappedFriendsNotificationService.Disconnect();
            }
        }

        /// <summary>
        /// Called when a friends notification arrives. Notifications are ignored.
        /// </summary>
        /// <param name="notification">Notification.</param>
        private void FriendsNotificationCallback(NimbleBridge_FriendsNotificationService.FriendsNotification notification) 
        {
        }
        
        public void FetchFriendListWithDisplayNames(
            int startIndex,
            int count,
            NimbleBridge_FriendsService.UserListCallback callback)
        {
            // Passes true as the third FetchFriendList argument; paging values and results go
            // straight to the caller's callback.
            WrappedFriendsService.FetchFriendList(startIndex, count, true, callback);
        }

        public void FetchInboundInvitations(
            int startIndex,
            int count,
            NimbleBridge_FriendsService.UserListCallback callback)
        {
            WrappedFriendsService.FetchInboundInvitations(startIndex, count, true, callback);
        }

        public void CheckFriendship(
            string userId,
            NimbleBridge_FriendsService.CheckFriendshipCallback callback)
        {
            WrappedFriendsService.CheckFriendship(userId, callback);
        }
    }
}
