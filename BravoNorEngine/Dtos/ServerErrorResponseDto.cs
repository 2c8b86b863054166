/*
 * An error report: a code from the enum, detail and debug text, a numeric status and the requested
 * URL.
 */
namespace BravoNor.Engine.Dtos
{
    public class ServerErrorResponseDto
    {
        public enum ErrorCodes
        {
            /// <summary>
            /// As the first member this is value 0, so an ErrorCode left unset reads as this.
            /// </summary>
            error_response_not_an_error,
            error_failed_to_process_pvp_init
        }

        public ErrorCodes ErrorCode;
        public string ErrorDetail;
        public string ErrorDebug;
        public int StatusCode;
        public string RequestedUrl;
    }
}
