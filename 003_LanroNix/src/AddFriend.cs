/*
 * Unity view component for the add-friend screen. Start wires the cancel and submit buttons.
 * Submit reads the Text on textEntryField and passes it as a display name to the AntFarmWrapper
 * singleton, whose answer sends the add-friend menu action again. Cancel sends the none action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("AntFarm/Add Friend")]
public class AddFriend : CarrotViewHandlerBase
{
    public GameObject ButtonCancel;
    public GameObject ButtonSubmit;
    public GameObject textEntryField;
    
    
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
        SingletonMonoBehaviour<AntFarmWrapper>.Instance.SendFriendRequest(textEntryField.GetComponent<Text>().text, this.HandleAddFriendCallback);
    }
    
    /// <summary>
    /// AntFarmWrapper.AnswerFriendRequest calls this once per request. The error is not read here,
    /// because AntFarmWrapper has already stored the outcome in PersistentData.
    /// </summary>
    void HandleAddFriendCallback(NimbleBridge_Error error)
    {
        CarrotAction.SendSimpleAction(this.gameObject, "MENU_ANTVIEW_ADD_FRIEND");
    }
    

}
