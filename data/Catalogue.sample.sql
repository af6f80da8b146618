-- Sample catalogue: load after lib/Dial.Tgl.Data/Repository/SqlCompact/Schema.sql (see README).
-- English is the untranslated text, German (1031) the translation.
INSERT INTO HierarchyElement (Id, ParentId, SortNo) VALUES
    (1, NULL, 0),
    (2, 1, 1), (3, 1, 2), (4, 1, 3),
    (5, 2, 1), (6, 2, 2),
    (7, 3, 1), (8, 3, 2),
    (9, 4, 1), (10, 4, 2), (11, 4, 3);

INSERT INTO Material (Id, MaterialType, Transmission, ColorR, ColorG, ColorB) VALUES
    (1, 'Glass', 0.85, 0.9, 0.95, 1.0),
    (2, 'Opaque', 0, 0.75, 0.75, 0.78),
    (3, 'Opaque', 0, 0.96, 0.94, 0.88),
    (4, 'Glass', 0.7, 0.85, 0.9, 0.9);

INSERT INTO DayLightSystem (Id, HierarchyId, Kind, MountingPlace, DefaultArticleName, DefaultArticleNumber, GeometryType,
    MinX, MaxX, MinY, MaxY, MaxSurface, Rise, MeanSproutFactor, CurbAttachHeight, CurbTiltAngle, FixPoint,
    MaxHeightOpenPackage, LamellarWidth, AxialDistance, HousingElementHeight) VALUES
    (101, 5, 'RoofLightSystem', 'Outdoor', 'Cupola LK 100', 'LK-100', 'Cupola',
        NULL, 1200, NULL, 1200, 1.44, 300, NULL, 150, 0, NULL, NULL, NULL, NULL, NULL),
    (102, 6, 'RoofLightSystem', 'Outdoor', 'Barrel roof LB 200', 'LB-200', 'BarrelRoof',
        NULL, 2000, NULL, 6000, 12, 450, 72, 250, 5, NULL, NULL, NULL, NULL, NULL),
    (103, 7, 'CurtainSystem', 'Indoor', 'Curtain VH 10', 'VH-10', 'Rectangle',
        500, 4000, 800, 3000, 12, NULL, NULL, NULL, NULL, 'Top', NULL, NULL, NULL, NULL),
    (104, 8, 'LamellarSystem', 'Indoor, Outdoor', 'Lamellar blind LA 80', 'LA-80', 'Rectangle',
        600, 3500, NULL, NULL, 10, NULL, NULL, NULL, NULL, NULL, 250, 80, 72, 120),
    (105, 9, 'PrismaticGlassSystem', 'Outdoor', 'Prism glass PG 1', 'PG-1', 'Rectangle',
        300, 2000, 300, 3000, 6, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (106, 10, 'FilmSystem', 'Indoor', 'Film FO 5', 'FO-5', 'Rectangle',
        200, NULL, NULL, NULL, 20, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (107, 11, 'RoofMaterialSystem', 'Outdoor', 'Roof panel DM 3', 'DM-3', 'Rectangle',
        NULL, 1500, NULL, 8000, 12, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);

INSERT INTO DayLightSystemMaterial (DayLightSystemId, Role, MaterialId) VALUES
    (101, 'CurbMaterial', 2), (102, 'CurbMaterial', 2),
    (103, 'InnerMaterial', 3), (103, 'OuterMaterial', 2),
    (104, 'TopMaterial', 2), (104, 'BottomMaterial', 3),
    (105, 'Material', 4), (106, 'Material', 1), (107, 'Material', 2);

INSERT INTO MarketingFile (Id, DayLightSystemId, FileType, SortNo, FileName, Content)
    SELECT Id, Id, 'PictureFile', 0, 'picture.png', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A73000000104944415478DA63706BDA02440C100A0027E605F1CE0BE46F0000000049454E44AE426082' FROM DayLightSystem;
INSERT INTO MarketingFile (Id, DayLightSystemId, FileType, SortNo, FileName, Content) VALUES
    (1, 101, 'PngFileEmbedded', 1, 'detail.png', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A73000000104944415478DA63706BDA02440C100A0027E605F1CE0BE46F0000000049454E44AE426082'),
    (2, 101, 'Pdf', 2, 'LK-100 data sheet.pdf', X'255044462D312E340A312030206F626A0A3C3C202F54797065202F436174616C6F67202F5061676573203220302052203E3E0A656E646F626A0A322030206F626A0A3C3C202F54797065202F5061676573202F4B696473205B33203020525D202F436F756E742031203E3E0A656E646F626A0A332030206F626A0A3C3C202F54797065202F50616765202F506172656E74203220302052202F4D65646961426F78205B30203020323030203130305D202F436F6E74656E7473203420302052202F5265736F7572636573203C3C202F466F6E74203C3C202F4631203520302052203E3E203E3E203E3E0A656E646F626A0A342030206F626A0A3C3C202F4C656E677468203435203E3E0A73747265616D0A4254202F463120313220546620323020353020546420284A616C6465746961204C4B203130302920546A2045540A656E6473747265616D0A656E646F626A0A352030206F626A0A3C3C202F54797065202F466F6E74202F53756274797065202F5479706531202F42617365466F6E74202F48656C766574696361203E3E0A656E646F626A0A787265660A3020360A303030303030303030302036353533352066200A30303030303030303039203030303030206E200A30303030303030303538203030303030206E200A30303030303030313135203030303030206E200A30303030303030323431203030303030206E200A30303030303030333336203030303030206E200A747261696C65720A3C3C202F53697A652036202F526F6F74203120302052203E3E0A7374617274787265660A3430360A2525454F460A');

INSERT INTO Layer (DayLightSystemId, Name, Content)
    SELECT Id, 'Layer 1', CAST('Measurement data of ' || DefaultArticleNumber AS BLOB) FROM DayLightSystem WHERE Id <> 106;

INSERT INTO Text (Id, OwnerKind, OwnerId, Type, Content) VALUES
    (1, 'HierarchyElement', 1, 'Name', 'Daylight systems'),
    (2, 'HierarchyElement', 1, 'Description', 'All daylight systems of Jaldetia.'),
    (3, 'HierarchyElement', 2, 'Name', 'Roof lights'),
    (4, 'HierarchyElement', 2, 'Description', 'Daylight through the roof.'),
    (5, 'HierarchyElement', 3, 'Name', 'Sun protection'),
    (6, 'HierarchyElement', 3, 'Description', 'Curtains and blinds that guide the daylight.'),
    (7, 'HierarchyElement', 4, 'Name', 'Glazing and materials'),
    (8, 'HierarchyElement', 4, 'Description', 'Glass, films and roof materials.'),
    (9, 'HierarchyElement', 5, 'Name', 'Cupolas'),
    (10, 'HierarchyElement', 6, 'Name', 'Barrel roofs'),
    (11, 'HierarchyElement', 7, 'Name', 'Curtains'),
    (12, 'HierarchyElement', 8, 'Name', 'Lamellar blinds'),
    (13, 'HierarchyElement', 9, 'Name', 'Prism glass'),
    (14, 'HierarchyElement', 10, 'Name', 'Films'),
    (15, 'HierarchyElement', 11, 'Name', 'Roof materials'),
    (16, 'Material', 1, 'Name', 'Clear glass'),
    (17, 'Material', 2, 'Name', 'Aluminium'),
    (18, 'Material', 3, 'Name', 'White fabric'),
    (19, 'Material', 4, 'Name', 'Prism glass');

INSERT INTO Text (Id, OwnerKind, OwnerId, Type, Content)
    SELECT 100 + Id, 'DayLightSystem', Id, 'Name', DefaultArticleName FROM DayLightSystem;
INSERT INTO Text (Id, OwnerKind, OwnerId, Type, Content)
    SELECT 200 + Id, 'DayLightSystem', Id, 'ArticleNumber', DefaultArticleNumber FROM DayLightSystem;
INSERT INTO Text (Id, OwnerKind, OwnerId, Type, Content) VALUES
    (401, 'DayLightSystem', 101, 'Description', 'Round cupola of acrylic glass on an aluminium curb.'),
    (402, 'DayLightSystem', 102, 'Description', 'Barrel roof light for long roof openings.'),
    (403, 'DayLightSystem', 103, 'Description', 'Translucent curtain, fixed at the top.'),
    (404, 'DayLightSystem', 104, 'Description', 'Lamellar blind that redirects the daylight to the ceiling.'),
    (405, 'DayLightSystem', 105, 'Description', 'Prism glass that redirects the daylight deep into the room.'),
    (406, 'DayLightSystem', 106, 'Description', 'Sun protection film for windows.'),
    (407, 'DayLightSystem', 107, 'Description', 'Translucent roof panel.');

INSERT INTO Translation (TextId, Lcid, Content) VALUES
    (1, 1031, 'Tageslichtsysteme'),
    (2, 1031, 'Alle Tageslichtsysteme von Jaldetia.'),
    (3, 1031, 'Dachlichter'),
    (4, 1031, 'Tageslicht durch das Dach.'),
    (5, 1031, 'Sonnenschutz'),
    (6, 1031, 'Vorhänge und Lamellen, die das Tageslicht lenken.'),
    (7, 1031, 'Verglasung und Materialien'),
    (8, 1031, 'Glas, Folien und Dachmaterialien.'),
    (9, 1031, 'Lichtkuppeln'),
    (10, 1031, 'Lichtbänder'),
    (11, 1031, 'Vorhänge'),
    (12, 1031, 'Lamellen'),
    (13, 1031, 'Prismenglas'),
    (14, 1031, 'Folien'),
    (15, 1031, 'Dachmaterialien'),
    (16, 1031, 'Klarglas'),
    (17, 1031, 'Aluminium'),
    (18, 1031, 'Weißer Stoff'),
    (19, 1031, 'Prismenglas'),
    (201, 1031, 'Lichtkuppel LK 100'),
    (202, 1031, 'Lichtband LB 200'),
    (203, 1031, 'Vorhang VH 10'),
    (204, 1031, 'Lamellenstore LA 80'),
    (205, 1031, 'Prismenglas PG 1'),
    (206, 1031, 'Folie FO 5'),
    (207, 1031, 'Dachplatte DM 3'),
    (401, 1031, 'Runde Lichtkuppel aus Acrylglas auf einem Aufsetzkranz aus Aluminium.'),
    (402, 1031, 'Lichtband für lange Dachöffnungen.'),
    (403, 1031, 'Lichtdurchlässiger Vorhang, oben befestigt.'),
    (404, 1031, 'Lamellenstore, der das Tageslicht an die Decke lenkt.'),
    (405, 1031, 'Prismenglas, das das Tageslicht tief in den Raum lenkt.'),
    (406, 1031, 'Sonnenschutzfolie für Fenster.'),
    (407, 1031, 'Lichtdurchlässige Dachplatte.');
