-- DXF export: the outdoor unit's drawing \Picture\OutdPic\ODU.dxf (lines, a circle and arcs in a
-- 100 x 100 box) goes into the exported diagrams as a block in place of ODU.png, scaled to the
-- picture's size in each kind of diagram.
INSERT INTO [CADconfigTab] (FileName, posX, posY, Scale) VALUES
    ('\Picture\OutdPic\ODU_piping.dxf', 0, 0, 0.96),
    ('\Picture\OutdPic\ODU_wiring.dxf', 0, 0, 1.2),
    ('\Picture\OutdPic\ODU_ctrl.dxf', 0, 0, 1);
