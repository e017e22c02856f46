-- Demo Subiekt database for the SQL Server stand-in (SQLite): the tables that the program and the
-- Sfera stand-in read and write, with a few rows each. Dates are counted back from today.
CREATE TABLE adr__ewid (adr_Id INTEGER PRIMARY KEY, adr_IdObiektu int, adr_TypAdresu int, adr_Nazwa varchar(100), adr_NIP varchar(20));
CREATE TABLE adr_historia (adrh_Id INTEGER PRIMARY KEY, adrh_IdObiektu int, adrh_Nazwa varchar(100));
CREATE TABLE sl_Magazyn (mag_Id INTEGER PRIMARY KEY, mag_Symbol varchar(3), mag_Nazwa varchar(50));
CREATE TABLE sl_Kategoria (kat_Id INTEGER PRIMARY KEY, kat_Nazwa varchar(50));
CREATE TABLE pd_Uzytkownik (uz_Id INTEGER PRIMARY KEY, uz_Nazwisko varchar(30), uz_Imie varchar(30));
CREATE TABLE tw_Parametr (twp_Id INTEGER PRIMARY KEY, twp_NazwaCeny1 varchar(20), twp_NazwaCeny2 varchar(20), twp_NazwaCeny3 varchar(20),
    twp_NazwaCeny4 varchar(20), twp_NazwaCeny5 varchar(20), twp_NazwaCeny6 varchar(20), twp_NazwaCeny7 varchar(20),
    twp_NazwaCeny8 varchar(20), twp_NazwaCeny9 varchar(20), twp_NazwaCeny10 varchar(20));
CREATE TABLE tw__Towar (tw_Id INTEGER PRIMARY KEY, tw_Symbol varchar(20), tw_Nazwa varchar(50), tw_StawkaVat decimal(5,2), tw_CenaNetto decimal(19,2));
CREATE TABLE dok__Dokument (dok_Id INTEGER PRIMARY KEY, dok_Typ int, dok_Podtyp int, dok_Nr int, dok_NrPelny varchar(30), dok_NrPelnyOryg varchar(30),
    dok_MagId int, dok_KatId int, dok_DataWyst datetime, dok_TerminRealizacji datetime, dok_PlatnikId int, dok_PlatnikAdreshId int,
    dok_OdbiorcaId int, dok_CenyPoziom int, dok_CenyTyp int, dok_WartNetto decimal(19,2), dok_WartBrutto decimal(19,2),
    dok_Status int, dok_Uwagi varchar(500), dok_Rezerwacja bit);
CREATE TABLE dok_Pozycja (ob_Id INTEGER PRIMARY KEY, ob_DokHanId int, ob_TowId int, ob_Ilosc decimal(19,4), ob_CenaNetto decimal(19,2),
    ob_CenaBrutto decimal(19,2), ob_Rabat decimal(5,2));

-- The company (address type 8) carries a test tax number from the program's list.
INSERT INTO adr__ewid VALUES (1, 0, 8, 'Hurtownia Demo Sp. z o.o.', '111-111-11-11');
INSERT INTO adr_historia VALUES (1, 1, 'Sklep Pod Lipami'), (2, 2, 'Jan Kowalski Usługi'), (3, 3, 'Dostawca Papieru S.A.'), (4, 4, 'Biuro-Hurt s.c.');
INSERT INTO sl_Magazyn VALUES (1, 'MAG', 'Magazyn główny'), (2, 'SKL', 'Sklep');
INSERT INTO sl_Kategoria VALUES (1, 'Hurt'), (2, 'Internet');
INSERT INTO pd_Uzytkownik VALUES (1, 'Nowak', 'Anna'), (2, 'Wiśniewski', 'Piotr');
INSERT INTO tw_Parametr VALUES (1, 'Detaliczna', 'Hurtowa', 'Specjalna', 'Cena 4', 'Cena 5', 'Cena 6', 'Cena 7', 'Cena 8', 'Cena 9', 'Cena 10');
INSERT INTO tw__Towar VALUES (1, 'PAP-A4', 'Papier A4', 23, 20), (2, 'DLG-01', 'Długopis', 23, 2.5), (3, 'ZSZ-60', 'Zeszyt 60 k.', 8, 4);

