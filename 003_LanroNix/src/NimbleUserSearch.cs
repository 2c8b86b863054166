using AntFarm;

/*********** Callbacks ***********/

public delegate void NimbleUserSearchCallback(NimbleBridge_User[] users, NimbleBridge_Error error);
