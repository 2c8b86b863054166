/// <summary>
/// Shared connection State enum returned by each connector's GetState.
/// </summary>
public abstract class NimbleBridge_SocialConnectorBase {
    public enum State {
        CONNECTED,
        DISCONNECTED
    }
}
