-- Take-off records (GMT) of the operations system.
CREATE TABLE KPSVuelos (Fecha TEXT, Vuelo TEXT, Origen TEXT, Destino TEXT, TakeOff TEXT);
INSERT INTO KPSVuelos VALUES (datetime('now', 'localtime', 'start of day'), '401', 'UIO', 'GYE', '13:12:00'),
    (datetime('now', 'localtime', 'start of day'), '409', 'UIO', 'GYE', '01:35:00');
