-- The catalogue: categories, products with their kind's values, materials, files, layers and texts.
CREATE TABLE IF NOT EXISTS HierarchyElement (
    Id INTEGER PRIMARY KEY,
    ParentId INTEGER REFERENCES HierarchyElement (Id),
    SortNo INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS DayLightSystem (
    Id INTEGER PRIMARY KEY,
    HierarchyId INTEGER NOT NULL REFERENCES HierarchyElement (Id),
    Kind TEXT NOT NULL,
    MountingPlace TEXT NOT NULL DEFAULT 'None',
    DefaultArticleName TEXT,
    DefaultArticleNumber TEXT,
    GeometryType TEXT NOT NULL DEFAULT 'Rectangle',
    MinX REAL, MaxX REAL, MinY REAL, MaxY REAL, MaxSurface REAL, Rise REAL,
    MeanSproutFactor REAL, CurbAttachHeight REAL, CurbTiltAngle REAL,
    FixPoint TEXT,
    MaxHeightOpenPackage REAL, LamellarWidth REAL, AxialDistance REAL, HousingElementHeight REAL
);

CREATE TABLE IF NOT EXISTS Material (
    Id INTEGER PRIMARY KEY,
    MaterialType TEXT NOT NULL,
    Transmission REAL NOT NULL DEFAULT 0,
    ColorR REAL NOT NULL, ColorG REAL NOT NULL, ColorB REAL NOT NULL
);

CREATE TABLE IF NOT EXISTS DayLightSystemMaterial (
    DayLightSystemId INTEGER NOT NULL REFERENCES DayLightSystem (Id),
    Role TEXT NOT NULL,
    MaterialId INTEGER NOT NULL REFERENCES Material (Id),
    PRIMARY KEY (DayLightSystemId, Role)
);

CREATE TABLE IF NOT EXISTS MarketingFile (
    Id INTEGER PRIMARY KEY,
    DayLightSystemId INTEGER NOT NULL REFERENCES DayLightSystem (Id),
    FileType TEXT NOT NULL,
    SortNo INTEGER NOT NULL DEFAULT 0,
    FileName TEXT,
    Content BLOB NOT NULL
);

CREATE TABLE IF NOT EXISTS Layer (
    Id INTEGER PRIMARY KEY,
    DayLightSystemId INTEGER NOT NULL REFERENCES DayLightSystem (Id),
    Name TEXT NOT NULL,
    Content BLOB NOT NULL
);

-- OwnerKind is HierarchyElement, DayLightSystem or Material; Type is a TranslationType.
CREATE TABLE IF NOT EXISTS Text (
    Id INTEGER PRIMARY KEY,
    OwnerKind TEXT NOT NULL,
    OwnerId INTEGER NOT NULL,
    Type TEXT NOT NULL,
    Content TEXT
);

CREATE TABLE IF NOT EXISTS Translation (
    TextId INTEGER NOT NULL REFERENCES Text (Id),
    Lcid INTEGER NOT NULL,
    Content TEXT,
    PRIMARY KEY (TextId, Lcid)
);
