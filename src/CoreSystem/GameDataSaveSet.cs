/*
 * Holds shared static instances: the scene log and replay state, and the queue of cut-in notices
 * waiting to be shown, reached through Instance.
 */
using CoreSystem.AdvSystem;

namespace CoreSystem
{
    public class GameDataSaveSet
    {
        public static GameDataSaveSet Instance = new GameDataSaveSet();
        public AdvDataControlUser advDataControlUser = new AdvDataControlUser();
        public UserControlDataSet userControlDataSet = new UserControlDataSet();
    }

    public class UserControlDataSet
    {
        // The cut-in notices waiting to be shown, in order.
        public InformationCutinQueueDataQueue DialogQueue = new InformationCutinQueueDataQueue();
    }
}
