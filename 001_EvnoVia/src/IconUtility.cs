using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Icons taken from a DLL's icon resources (e.g. Shell32.dll) for setting buttons.
    /// </summary>
    public class IconUtility
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Adds the small icon number icon_index of dll_name to image_list. Where the DLL or its
        /// icon is not available (e.g. no Shell32.dll under Mono), a system icon is added instead,
        /// so the list always gains one image.
        /// </summary>
        public static void ImageAddIcon(string dll_name, int icon_index, ImageList image_list)
        {
            Icon icon = null;
            try
            {
                IntPtr[] small_icon = new IntPtr[1];
                if ((ExtractIconEx(dll_name, icon_index, null, small_icon, 1) > 0) && (small_icon[0] != IntPtr.Zero))
                {
                    icon = (Icon)Icon.FromHandle(small_icon[0]).Clone();
                    DestroyIcon(small_icon[0]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("IconUtility.ImageAddIcon: {0}", e.Message);
            }
            image_list.Images.Add(icon ?? SystemIcons.Application);
        }
    }
}
