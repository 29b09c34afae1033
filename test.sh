#!/usr/bin/env bash
# Builds the whole solution and runs every test, with the stand-ins started before and stopped after.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build OpenErp.slnx -nologo -v q
bash stubs/db.sh start
trap 'bash stubs/db.sh stop' EXIT
dotnet test OpenErp.slnx --no-build -nologo
