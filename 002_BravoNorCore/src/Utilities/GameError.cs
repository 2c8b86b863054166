/*
 * Wraps a GameErrorCode in a value type whose ToString prints it as "ErrorCode: <code>".
 */
namespace BravoNor.Core.Utilities
{
    public struct GameError
    {
        public GameErrorCode ErrorCode;

        public GameError(GameErrorCode errorCode)
        {
            ErrorCode = errorCode;
        }

        public override string ToString()
        {
            return string.Format("ErrorCode: {0}", ErrorCode);
        }
    }
}
