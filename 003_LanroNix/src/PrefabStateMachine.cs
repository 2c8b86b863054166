/// <summary>
/// Prefab state-machine steps and handler responses, each numbered 0 to 2.
/// </summary>
public enum PrefabStateMachineStep
{
    Start = 0,
    Run = 1,
    Stop = 2
}

public enum PrefabStepHandlerResponse
{
    Unhandled = 0,
    Handled = 1,
    Blocking = 2
}
