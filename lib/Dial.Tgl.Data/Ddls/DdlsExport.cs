/*
 * Builds a zip archive in memory that describes one daylight system as XML and stores the raw
 * bytes of each of its layers as a separate entry. ExportToMemory first fixes the layer entry
 * names, so that the Layer elements of the XML and the zip entries agree. It then writes the
 * description entry, followed by the layer entries in list order. The manufacturer and author come
 * from the constructor and go into every exported description.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Culture;

namespace Dial.Tgl.Data.Ddls
{
    /// <summary>
    /// Exports a product as DDLS archive: a zip with the product's description (DayLightSystem.xml) and one entry
    /// for each layer of its measurement data
    /// </summary>
    public class DdlsExport
    {
        /// <summary>
        /// The name of the archive's description entry
        /// </summary>
        public const string DescriptionEntryName = "DayLightSystem.xml";

        private readonly string _manufacturer;
        private readonly string _author;

        public DdlsExport(string manufacturer, string author)
        {
            _manufacturer = manufacturer;
            _author = author;
        }

        /// <summary>
        /// Gets the product as DDLS archive
        /// </summary>
        public byte[] ExportToMemory(DayLightSystem dayLightSystem)
        {
            var marketingInfo = dayLightSystem.MarketingInfo;
            var geometry = dayLightSystem.Geometry;
            // Entry names are 1-based: three layers give Layers/1.layer, Layers/2.layer and
            // Layers/3.layer. This one list feeds both the XML and the zip entries, so the two
            // always name the same entries.
            var layerEntryNames = dayLightSystem.Layers.Select((layer, i) => $"Layers/{i + 1}.layer").ToList();
            // Article texts are looked up for lcid 0, with the untranslated text as fallback, then
            // the default article number or name, then an empty string, because XAttribute throws
            // on a null value. Materials are found by reflection: each public property whose
            // declared type is exactly IMaterial gives a Material element whose Role is the
            // property name, and properties holding null are left out. Kind is the runtime class
            // name, not the declared type.
            var description = new XElement("DayLightSystem",
                new XAttribute("Manufacturer", _manufacturer),
                new XAttribute("Author", _author),
                new XElement("Article",
                    new XAttribute("Number", marketingInfo.GetLdi(0, TranslationType.ArticleNumber, true) ?? marketingInfo.DefaultArticleNumber ?? string.Empty),
                    new XAttribute("Name", marketingInfo.GetLdi(0, TranslationType.Name, true) ?? marketingInfo.DefaultArticleName ?? string.Empty),
                    new XAttribute("Kind", dayLightSystem.GetType().Name),
                    new XAttribute("MountingPlace", dayLightSystem.MountingPlace)),
                new XElement("Geometry",
                    new XAttribute("Type", geometry.GeometryType),
                    new XAttribute("MinX", geometry.MinX),
                    new XAttribute("MaxX", geometry.MaxX),
                    new XAttribute("MinY", geometry.MinY),
                    new XAttribute("MaxY", geometry.MaxY),
                    new XAttribute("MaxSurface", geometry.MaxSurface),
                    new XAttribute("Rise", geometry.Rise)),
                new XElement("Materials", dayLightSystem.GetType().GetProperties()
                    .Where(property => property.PropertyType == typeof(IMaterial))
                    .Select(property => new { Role = property.Name, Material = (IMaterial)property.GetValue(dayLightSystem) })
                    .Where(m => m.Material != null)
                    .Select(m => new XElement("Material",
                        new XAttribute("Role", m.Role),
                        new XAttribute("Name", m.Material.GetLdi(0, TranslationType.Name, true) ?? string.Empty),
                        new XAttribute("Type", m.Material.MaterialType),
                        new XAttribute("Transmission", m.Material.Transmission),
                        new XAttribute("ColorR", m.Material.ColorR),
                        new XAttribute("ColorG", m.Material.ColorG),
                        new XAttribute("ColorB", m.Material.ColorB)))),
                new XElement("Layers", dayLightSystem.Layers.Select((layer, i) => new XElement("Layer",
                    new XAttribute("Name", layer.Name),
                    new XAttribute("Entry", layerEntryNames[i])))));

            using (var memory = new MemoryStream())
            {
                // leaveOpen is true, so disposing the archive, which writes the zip's central
                // directory, leaves the MemoryStream open. ToArray must run after this block, or
                // the bytes would lack that directory.
                using (var archive = new ZipArchive(memory, ZipArchiveMode.Create, true))
                {
                    using (var stream = archive.CreateEntry(DescriptionEntryName).Open())
                    {
                        new XDocument(description).Save(stream);
                    }
                    for (var i = 0; i < dayLightSystem.Layers.Count; i++)
                    {
                        using (var stream = archive.CreateEntry(layerEntryNames[i]).Open())
                        {
                            // The layer bytes go into the entry unchanged apart from the zip's
                            // default compression. A layer whose Data is null throws here.
                            stream.Write(dayLightSystem.Layers[i].Data, 0, dayLightSystem.Layers[i].Data.Length);
                        }
                    }
                }
                return memory.ToArray();
            }
        }
    }
}
