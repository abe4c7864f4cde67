#!/usr/bin/env bash
# Starts the PostgreSQL stand-in for the Oracle database on 127.0.0.1:54329 (a cluster in db/data,
# run as user postgres) and creates the database "his" afresh from db/*.sql. Safe to run twice.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
bin=/usr/lib/postgresql/15/bin
port=54329
if [ ! -x "$bin/initdb" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
data=$here/data
mkdir -p "$data" && chown postgres "$data" && chmod 700 "$data"
# The cluster lives in the repo unless user postgres cannot reach it there.
runuser -u postgres -- test -w "$data" || { data=/tmp/his-pgdata; mkdir -p "$data" && chown postgres "$data" && chmod 700 "$data"; }
pg() { runuser -u postgres -- "$@"; }
[ -f "$data/PG_VERSION" ] || pg "$bin/initdb" -D "$data" -U postgres --auth=trust -E UTF8 >/dev/null
pg "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1 ||
  pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w -o "-p $port -k /tmp -c listen_addresses=127.0.0.1" start >/dev/null
psql="psql -h 127.0.0.1 -p $port -U postgres -X -q -v ON_ERROR_STOP=1"
$psql -d postgres -c "DROP DATABASE IF EXISTS his WITH (FORCE)" -c "CREATE DATABASE his"
for f in "$here"/*.sql; do $psql -d his -f "$f" >/dev/null; done
echo "PostgreSQL on 127.0.0.1:$port, database his loaded"
