namespace ExtraScene
{
    public enum ExtraMode
    {
        ALL,
        H,
        ETC,
    }

    public class ExtraControl
    {
        // Which scenes the gallery replays: all, the H scenes, or the others.
        public static ExtraMode Extramode;
    }
}
