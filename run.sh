#!/usr/bin/env bash
# Builds WirelessRpt, makes ZCLOGDAQDB.db beside it from the schema and the stand-in's sample
# data when it is not there, and starts it.
set -e
cd "$(dirname "$0")"
dotnet build src/WirelessRpt.csproj -nologo -v q
out=src/bin/Debug/net48
[ -f $out/ZCLOGDAQDB.db ] || cat src/ZCLOGDAQDB.sql stubs/ZCLOGDAQDB-data.sql | sqlite3 $out/ZCLOGDAQDB.db
cd $out
LANG=C.UTF-8 MONO_IOMAP=all exec mono WirelessRpt.exe
