-- Tabelle vuote del database modello LanneNor.mdb, usate da ImportCSV.
-- Dialetto SQLite: con lo stand-in OleDb di stubs/ un file .mdb è un file SQLite.
-- Le tabelle HISTORICAL_<imei> e le loro colonne FLD_<idConfig> le crea l'importazione.
CREATE TABLE IMPORTED_FILES (deNomeFile VARCHAR(255) NOT NULL, dtImportazione DATETIME NOT NULL);
CREATE TABLE DEVICES (cdImei CHAR(15) NOT NULL PRIMARY KEY, deDescrizione VARCHAR(255));
CREATE TABLE CONFIG (idConfig INTEGER PRIMARY KEY AUTOINCREMENT, cdImei CHAR(15) NOT NULL, deDescrizione VARCHAR(255), deUnitaMisura VARCHAR(50));
