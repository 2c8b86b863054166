/*
 * An ad placeholder that is never loaded, has no reward, and whose Show does nothing, not even
 * calling the completion callback.
 */
namespace LanroNix.DraperClient
{
    class EmptyAd : IAd
    {
        public static EmptyAd Instance = new EmptyAd();

        public EmptyAd()
        {}

        public bool IsLoaded { get { return false; } }

        public bool HasReward { get { return false; } }

        public void Show(ShowCompletedDelegate ShowCompleted)
        {
        }
    }
}
