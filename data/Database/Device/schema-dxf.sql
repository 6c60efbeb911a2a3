-- DXF export: where and how large a device's .dxf drawing is inserted into an exported diagram
-- (CADconfigDataSet, read by MyDXF.AddBlock). FileName is the path below the program folder with
-- the diagram kind before ".dxf" (e.g. \Picture\OutdPic\MRV5_piping.dxf; "_piping", "_wiring" or
-- "_ctrl"), matched without regard to case; posX/posY offset the insertion point, Scale scales the
-- block in X and Y. An empty table is fine: drawings without a row are exported as pictures.
CREATE TABLE [CADconfigTab] (
    FileName  TEXT PRIMARY KEY COLLATE NOCASE,
    posX      REAL,
    posY      REAL,
    Scale     REAL
);
