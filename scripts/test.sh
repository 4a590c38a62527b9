#!/usr/bin/env bash
# The one build-and-test command for a clean machine (as root): installs what is missing (install.sh),
# starts the test MariaDB (db.sh), then builds the solution and runs every test with `dotnet test` under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MSBUILDDISABLENODEREUSE=1
bash scripts/install.sh
bash scripts/db.sh
log=$(mktemp)
set +e
dotnet test Backend.sln "$@" 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
grep -E '^ *(Passed|Failed)!' "$log" | awk '
    { for (i = 1; i <= NF; i++) { k = $i; v = $(i + 1); sub(/,/, "", v); n[k] += v } }
    END { printf "Tests: %d passed, %d failed, %d skipped\n", n["Passed:"], n["Failed:"], n["Skipped:"] }'
rm -f "$log"
exit "$rc"
