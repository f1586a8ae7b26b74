/*
 * Sends log lines to Debug.Log; the format overload first builds the text with string.Format and
 * its arguments.
 */
using UnityEngine;

namespace CoreSystem
{
    public static class CDebug
    {
        public static void Logx(string message)
        {
            Debug.Log(message);
        }

        public static void Logx(string format, params object[] args)
        {
            Debug.Log(string.Format(format, args));
        }
    }
}
