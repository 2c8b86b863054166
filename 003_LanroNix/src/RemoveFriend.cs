/*
 * Unity view component for the remove-friend screen. Start binds cancel to the none menu action,
 * and submit to AntFarmWrapper.DeleteFriend without the friendship check; a failed delete sends
 * the delete-friend menu action.
 */
using UnityEngine;

[AddComponentMenu("AntFarm/Remove Friend")]
public class RemoveFriend : CarrotViewHandlerBase {

    public GameObject ButtonCancel;
    public GameObject ButtonSubmit;
    
    
    // Use this for initialization
    void Start()
    {
        CarrotViewHandlerBase.SetButtonCallback( ButtonCancel, this.HandleButtonCancel );
        CarrotViewHandlerBase.SetButtonCallback( ButtonSubmit, this.HandleButtonSubmit );
    }
    
    void HandleButtonCancel()
    {
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_NONE");
    }
    
    void HandleButtonSubmit()
    {
        string userId = string.Empty;
        
        SingletonMonoBehaviour<AntFarmWrapper>.Instance.DeleteFriend(userId);
    }
    
}
