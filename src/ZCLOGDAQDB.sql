-- Schema of ZCLOGDAQDB.db, the database the loggers' data-collection software writes and
-- WirelessRpt reads. Form1 reads CollProject and Logger partly by position from "select *", so
-- the column order matters. CollTime is TEXT in the layout of DateTime.ToString() under the
-- culture the program runs in, because Form1 compares it as text with that string.
CREATE TABLE SystemPara (
    CompName TEXT
);

CREATE TABLE CollProject (
    ProjID INTEGER PRIMARY KEY,
    ProjName TEXT NOT NULL,
    CollInterval INTEGER NOT NULL,
    ProjDate DATETIME NOT NULL,
    RptAxisNum INTEGER NOT NULL,
    RptLeftAxisName TEXT,
    RptRightAxisName TEXT,
    PressUnit TEXT,
    tempLen INTEGER NOT NULL,
    humiLen INTEGER NOT NULL,
    pressLen INTEGER NOT NULL
);

CREATE TABLE Logger (
    LogType TEXT NOT NULL,
    LogSerial TEXT NOT NULL,
    ProjID INTEGER NOT NULL,
    CollStartTime TEXT,
    CollEndTime TEXT,
    CalibDate TEXT,
    LogName TEXT,
    SubProbeNum INTEGER NOT NULL,
    SubProbeName1 TEXT,
    SubProbeUnit1 TEXT,
    SubProbeName2 TEXT,
    SubProbeUnit2 TEXT
);

CREATE TABLE CollData (
    ProjID INTEGER NOT NULL,
    LogSerial TEXT NOT NULL,
    CollTime TEXT NOT NULL,
    SubProbeValue1 REAL,
    SubProbeValue2 REAL
);
