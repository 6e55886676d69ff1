/*
 * Image properties used by the screens. Each getter builds a new empty Bitmap of a fixed width and
 * height on every access, so each caller gets its own object to draw on or dispose. Nothing is
 * loaded from files.
 */
using System.Drawing;

namespace GalteNo.Properties
{
    /// <summary>
    /// 이미지 리소스: blank placeholder images of the sizes the screens show.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap maximize { get { return new Bitmap(20, 23); } }
        internal static Bitmap minimize { get { return new Bitmap(20, 23); } }
        internal static Bitmap close { get { return new Bitmap(20, 23); } }
        internal static Bitmap home { get { return new Bitmap(20, 17); } }
        internal static Bitmap ico_mov { get { return new Bitmap(40, 40); } }
        internal static Bitmap ico_doc { get { return new Bitmap(40, 40); } }
        internal static Bitmap OMR채점_SA_2 { get { return new Bitmap(1200, 700); } }
        internal static Bitmap ham_menu { get { return new Bitmap(38, 30); } }
        internal static Bitmap logo { get { return new Bitmap(131, 41); } }
        internal static Bitmap bullet_circle { get { return new Bitmap(10, 10); } }
    }
}
