using System.Collections.Generic;

namespace Constants
{
    public static class DataConstants
    {
        // Medal item id -> { law, chaos, law + chaos, least difficulty2 }.
        public static readonly Dictionary<string, int[]> MEDAL_CONDITIONS = new Dictionary<string, int[]>
        {
            { "E1701", new[] { 10, 999, 999, 0 } },
            { "E1702", new[] { 999, 10, 999, 0 } },
            { "E1703", new[] { 999, 999, 15, 1 } },
        };
    }
}
