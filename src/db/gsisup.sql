-- gsisup.mdb: the planned hours, two rows (gnum order) per subject and one pair for the second
-- subtotal. gmemo gc '1' reads the shared table gsisup, anything else gsisup<grade>.
CREATE TABLE gmemo (gg TEXT, gc TEXT);
INSERT INTO gmemo VALUES ('0', '1');
CREATE TABLE gsisup (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
CREATE TABLE gsisup1 (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
CREATE TABLE gsisup2 (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
CREATE TABLE gsisup3 (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
CREATE TABLE gsisup4 (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
CREATE TABLE gsisup5 (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
CREATE TABLE gsisup6 (gyear TEXT, gnum INTEGER, gsisuin INTEGER);
