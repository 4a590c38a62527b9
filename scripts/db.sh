#!/usr/bin/env bash
# Starts a throwaway MariaDB for the tests: bound to 127.0.0.1:3407, data in .mariadb/ (ignored by git),
# with the database ixvitix_test and the user ixvitix. The tests' App.config (IxvitixTest) names the same.
# Does nothing when that server already answers. Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."
port=3407
db=ixvitix_test
user=ixvitix
password=ixvitix_pw
dir="$PWD/.mariadb"
sock="$dir/mysqld.sock"

answers() { mariadb-admin --no-defaults --protocol=tcp -h 127.0.0.1 -P "$port" -u "$user" -p"$password" ping >/dev/null 2>&1; }

if answers; then
    exit 0
fi
mkdir -p "$dir"
if [ ! -d "$dir/data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$dir/data" --skip-test-db >"$dir/install.log" 2>&1
fi
if ! mariadb-admin --no-defaults --socket="$sock" -u root ping >/dev/null 2>&1; then
    setsid nohup mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$sock" \
        --port="$port" --bind-address=127.0.0.1 --skip-name-resolve --pid-file="$dir/mysqld.pid" \
        --log-error="$dir/error.log" --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        </dev/null >/dev/null 2>&1 &
fi
for i in $(seq 1 60); do
    mariadb-admin --no-defaults --socket="$sock" -u root ping >/dev/null 2>&1 && break
    if [ "$i" = 60 ]; then echo "db.sh: MariaDB did not start, see $dir/error.log"; exit 1; fi
    sleep 1
done
mariadb --no-defaults --socket="$sock" -u root <<SQL
CREATE DATABASE IF NOT EXISTS $db;
CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$password';
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$password';
GRANT ALL PRIVILEGES ON $db.* TO '$user'@'127.0.0.1';
GRANT ALL PRIVILEGES ON $db.* TO '$user'@'localhost';
FLUSH PRIVILEGES;
SQL
answers || { echo "db.sh: MariaDB does not answer for $user on 127.0.0.1:$port"; exit 1; }
echo "db.sh: MariaDB answers on 127.0.0.1:$port (database $db, user $user)"
