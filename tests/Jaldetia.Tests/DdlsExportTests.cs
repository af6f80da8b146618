/*
 * Exports a roof light system to an in-memory DDLS zip and reads it back. The zip holds one XML
 * description entry and one entry for each layer's raw data. The test checks the manufacturer, the
 * article attributes, the geometry, the single material and the layer order, then follows a layer
 * element's Entry attribute to its bytes.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Dial.Tgl.Data.Ddls;
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Body;
using Dial.Tgl.Data.Model.Body.Shape;
using Dial.Tgl.Data.Model.Culture;
using Xunit;

namespace Jaldetia.Tests
{
    public class DdlsExportTests
    {
        [Fact]
        public void TheArchiveHoldsTheProductsValuesAndOneEntryPerLayer()
        {
            var curb = new Material { MaterialType = MaterialType.Opaque, ColorR = 0.5, ColorG = 0.25, ColorB = 1 };
            curb.LangDependentInfos.Add(new TranslatableContent { Type = TranslationType.Name, Content = "Aluminium" });
            var cupola = new RoofLightSystem
            {
                MountingPlace = MountingPlace.Outdoor,
                Geometry = new Geometry { GeometryType = GeometryType.Cupola, MaxX = 1200.5, Rise = 300 },
                CurbMaterial = curb
            };
            cupola.MarketingInfo.DefaultArticleName = "Cupola LK 100";
            cupola.MarketingInfo.LangDependentInfos.Add(new TranslatableContent { Type = TranslationType.ArticleNumber, Content = "LK-100" });
            cupola.Layers.Add(new Layer { Name = "Layer 1", Data = new byte[] { 1, 2, 3 } });
            cupola.Layers.Add(new Layer { Name = "Layer 2", Data = new byte[] { 4 } });

            var bytes = new DdlsExport("Jaldetia", "Jaldetia TGL").ExportToMemory(cupola);

            using (var archive = new ZipArchive(new MemoryStream(bytes)))
            {
                // One description entry plus one entry for each of the two layers.
                Assert.Equal(3, archive.Entries.Count);
                var root = XDocument.Load(archive.GetEntry(DdlsExport.DescriptionEntryName).Open()).Root;
                Assert.Equal("Jaldetia", (string)root.Attribute("Manufacturer"));
                var article = root.Element("Article");
                // The number comes from the ArticleNumber text, the name from DefaultArticleName,
                // the kind from the type name and the mounting place from the enum name.
                Assert.Equal(new[] { "LK-100", "Cupola LK 100", "RoofLightSystem", "Outdoor" },
                    new[] { "Number", "Name", "Kind", "MountingPlace" }.Select(name => (string)article.Attribute(name)));
                Assert.Equal("Cupola", (string)root.Element("Geometry").Attribute("Type"));
                // A value with a fraction checks that MaxX keeps its decimals through the XML.
                Assert.Equal(1200.5, (double)root.Element("Geometry").Attribute("MaxX"));
                // Only CurbMaterial is set, so there is one material element, and its Role names
                // the property it came from.
                var material = Assert.Single(root.Element("Materials").Elements());
                Assert.Equal("CurbMaterial", (string)material.Attribute("Role"));
                Assert.Equal("Aluminium", (string)material.Attribute("Name"));
                var layers = root.Element("Layers").Elements().ToList();
                // The layers keep the order they were added in, so index 1 is "Layer 2".
                Assert.Equal("Layer 2", (string)layers[1].Attribute("Name"));
                using (var layer = new MemoryStream())
                {
                    // The Entry attribute names the zip entry for the first layer, whose bytes
                    // must come back as 1, 2, 3.
                    archive.GetEntry((string)layers[0].Attribute("Entry")).Open().CopyTo(layer);
                    Assert.Equal(new byte[] { 1, 2, 3 }, layer.ToArray());
                }
            }
        }
    }
}
