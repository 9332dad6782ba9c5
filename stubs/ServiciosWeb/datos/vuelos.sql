-- Flights: DIA is days from today, the times are added to that day's midnight below.
CREATE TABLE VUELOS (NUMERO INTEGER, ESTADO TEXT, ORIGEN TEXT, DESTINO TEXT, DESTINO_PROGRAMADO TEXT, DIA INTEGER,
    SALIDA_PROGRAMADA TEXT, LLEGADA_PROGRAMADA TEXT, SALIDA TEXT, LLEGADA TEXT);
INSERT INTO VUELOS VALUES
    (401, 'ACTUALISED', 'UIO', 'GYE', 'GYE', -1, '+08:00', '+08:50', '+08:03', '+08:52'),
    (401, 'ACTUALISED', 'UIO', 'GYE', 'GYE', 0, '+08:00', '+08:50', '+08:05', '+08:55'),
    (403, 'TAKEN_OFF_WITH_DELAY', 'UIO', 'GYE', 'GYE', 0, '+12:00', '+12:50', '+12:20', NULL),
    (405, 'CANCELED', 'UIO', 'GYE', 'GYE', 0, '+18:00', '+18:50', NULL, NULL),
    (409, 'ACTUALISED', 'UIO', 'GYE', 'GYE', 0, '+20:30', '+21:20', '+20:35', '+21:22'),
    (402, 'SCHEDULED', 'GYE', NULL, 'UIO', 0, '+10:00', '+10:50', NULL, NULL),
    (401, 'SCHEDULED', 'UIO', 'GYE', 'GYE', 1, '+08:00', '+08:50', NULL, NULL),
    (407, 'REPROGRAMMED', 'UIO', 'CUE', 'CUE', 1, '+09:30', '+10:20', NULL, NULL);
UPDATE VUELOS SET
    SALIDA_PROGRAMADA = datetime('now', 'localtime', 'start of day', DIA || ' days', SALIDA_PROGRAMADA),
    LLEGADA_PROGRAMADA = datetime('now', 'localtime', 'start of day', DIA || ' days', LLEGADA_PROGRAMADA),
    SALIDA = datetime('now', 'localtime', 'start of day', DIA || ' days', SALIDA),
    LLEGADA = datetime('now', 'localtime', 'start of day', DIA || ' days', LLEGADA);
