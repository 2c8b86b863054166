/// <summary>
/// Wwise settings enums for multi-position sources, their labels, preparation modes and RTPC value
/// scope, each numbered from 0.
/// </summary>
public enum MultiPositionType
{
    MultiPositionType_SingleSource = 0,
    MultiPositionType_MultiSources = 1,
    MultiPositionType_MultiDirections = 2
}

public enum MultiPositionTypeLabel
{
    Simple_Mode = 0,
    Large_Mode = 1,
    MultiPosition_Mode = 2
}

public enum PreparationType
{
    Preparation_Load = 0,
    Preparation_Unload = 1,
    Preparation_LoadAndDecode = 2
}

public enum RTPCValue_type
{
    RTPCValue_Default = 0,
    RTPCValue_Global = 1,
    RTPCValue_GameObject = 2,
    RTPCValue_Unavailable = 3
}
