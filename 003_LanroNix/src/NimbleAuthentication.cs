/// <summary>
/// Three variants of the authentication conductor: one is handed migration-login and
/// pending-migration resolvers, one gets generic login and logout resolvers, and one gets plain
/// login and logout calls with no arguments.
/// </summary>
public interface NimbleBridge_AuthenticationDrivenMigrationConductor : NimbleBridge_AuthenticationConductor
{
    void HandleLogin(NimbleBridge_MigrationLoginResolver resolver);
    void HandleLogout();
    void HandlePendingMigration(NimbleBridge_PendingMigrationResolver resolver);
}

public interface NimbleBridge_GenericAuthenticationConductor : NimbleBridge_AuthenticationConductor
{
    void HandleLogin(NimbleBridge_GenericLoginResolver resolver);
    void HandleLogout(NimbleBridge_GenericLogoutResolver resolver);
}

public interface NimbleBridge_PlainAuthenticationConductor : NimbleBridge_AuthenticationConductor
{
    void HandleLogin();
    void HandleLogout();
}
