/*
 * Wraps a DayLightSystem for display, adding a picture loaded on demand from the persistence
 * service and a name localized to the current culture. The image getter re-reads the system by Id
 * on each access rather than using the wrapped object.
 */
using System.Linq;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Data.Repository.Abstract;
using Dial.Tgl.Plugin.Gui.Configuration;

namespace Dial.Tgl.Plugin.Gui.Model
{
    public class DayLightSystemDto
    {
        private IPersistenceService _service;

        public DayLightSystem DayLightSystem { get; protected set; }

        public byte[] ArticleImage
        {
            get
            {
                // The service is resolved from the bootstrapper on first access and then cached in
                // the field.
                if (_service == null)
                {
                    _service = AppBootstrapper.Instance.GetInstance<IPersistenceService>();
                }

                lock (_service)
                {
                    try
                    {
                        var daylight = _service.DayLights.FindById(DayLightSystem.Id);
                        var img = daylight.MarketingInfo.Files.Where(file => file.FileType == FileType.PictureFile)
                            .OrderBy(file => file.SortNo)
                            .Select(file => file.BinaryData.Content).FirstOrDefault();

                        // Picture files are ordered by SortNo, so the lowest-numbered one wins,
                        // and the result is null when there is none.
                        return img;
                    }
                    catch
                    {
                        // Any exception during the lookup yields no image instead of propagating
                        // to the binding.
                        return null;
                    }
                }
            }
        }

        public string ArticleName
        {
            get
            {
                var lcId = CultureSettings.CurrentLCID;
                var desName = DayLightSystem.MarketingInfo.GetLdi(lcId, default(TranslationType), true);

                return desName ?? DayLightSystem.MarketingInfo.DefaultArticleName;
            }
        }

        public DayLightSystemDto(DayLightSystem dayLightSystem)
        {
            DayLightSystem = dayLightSystem;
        }
    }
}
