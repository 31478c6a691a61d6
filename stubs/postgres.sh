#!/usr/bin/env bash
# Starts the PostgreSQL server that stands in for SQL Server, installing Debian's postgresql where
# it is missing; creates the role and database that SqlAssertions and the tests use (briberio,
# password briberio); then applies stubs/sys-catalog.sql and each SQL file given as an argument.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
if ! ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
pg_ctlcluster "$version" main status >/dev/null 2>&1 || pg_ctlcluster "$version" main start
until pg_isready -q -h localhost; do sleep 1; done
admin() { (cd /tmp && runuser -u postgres -- psql -qAtc "$1"); }
[ "$(admin "SELECT 1 FROM pg_roles WHERE rolname = 'briberio'")" = 1 ] ||
	admin "CREATE ROLE briberio LOGIN PASSWORD 'briberio'"
[ "$(admin "SELECT 1 FROM pg_database WHERE datname = 'briberio'")" = 1 ] ||
	admin "CREATE DATABASE briberio OWNER briberio"
for f in "$here/sys-catalog.sql" "$@"; do
	PGPASSWORD=briberio PGOPTIONS=--client-min-messages=warning psql -q -h localhost -U briberio -d briberio -v ON_ERROR_STOP=1 -f "$f"
done
