#!/usr/bin/env bash
# Builds WirelessRpt and starts it.
set -e
cd "$(dirname "$0")"
dotnet build src/WirelessRpt.csproj -nologo -v q
out=src/bin/Debug/net48
cd $out
LANG=C.UTF-8 MONO_IOMAP=all exec mono WirelessRpt.exe
