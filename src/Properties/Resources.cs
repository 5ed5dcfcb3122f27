/*
 * The program's embedded bitmaps, read from the assembly's manifest resources
 * "Modio.Properties.Resources.<name>.png" (files under Properties/Resources). The art itself is
 * not part of the source: each file is a blank, transparent placeholder of a fitting size (64x64
 * tiles, 16x16 tab icons and marks, 32x32 loading image) that can be replaced by real art of the
 * same name. Every read returns a new Bitmap, so callers may tint, swap or dispose what they get.
 */
using System.Drawing;

namespace Modio.Properties
{
    public static class Resources
    {
        private static Bitmap Get(string name)
        {
            // The stream stays open for the Bitmap's lifetime, as GDI+ requires for images read
            // from a stream (an animated image keeps reading its frames from it).
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Modio.Properties.Resources." + name + ".png"));
        }

        public static Bitmap browse { get { return Get("browse"); } }
        public static Bitmap chat { get { return Get("chat"); } }
        public static Bitmap cloud_search { get { return Get("cloud_search"); } }
        public static Bitmap featured_gamesaves { get { return Get("featured_gamesaves"); } }
        public static Bitmap liked { get { return Get("liked"); } }
        public static Bitmap liked_recent { get { return Get("liked_recent"); } }
        public static Bitmap liked_recent_vip { get { return Get("liked_recent_vip"); } }
        public static Bitmap liked_vip { get { return Get("liked_vip"); } }
        public static Bitmap loading { get { return Get("loading"); } }
        public static Bitmap popular { get { return Get("popular"); } }
        public static Bitmap popular_recent { get { return Get("popular_recent"); } }
        public static Bitmap recent { get { return Get("recent"); } }
        public static Bitmap search_gamesaves { get { return Get("search_gamesaves"); } }
        public static Bitmap star { get { return Get("star"); } }
        public static Bitmap usb_stick { get { return Get("usb_stick"); } }
        public static Bitmap wrench { get { return Get("wrench"); } }
    }
}
