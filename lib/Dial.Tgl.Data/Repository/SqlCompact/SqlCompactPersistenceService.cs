/*
 * Reads a whole SQLite catalogue into memory in one pass, then serves categories and daylight
 * systems from dictionaries, acting as both repositories itself. ChangeDb opens a connection
 * without pooling, runs the embedded schema script if asked to, loads everything through Load and
 * closes the connection again, so later lookups never touch the file. Load reads texts first, then
 * materials, categories and systems, and last the material, file and layer rows that attach to
 * systems, because each step looks up objects built by an earlier one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dial.Tgl.Data.Model.Article;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Body;
using Dial.Tgl.Data.Model.Body.Shape;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Data.Repository.Abstract;
using Microsoft.Data.Sqlite;

namespace Dial.Tgl.Data.Repository.SqlCompact
{
    /// <summary>
    /// The catalogue kept in one SQLite file (Catalogue.talisys); the file is read when it is opened and released
    /// right after, so that it can be deleted and replaced
    /// </summary>
    public class SqlCompactPersistenceService : IPersistenceService, IHierarchyRepository, IDayLightSystemRepository
    {
        /// <summary>
        /// Both maps are keyed by database Id. Load and Dispose replace them as a whole; nothing
        /// edits them in place.
        /// </summary>
        private Dictionary<int, HierarchyElement> _hierarchy = new Dictionary<int, HierarchyElement>();
        private Dictionary<int, DayLightSystem> _dayLights = new Dictionary<int, DayLightSystem>();

        /// <inheritdoc />
        public string DbFilePath { get; private set; }

        /// <inheritdoc />
        public IHierarchyRepository Hierarchy => this;

        /// <inheritdoc />
        public IDayLightSystemRepository DayLights => this;

        /// <summary>
        /// Opens the catalogue file
        /// </summary>
        /// <param name="dbFilePath">The path of the catalogue file.</param>
        /// <param name="updateModel">Whether the file and its missing tables are created; else a missing file fails.</param>
        public SqlCompactPersistenceService(string dbFilePath, bool updateModel)
        {
            ChangeDb(dbFilePath, updateModel);
        }

        /// <inheritdoc />
        public void ChangeDb(string dbFilePath, bool updateModel)
        {
            // Pooling is off, so disposing the connection really closes the file handle.
            // ReadWriteCreate creates a missing file, while ReadWrite makes opening a missing file
            // fail.
            var connectionString = new SqliteConnectionStringBuilder
            {
                DataSource = dbFilePath,
                Mode = updateModel ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite,
                Pooling = false
            }.ToString();

            using (var connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                if (updateModel)
                {
                    using (var command = connection.CreateCommand())
                    {
                        // Microsoft.Data.Sqlite runs every statement of the script text in this
                        // one call.
                        command.CommandText = ReadSchema();
                        command.ExecuteNonQuery();
                    }
                }
                Load(connection);
            }
            // Set only after a successful load, so a failed ChangeDb keeps both the old path and
            // the previously loaded catalogue.
            DbFilePath = dbFilePath;
        }

        HierarchyElement IHierarchyRepository.FindById(int id)
        {
            _hierarchy.TryGetValue(id, out var element);
            return element;
        }

        IEnumerable<DayLightSystem> IDayLightSystemRepository.GetAll()
        {
            return _dayLights.Values.ToList();
        }

        DayLightSystem IDayLightSystemRepository.FindById(int id)
        {
            _dayLights.TryGetValue(id, out var dayLight);
            return dayLight;
        }

        /// <summary>
        /// Forgets the catalogue that was read
        /// </summary>
        public void Dispose()
        {
            // Only the in-memory maps are dropped, since no connection is held. Lookups afterwards
            // return null and GetAll returns an empty list.
            _hierarchy = new Dictionary<int, HierarchyElement>();
            _dayLights = new Dictionary<int, DayLightSystem>();
        }

        private static string ReadSchema()
        {
            // If the resource is missing, GetManifestResourceStream returns null and the
            // StreamReader constructor throws.
            using (var stream = typeof(SqlCompactPersistenceService).Assembly.GetManifestResourceStream("Dial.Tgl.Data.Schema.sql"))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private void Load(SqliteConnection connection)
        {
            var texts = LoadTexts(connection);
            // The key is the owner kind followed by the id, e.g. "Material" and 7 give
            // "Material7". An owner without texts gets a new empty set rather than null.
            HashSet<TranslatableContent> TextsOf(string ownerKind, int ownerId) =>
                texts.TryGetValue(ownerKind + ownerId, out var set) ? set : new HashSet<TranslatableContent>();

            var materials = new Dictionary<int, Material>();
            // Materials are shared: systems that refer to the same MaterialId get the same object.
            Query(connection, "SELECT Id, MaterialType, Transmission, ColorR, ColorG, ColorB FROM Material", r =>
            {
                var id = r.GetInt32(0);
                materials[id] = new Material
                {
                    MaterialType = ParseEnum<MaterialType>(r.GetString(1)),
                    Transmission = r.GetDouble(2),
                    ColorR = r.GetDouble(3),
                    ColorG = r.GetDouble(4),
                    ColorB = r.GetDouble(5),
                    LangDependentInfos = TextsOf("Material", id)
                };
            });

            var hierarchy = new Dictionary<int, HierarchyElement>();
            // Parent links are resolved after all rows are read, because a child may come before
            // its parent in SortNo order. A ParentId with no matching row throws and stops the
            // load.
            var parentIds = new List<Tuple<HierarchyElement, int>>();
            // Rows come sorted by SortNo, then Id, so each Childs list ends up in that order. A
            // NULL ParentId marks a top element.
            Query(connection, "SELECT Id, ParentId FROM HierarchyElement ORDER BY SortNo, Id", r =>
            {
                var element = new HierarchyElement { Id = r.GetInt32(0), LangDependentInfos = TextsOf("HierarchyElement", r.GetInt32(0)) };
                hierarchy[element.Id] = element;
                if (!r.IsDBNull(1))
                {
                    parentIds.Add(Tuple.Create(element, r.GetInt32(1)));
                }
            });
            foreach (var link in parentIds)
            {
                link.Item1.Parent = hierarchy[link.Item2];
                link.Item1.Parent.Childs.Add(link.Item1);
            }

            var dayLights = new Dictionary<int, DayLightSystem>();
            Query(connection, "SELECT * FROM DayLightSystem ORDER BY Id", r =>
            {
                var dayLight = ReadDayLightSystem(r);
                dayLight.MarketingInfo.LangDependentInfos = TextsOf("DayLightSystem", dayLight.Id);
                dayLights[dayLight.Id] = dayLight;
                // An unknown HierarchyId throws here, so every system must belong to a category
                // that was read.
                hierarchy[r.GetInt32(r.GetOrdinal("HierarchyId"))].DayLightSystems.Add(dayLight);
            });

            Query(connection, "SELECT DayLightSystemId, Role, MaterialId FROM DayLightSystemMaterial", r =>
            {
                var dayLight = dayLights[r.GetInt32(0)];
                // Role is the name of a property of the system's runtime class, the same name
                // DdlsExport writes as Role. An unknown name makes GetProperty return null, and
                // SetValue then throws.
                dayLight.GetType().GetProperty(r.GetString(1)).SetValue(dayLight, materials[r.GetInt32(2)]);
            });

            // Files are appended in SortNo, then Id order. Content is cast straight to byte[], so
            // a NULL blob throws InvalidCastException.
            Query(connection, "SELECT DayLightSystemId, FileType, SortNo, FileName, Content FROM MarketingFile ORDER BY SortNo, Id", r =>
                dayLights[r.GetInt32(0)].MarketingInfo.Files.Add(new MarketingInfoFile
                {
                    FileType = ParseEnum<FileType>(r.GetString(1)),
                    SortNo = r.GetInt32(2),
                    FileName = r.IsDBNull(3) ? null : r.GetString(3),
                    BinaryData = new BinaryData { Content = (byte[])r.GetValue(4) }
                }));

            Query(connection, "SELECT DayLightSystemId, Name, Content FROM Layer ORDER BY Id", r =>
                dayLights[r.GetInt32(0)].Layers.Add(new Layer { Name = r.GetString(1), Data = (byte[])r.GetValue(2) }));

            // Assigned last, so an exception anywhere above leaves the previously loaded catalogue
            // in place.
            _hierarchy = hierarchy;
            _dayLights = dayLights;
        }

        private static DayLightSystem ReadDayLightSystem(SqliteDataReader r)
        {
            // Kind is a class name in FilmSystem's namespace, looked up in FilmSystem's assembly.
            // GetType with true throws if there is no such class, and the class needs a public
            // parameterless constructor.
            var kind = typeof(FilmSystem).Namespace + "." + r.GetString(r.GetOrdinal("Kind"));
            var dayLight = (DayLightSystem)Activator.CreateInstance(typeof(FilmSystem).Assembly.GetType(kind, true));
            dayLight.Id = r.GetInt32(r.GetOrdinal("Id"));
            dayLight.MountingPlace = ParseEnum<MountingPlace>(r.GetString(r.GetOrdinal("MountingPlace")));
            dayLight.MarketingInfo.DefaultArticleName = r["DefaultArticleName"] as string;
            dayLight.MarketingInfo.DefaultArticleNumber = r["DefaultArticleNumber"] as string;
            dayLight.Geometry.GeometryType = ParseEnum<GeometryType>(r.GetString(r.GetOrdinal("GeometryType")));

            // every other column is a value of the geometry or of the product's kind
            for (var i = 0; i < r.FieldCount; i++)
            {
                // A column named like a Geometry property goes to the Geometry object, any other
                // column to the system itself, so MinX fills Geometry.MinX.
                var target = typeof(Geometry).GetProperty(r.GetName(i)) != null ? (object)dayLight.Geometry : dayLight;
                var property = target.GetType().GetProperty(r.GetName(i));
                // Only double and FixPoint properties are set. A NULL column keeps the property's
                // default, and other types, such as the int Id or the enum GeometryType, are
                // skipped.
                if (property == null || r.IsDBNull(i) || property.PropertyType != typeof(double) && property.PropertyType != typeof(FixPoint))
                {
                    continue;
                }
                property.SetValue(target, property.PropertyType == typeof(double) ? r.GetDouble(i) : (object)ParseEnum<FixPoint>(r.GetString(i)));
            }
            return dayLight;
        }

        private static Dictionary<string, HashSet<TranslatableContent>> LoadTexts(SqliteConnection connection)
        {
            // Each text is indexed by its row Id so that the Translation rows, read in a second
            // query, can be attached to it.
            var contents = new Dictionary<long, TranslatableContent>();
            var texts = new Dictionary<string, HashSet<TranslatableContent>>();
            Query(connection, "SELECT Id, OwnerKind, OwnerId, Type, Content FROM Text", r =>
            {
                var content = new TranslatableContent { Type = ParseEnum<TranslationType>(r.GetString(3)), Content = r["Content"] as string };
                contents[r.GetInt64(0)] = content;
                var key = r.GetString(1) + r.GetInt32(2);
                if (!texts.ContainsKey(key))
                {
                    texts[key] = new HashSet<TranslatableContent>();
                }
                texts[key].Add(content);
            });
            Query(connection, "SELECT TextId, Lcid, Content FROM Translation", r =>
                contents[r.GetInt64(0)].Translations.Add(new Translation { Lcid = r.GetInt32(1), Content = r["Content"] as string }));
            return texts;
        }

        /// <summary>
        /// The reader is disposed after the loop, so readRow must use each row at once and not keep
        /// the reader.
        /// </summary>
        private static void Query(SqliteConnection connection, string sql, Action<SqliteDataReader> readRow)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        readRow(reader);
                    }
                }
            }
        }

        private static T ParseEnum<T>(string value)
        {
            // Enum.Parse is case-sensitive here and throws on text that is neither a defined name
            // nor a number, which stops the load.
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
