#!/usr/bin/env bash
# Installs what the service needs from Debian's packages (Mono, its FastCGI server, nginx, MariaDB),
# sets up MariaDB (old_mode, database, user, schema) and the service's folders and config file on
# this machine, builds the service and runs its tests.
set -euo pipefail
cd "$(dirname "$0")/.."

need=""
for p in mono-complete mono-fastcgi-server4 nginx-light mariadb-server; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

# MySql.Data 6.9.5 cannot read MariaDB's collations without this mode.
printf '[mysqld]\nold_mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS\n' > /etc/mysql/mariadb.conf.d/99-containerverwaltung.cnf
service mariadb restart
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS containerverwaltung CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'containerverwaltung'@'localhost' IDENTIFIED BY 'Container-2026';
GRANT ALL ON containerverwaltung.* TO 'containerverwaltung'@'localhost';
SQL
mysql containerverwaltung < db/schema.sql

mkdir -p /var/lib/containerverwaltung/Logs /var/lib/containerverwaltung/Vorgaenge /var/lib/containerverwaltung/Rechnungslauf
cp config/Settings.xml /var/lib/containerverwaltung/Settings.xml

dotnet test tests/ContainerverwaltungService.Tests
