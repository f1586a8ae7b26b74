using System.Collections.Generic;

namespace CoreSystem
{
    public static class InformationCutinControl
    {
        // Queues a cut-in notice of that type ("cut2", "cutwin", "cutwins"); the screen shows the
        // queue in order.
        public static void QueueInfo(int id, string info, string type)
        {
            GameDataSaveSet.Instance.userControlDataSet.DialogQueue.Add(new InformationCutinQueueData { index = id, info = info, type = type });
        }
    }

    public class InformationCutinQueueData
    {
        public int index;
        public string info;
        public string type;
    }

    public class InformationCutinQueueDataQueue : List<InformationCutinQueueData>
    {
    }
}
