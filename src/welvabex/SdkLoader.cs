namespace welvabex
{
    public class SdkLoader
    {
        /// <summary>
        /// Call once from the main thread before any other SDK call.
        /// </summary>
        public static void init()
        {
            LyThread.init();
        }
    }
}
