#!/usr/bin/env bash
# Makes PostgreSQL serve this project on 127.0.0.1: installs Debian's postgresql when it is
# missing, initialises a cluster in a folder of its own once, starts it as the postgres user and
# creates the role and database that appsettings.json names. What is already done is left as it is.
set -euo pipefail
PORT=5433
DATA=/var/lib/postgresql/rplancontrol
ROLE=rplancontrol

if ! ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1; then
    apt-get update && apt-get install -y postgresql
fi
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_postgres() { su postgres -s /bin/bash -c "$*"; }

if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA" && chown postgres:postgres "$DATA"
    as_postgres "$BIN/initdb -D $DATA -E UTF8 --locale=C --auth-local=peer --auth-host=scram-sha-256" >/dev/null
fi
if ! as_postgres "$BIN/pg_ctl -D $DATA status" >/dev/null; then
    as_postgres "$BIN/pg_ctl -D $DATA -l $DATA/server.log -w -o \"-p $PORT -k $DATA -c listen_addresses=127.0.0.1\" start" >/dev/null
fi

sql() { as_postgres "$BIN/psql -h $DATA -p $PORT -d postgres -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = '$ROLE'")" = 1 ] ||
    sql "CREATE ROLE $ROLE LOGIN CREATEDB PASSWORD '$ROLE'" >/dev/null
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = '$ROLE'")" = 1 ] ||
    sql "CREATE DATABASE $ROLE OWNER $ROLE" >/dev/null
echo "PostgreSQL serves on 127.0.0.1:$PORT"
