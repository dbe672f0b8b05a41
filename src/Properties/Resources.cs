/*
 * Supplies the application's icons and list bitmap as images that are created lazily and then
 * cached: each property builds its image on first use and returns that same instance afterwards.
 * The two icons come from BlankIcon, which writes a one-image .ico file into memory and loads it
 * with the Icon class. The bitmap is a new 16x16 Bitmap.
 */
using System.Drawing;
using System.IO;

namespace GalvoZa.iCare.Properties
{
    /// <summary>
    /// The application's images and icons. The original artwork is not part of the project, so
    /// each is a blank (fully transparent) 16x16 placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Icon s_Main;
        private static Icon s_Person;
        private static Bitmap s_List;

        internal static Icon MAIN
        {
            get { return s_Main ?? (s_Main = BlankIcon()); }
        }

        internal static Icon PERSON
        {
            get { return s_Person ?? (s_Person = BlankIcon()); }
        }

        internal static Bitmap list_16_16
        {
            get { return s_List ?? (s_List = new Bitmap(16, 16)); }
        }

        /// <summary>
        /// A 16x16 32-bit icon whose pixels are all transparent, built as .ico bytes.
        /// </summary>
        private static Icon BlankIcon()
        {
            const int size = 16;
            // xorBytes is the 32-bit pixel data, 16 x 16 x 4 = 1024 bytes. andBytes is the 1-bit
            // mask: 16 rows of 16 bits, each row padded to 4 bytes, so 16 x 4 = 64.
            int xorBytes = size * size * 4;
            int andBytes = size * 4;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                bw.Write((short)0);
                bw.Write((short)1);
                bw.Write((short)1);
                bw.Write((byte)size);
                bw.Write((byte)size);
                bw.Write((byte)0);
                bw.Write((byte)0);
                bw.Write((short)1);
                bw.Write((short)32);
                bw.Write(40 + xorBytes + andBytes);
                bw.Write(6 + 16);
                bw.Write(40);
                bw.Write(size);
                // The bitmap header's height is doubled to 32 because, in an .ico, the pixel rows
                // and the mask rows are counted together.
                bw.Write(size * 2);
                bw.Write((short)1);
                bw.Write((short)32);
                bw.Write(0);
                bw.Write(xorBytes + andBytes);
                bw.Write(0);
                bw.Write(0);
                bw.Write(0);
                bw.Write(0);
                // The zeroed 32-bit pixels have alpha 0, and the mask bytes set to 0xFF below mark
                // every pixel as transparent as well.
                bw.Write(new byte[xorBytes]);
                byte[] mask = new byte[andBytes];
                for (int i = 0; i < mask.Length; i++) mask[i] = 0xFF;
                bw.Write(mask);
                bw.Flush();
                ms.Position = 0;
                return new Icon(ms);
            }
        }
    }
}
