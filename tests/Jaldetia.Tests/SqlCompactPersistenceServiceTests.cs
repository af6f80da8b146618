/*
 * Tests the persistence service on SQLite catalogue files in a temp folder for each test.
 * MakeCatalogue has the service create an empty catalogue, then fills it with Catalogue.sample.sql
 * and any extra SQL over its own connection. The tests check that the hierarchy and products load
 * with their texts, files and layers, that ChangeDb reads a file that replaced the old one, and
 * that opening a missing file throws and leaves no file behind.
 */
using System;
using System.IO;
using System.Linq;
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Body;
using Dial.Tgl.Data.Model.Body.Shape;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Data.Repository.SqlCompact;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Jaldetia.Tests
{
    public class SqlCompactPersistenceServiceTests : IDisposable
    {
        private readonly string _folder = Directory.CreateTempSubdirectory("jaldetia").FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Makes a catalogue file from the shipped schema and sample, then runs the extra SQL on it
        /// </summary>
        private string MakeCatalogue(string fileName, string extraSql = "")
        {
            var path = Path.Combine(_folder, fileName);
            // With true the service creates the file; disposing at once frees the file for the raw
            // connection below.
            new SqlCompactPersistenceService(path, true).Dispose();
            // Pooling=False makes disposing the connection close the file, so it can later be
            // moved, deleted or opened by the service.
            using (var connection = new SqliteConnection($"Data Source={path};Pooling=False"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Catalogue.sample.sql is read from the working directory. The extra SQL is
                // appended, so it runs after the sample data in the same batch.
                command.CommandText = File.ReadAllText("Catalogue.sample.sql") + extraSql;
                command.ExecuteNonQuery();
            }
            return path;
        }

        [Fact]
        public void TheSampleCatalogueOpensWithItsHierarchyAndProducts()
        {
            using (var service = new SqlCompactPersistenceService(MakeCatalogue("Catalogue.talisys"), false))
            {
                var top = service.Hierarchy.FindById(1);
                Assert.Equal("Daylight systems", top.GetLdi(2057, before: true));
                Assert.Equal(new[] { 2, 3, 4 }, top.Childs.Select(c => c.Id));
                // The first child of the top element, then its first child: the group that holds
                // the cupola.
                var cupolas = top.Childs[0].Childs[0];
                Assert.Same(top.Childs[0], cupolas.Parent);
                Assert.Equal("Lichtkuppeln", cupolas.GetLdi(1031));

                var cupola = Assert.IsType<RoofLightSystem>(Assert.Single(cupolas.DayLightSystems));
                Assert.Equal(GeometryType.Cupola, cupola.Geometry.GeometryType);
                Assert.Equal(1200, cupola.Geometry.MaxX);
                Assert.Equal(150, cupola.CurbAttachHeight);
                Assert.Equal("Aluminium", cupola.CurbMaterial.GetLdi(2057, before: true));
                Assert.Equal("LK-100", cupola.MarketingInfo.GetLdi(1031, TranslationType.ArticleNumber, true));
                Assert.Equal(new[] { FileType.PictureFile, FileType.PngFileEmbedded, FileType.Pdf },
                    cupola.MarketingInfo.Files.Select(f => f.FileType));
                // Files[2] is the Pdf entry; only its first four bytes are checked, against the
                // PDF header.
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(cupola.MarketingInfo.Files[2].Content, 0, 4));
                Assert.Equal("Measurement data of LK-100", System.Text.Encoding.UTF8.GetString(cupola.Layers.Single().Data));

                var lamellar = Assert.IsType<LamellarSystem>(service.DayLights.FindById(104));
                // MountingPlace is combined with |, so one system can hold both places.
                Assert.Equal(MountingPlace.Indoor | MountingPlace.Outdoor, lamellar.MountingPlace);
                Assert.Equal(72, lamellar.AxialDistance);
                Assert.Equal(MaterialType.Opaque, lamellar.BottomMaterial.MaterialType);
                Assert.Equal(FixPoint.Top, Assert.IsType<CurtainSystem>(service.DayLights.FindById(103)).FixPoint);
                Assert.Empty(service.DayLights.FindById(106).Layers);
                Assert.Equal(7, service.DayLights.GetAll().Count());
            }
        }

        [Fact]
        public void ChangeDbAfterDisposeServesTheReplacedFile()
        {
            var path = MakeCatalogue("Catalogue.talisys");
            // The update removes the layers of system 107 and renames text 1, so both changes show
            // whether the replaced file is the one being read.
            var update = MakeCatalogue("update.talisys", "DELETE FROM Layer WHERE DayLightSystemId = 107; UPDATE Text SET Content = 'Daylight' WHERE Id = 1;");
            var service = new SqlCompactPersistenceService(path, false);

            // The service is disposed first so that the old file can be deleted and the update
            // moved into its place. ChangeDb is then called on the disposed service.
            service.Dispose();
            File.Delete(path);
            File.Move(update, path);
            service.ChangeDb(path, false);

            // The test expects ToString of the element to give its renamed text.
            Assert.Equal("Daylight", service.Hierarchy.FindById(1).ToString());
            Assert.Empty(service.DayLights.FindById(107).Layers);
            service.Dispose();
        }

        [Fact]
        public void AMissingFileFailsWithoutUpdateModel()
        {
            var path = Path.Combine(_folder, "missing.talisys");

            Assert.Throws<SqliteException>(() => new SqlCompactPersistenceService(path, false));
            // The file must not exist afterwards, so the failed open must not create an empty
            // database.
            Assert.False(File.Exists(path));
        }
    }
}
