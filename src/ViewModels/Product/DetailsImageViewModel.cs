/*
 * Loads the product images for a daylight system from its marketing files and opens a single image
 * in a zoom window when asked. The byte arrays in Images are passed unchanged to ShowImage, which
 * turns one of them into an image source.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Dial.Tgl.Plugin.Gui.Windows;
using Dial.Tgl.Plugin.Gui.Converter;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product
{
    public class DetailsImageViewModel : ViewModelBaseScreen
    {
        private readonly DayLightSystem _dayLightSystem;
        private List<byte[]> _images;

        public List<byte[]> Images
        {
            get { return _images; }
            set
            {
                _images = value;
                // Raising the change notification lets a bound view pick up the new list, since it
                // is replaced as a whole.
                NotifyOfPropertyChange(() => Images);
            }
        }

        public DetailsImageViewModel(DayLightSystem dayLightSystem)
        {
            _dayLightSystem = dayLightSystem;
            DisplayName = "";
            // Images are loaded right away in the constructor, so the list is already filled when
            // the screen is first bound.
            LoadImages();
        }

        private void LoadImages()
        {
            List<FileType> fileTypes = new List<FileType>
            {
                FileType.PngFileLinked,
                FileType.PngFileEmbedded,
                FileType.Jpeg
            };

            // Files of any other type are dropped. OrderBy sorts by the enum's own order, not by
            // the order of fileTypes. Because the sort is stable, files of the same type keep
            // their original order.
            Images = _dayLightSystem.MarketingInfo.Files
                .Where(file => fileTypes.Contains(file.FileType))
                .OrderBy(file => file.FileType)
                .Select(file => file.BinaryData.Content)
                .ToList();
        }

        public void ShowImage(byte[] image)
        {
            ZoomBox zoombox = new ZoomBox();

            // The bytes are decoded before the dialog opens, so bad image data fails here rather
            // than inside the zoom window.
            zoombox.Image.Source = ByteImageConverter.ByteToImage(image);
            zoombox.ShowDialog();         
        }
    }
}
