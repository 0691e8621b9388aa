#!/bin/sh
# Installs PostgreSQL from Debian's packages when it is missing, starts it, and creates the role,
# database and tables that src/appsettings.json names. It can run again.
set -e
cd "$(dirname "$0")"
if ! command -v pg_ctlcluster >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
# A socket lock left by a server that no longer runs can stop the start.
su postgres -c "pg_isready -q" || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
until su postgres -c "pg_isready -q"; do sleep 1; done
su postgres -c "psql -v ON_ERROR_STOP=1 -q" <<'SQL'
SELECT 'CREATE ROLE gruposys LOGIN PASSWORD ''gruposys''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'gruposys')\gexec
SELECT 'CREATE DATABASE gruposys OWNER gruposys' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'gruposys')\gexec
SQL
PGPASSWORD=gruposys PGOPTIONS='-c client_min_messages=warning' psql -q -v ON_ERROR_STOP=1 -h localhost -U gruposys -d gruposys -f src/schema.sql
