using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    /* An action executor will take the action descriptor as input
	 * and apply the action to the game state, pulling Injected
	 * variables as needed, subject to the constraints that it
	 * should update the appropriate state and set the value of Done
	 * to true.
	 */
    public interface AiActionExecutor : Poolable
    {
        void SetActionDescriptor(AiActionDescriptor descriptor);

        void UpdateAction();

        bool IsDone();

        float GetProgress();
    }
}
