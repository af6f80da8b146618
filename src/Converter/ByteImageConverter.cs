/*
 * Turns raw image bytes into a WPF image source, decoding them fully when loading ends so that the
 * bitmap no longer depends on the stream.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace Dial.Tgl.Plugin.Gui.Converter
{
    public class ByteImageConverter
    {
        public static ImageSource ByteToImage(byte[] imageData)
        {
            var biImg = new BitmapImage();
            MemoryStream ms = new MemoryStream(imageData);

            biImg.BeginInit();
            // OnLoad makes EndInit read and decode the whole stream at once; undecodable bytes
            // make EndInit throw.
            biImg.CacheOption = BitmapCacheOption.OnLoad;
            biImg.StreamSource = ms;
            biImg.EndInit();

            return biImg;
        }
    }
}
