// Plain stand-in for the section renderer that the section overview calls and no file holds (README):
// it draws nothing; on a worker thread it hands the callback an empty bitmap (as a BMP stream) of the
// asked size, as the renderer hands over its picture.
using System;
using System.IO;
using System.Threading;
using Borland.Vcl;
using Galretia;

namespace FenbeBex.GUI
{
    public static class TSectionVisualiser
    {
        public static void PaintAsync(TSection section, int width, int height, TColor background, int scale, GalreTia.UBSM.General.Standards standard, Guid material, bool withDimensions, TNotifyEvent ready)
            => ThreadPool.QueueUserWorkItem(_ => ready(new TStream(Bitmap(width, height))));

        /// <summary>A 24-bit BMP of the size, all pixels zero.</summary>
        static MemoryStream Bitmap(int width, int height)
        {
            int row = (width * 3 + 3) & ~3, size = 54 + row * height;
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write((byte)'B'); w.Write((byte)'M'); w.Write(size); w.Write(0); w.Write(54);
            w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24);
            w.Write(0); w.Write(row * height); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[row * height]);
            s.Position = 0;
            return s;
        }
    }
}
