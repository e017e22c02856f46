#!/bin/bash
# The README's test command: builds everything, starts the SQL Server stand-in on port 14330 with
# fresh demo databases, runs the tests under Mono, then stops the server.
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build stubs/SqlServer -nologo -v q
dane=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 14330 --data "$dane" --create Demo=stubs/SqlServer/demo.sql \
    --create Generowanie=stubs/SqlServer/demo.sql --create ObcaFirma=stubs/SqlServer/demo.sql &
serwer=$!
trap 'kill $serwer; rm -rf "$dane"' EXIT
for i in $(seq 100); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
dotnet test tests -nologo
