/// <summary>
/// Holds the in-app purchase error vocabulary: a domain string and a numbered set of codes for
/// failures from billing setup through verification, server replies and transaction state. The
/// domain string names the group these codes belong to. The class only declares values; it raises
/// and maps no errors itself.
/// </summary>
public class NimbleBridge_MTXError
{
    /// <summary>
    /// As a const this text is compiled into every caller, so a change only takes effect in code
    /// rebuilt against this class.
    /// </summary>
    public const string ERROR_DOMAIN = "NimbleMTXError";

    /// <summary>
    /// Values run without gaps from 20000 to 20019, so each code is its offset from 20000; for
    /// example, USER_CANCELED is 20000 + 3. Because the numbers are explicit, reordering members
    /// keeps them, but renumbering one changes what any stored or compared integer means. No two
    /// members may share a number, because casting an integer back to the enum picks a member by
    /// value alone.
    /// </summary>
    public enum Code
    {
        /// <summary>
        /// Billing is not available on the current device
        /// </summary>
        BILLING_NOT_AVAILABLE = 20000,
        /// <summary>
        /// The user already owns the item
        /// </summary>
        ITEM_ALREADY_OWNED = 20001,
        /// <summary>
        /// The user doesn't own the item
        /// </summary>
        ITEM_NOT_OWNED = 20002,
        /// <summary>
        /// The user cancels the transaction
        /// </summary>
        USER_CANCELED = 20003,
        /// <summary>
        /// There was a problem during verification of the transaction
        /// </summary>
        VERIFICATION_ERROR = 20004,
        /// <summary>
        /// There was a problem while getting the nonce for the transaction
        /// </summary>
        GET_NONCE_ERROR = 20005,
        /// <summary>
        /// The transaction process was interrupted, but this is not necessarily tied to any user action
        /// </summary>
        NON_CRITICAL_INTERRUPTION = 20006,
        /// <summary>
        /// The transaction is in an invalid state
        /// </summary>
        INTERNAL_STATE = 20007,
        /// <summary>
        /// There is an existing transaction with the same item id that is pendiing
        /// </summary>
        TRANSACTION_PENDING = 20008,
        /// <summary>
        /// The snapshot of an existing transaction were corrupted and we couldn't resume it
        /// </summary>
        TRANSACTION_NOT_RESUMABLE = 20009,
        /// <summary>
        /// The transaction id returned from the server is not recognized
        /// </summary>
        UNRECOGNIZED_TRANSACTION_ID = 20010,
        /// <summary
        /// >The state machine is in the wrong state when the received the event
        /// </summary>
        INVALID_TRANSACTION_STATE = 20011,
        /// <summary>
        /// Unable to construct a network request to be sent to the server
        /// </summary>
        UNABLE_TO_CONSTRUCT_REQUEST = 20012,
        /// <summary>
        /// There is some error from the external purchase service
        /// </summary>
        PLATFORM_ERROR = 20013,
        /// <summary>
        /// The server responded with unexpected information
        /// </summary>
        INVALID_SERVER_RESPONSE = 20014,
        /// <summary>
        /// Error occurred while getting product/order information
        /// </summary>
        GETTING_PREPURCHASE_INFO = 20015,
        /// <summary>
        /// The item is not purchasable
        /// </summary>
        ITEM_UNAVAILABLE = 20016,
        /// <summary>
        /// The external purchase service doesn't recognize the sku; this is usually a misconfiguration
        /// </summary>
        INVALID_SKU = 20017,
        /// <summary>
        /// A transaction process has been deferred
        /// </summary>
        TRANSACTION_DEFERRED = 20018,
        /// <summary>
        /// A transaction process has been superseded
        /// </summary>
        TRANSACTION_SUPERSEDED = 20019
    }
}