-- Customer orders (16): statuses 5, 6, 7 listed, 8 realised; net (1) and gross (0); levels 1 and 2.
INSERT INTO dok__Dokument VALUES
 (1, 16, 0, 1, 'ZK 1/MAG/2026', 'Z/101', 1, 1, datetime('now', 'localtime', 'start of day'), datetime('now', 'localtime', 'start of day', '+7 days'), 1, 1, 1, 1, 1, 245, 301.35, 6, 'Dostawa rano', 0),
 (2, 16, 0, 2, 'ZK 2/MAG/2026', NULL, 1, NULL, datetime('now', 'localtime', 'start of day', '-3 days'), NULL, 1, 1, 1, 1, 1, 20, 24.6, 5, '', 0),
 (3, 16, 0, 3, 'ZK 3/MAG/2026', NULL, 1, 2, datetime('now', 'localtime', 'start of day', '-20 days'), NULL, 2, 2, 2, 2, 0, 40, 43.2, 7, 'Płatne przelewem', 0),
 (4, 16, 0, 1, 'ZK 1/SKL/2025', NULL, 2, 1, datetime('now', 'localtime', 'start of day', '-400 days'), NULL, 2, 2, 2, 1, 1, 100, 123, 6, '', 0),
 (5, 16, 0, 4, 'ZK 4/MAG/2026', NULL, 1, 1, datetime('now', 'localtime', 'start of day', '-1 days'), NULL, 1, 1, 1, 1, 1, 40, 49.2, 8, '', 0);
-- Supplier orders (15): statuses 5, 6 listed, 8 realised.
INSERT INTO dok__Dokument VALUES
 (6, 15, 0, 1, 'ZD 1/MAG/2026', NULL, 1, 1, datetime('now', 'localtime', 'start of day', '-2 days'), NULL, 3, 3, 3, 1, 1, 1000, 1230, 5, '', 0),
 (7, 15, 0, 2, 'ZD 2/MAG/2026', NULL, 1, NULL, datetime('now', 'localtime', 'start of day', '-40 days'), NULL, 3, 3, 3, 2, 0, 250, 307.5, 6, '', 0),
 (8, 15, 0, 3, 'ZD 3/SKL/2026', NULL, 2, 2, datetime('now', 'localtime', 'start of day'), NULL, 4, 4, 4, 1, 1, 40, 43.2, 5, '', 0),
 (9, 15, 0, 4, 'ZD 4/MAG/2026', NULL, 1, 1, datetime('now', 'localtime', 'start of day'), NULL, 4, 4, 4, 1, 1, 20, 24.6, 8, '', 0);
-- Receipts (21): subtype 0 PA, 2 PAi (with a payer); status 2 is not listed.
INSERT INTO dok__Dokument VALUES
 (10, 21, 0, 1, 'PA 1/MAG/2026', NULL, 1, 1, datetime('now', 'localtime', 'start of day'), NULL, NULL, NULL, NULL, 1, 0, 20, 24.6, 1, '', 0),
 (11, 21, 2, 2, 'PAi 2/MAG/2026', NULL, 1, NULL, datetime('now', 'localtime', 'start of day', '-5 days'), NULL, 2, 2, 2, 1, 0, 8, 8.64, 1, '', 0),
 (12, 21, 0, 3, 'PA 3/SKL/2026', NULL, 2, NULL, datetime('now', 'localtime', 'start of day', '-60 days'), NULL, NULL, NULL, NULL, 1, 0, 5, 6.15, 1, '', 0),
 (13, 21, 0, 4, 'PA 4/MAG/2026', NULL, 1, 1, datetime('now', 'localtime', 'start of day'), NULL, NULL, NULL, NULL, 1, 0, 20, 24.6, 2, '', 0);

INSERT INTO dok_Pozycja (ob_DokHanId, ob_TowId, ob_Ilosc, ob_CenaNetto, ob_CenaBrutto, ob_Rabat) VALUES
 (1, 1, 10, 20, 24.6, 0), (1, 2, 20, 2.5, 3.08, 10),
 (2, 1, 1, 20, 24.6, 0),
 (3, 3, 10, 4, 4.32, 0),
 (4, 1, 5, 20, 24.6, 0),
 (5, 1, 2, 20, 24.6, 0),
 (6, 1, 50, 20, 24.6, 0),
 (7, 2, 100, 2.5, 3.08, 0),
 (8, 3, 10, 4, 4.32, 0),
 (9, 1, 1, 20, 24.6, 0),
 (10, 1, 1, 20, 24.6, 0),
 (11, 3, 2, 4, 4.32, 0),
 (12, 2, 2, 2.5, 3.08, 0),
 (13, 1, 1, 20, 24.6, 0);
