#!/usr/bin/env bash
# Installs from Debian's packages what the build and the tests need and this machine lacks:
# Mono (the net48 runtime), MariaDB (the test database) and SQLite for Mono.Data.Sqlite. Run as root.
set -euo pipefail
wanted="mono-devel mariadb-server libmono-sqlite4.0-cil libsqlite3-0"
missing=""
for p in $wanted; do
    dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed" || missing="$missing $p"
done
if [ -z "$missing" ]; then
    exit 0
fi
echo "install.sh: installing$missing"
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q $missing
