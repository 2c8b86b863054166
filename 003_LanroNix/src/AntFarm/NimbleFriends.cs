/*
 * Friends contract for the online service: four calls act on one user id and report through
 * GenericCallback, two fetch a page of users from a start index and count through
 * UserListCallback, and CheckFriendship answers through its own callback, since every method
 * returns void.
 */
using Multiplayer;

namespace AntFarm
{
	public interface NimbleFriends
	{
		void SendInvitation(string userId, NimbleBridge_FriendsService.GenericCallback callback);

        void DeleteFriend(string userId, NimbleBridge_FriendsService.GenericCallback callback);

        void AcceptInvitation(string userId, NimbleBridge_FriendsService.GenericCallback callback);

        void DeclineInvitation(string userId, NimbleBridge_FriendsService.GenericCallback callback);

        void FetchFriendListWithDisplayNames(int startIndex, int count, NimbleBridge_FriendsService.UserListCallback callback);

        void FetchInboundInvitations(int startIndex, int count, NimbleBridge_FriendsService.UserListCallback callback);

        void CheckFriendship(string userId, NimbleBridge_FriendsService.CheckFriendshipCallback callback);
    }
}
