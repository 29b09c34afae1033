#!/usr/bin/env bash
# Builds the whole solution and runs every test, with the stand-ins started before and stopped after.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build OpenErp.slnx -nologo -v q
trap 'bash stubs/db.sh stop; bash stubs/crm.sh stop' EXIT
bash stubs/db.sh start
bash stubs/crm.sh start
dotnet test OpenErp.slnx --no-build -nologo
