#!/usr/bin/env bash
# Runs a command beside a throwaway PostgreSQL server on 127.0.0.1, port $GXPL_PGPORT (54329 when unset),
# holding the database gxplorer of the user gxplorer (password gxplorer); stops and removes it afterwards.
# Usage: tools/with-postgres.sh [--load file.sql]... command [args...]
# Installs Debian's postgresql when its server binaries are missing; the server runs as the postgres user, since it refuses root.
set -euo pipefail
PGBIN=/usr/lib/postgresql/15/bin
PORT=${GXPL_PGPORT:-54329}
if [ ! -x "$PGBIN/postgres" ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql >/dev/null
fi
LOAD=()
while [ "${1:-}" = --load ]; do LOAD+=("$(readlink -f "$2")"); shift 2; done
DIR=$(mktemp -d /tmp/gxpl-pg.XXXXXX)
as_postgres() {
  if [ "$(id -u)" = 0 ]; then (cd "$DIR" && runuser -u postgres -- "$@"); else "$@"; fi
}
[ "$(id -u)" = 0 ] && chown postgres "$DIR"
as_postgres "$PGBIN/initdb" -D "$DIR/data" -U postgres -A trust >/dev/null
as_postgres "$PGBIN/pg_ctl" -D "$DIR/data" -l "$DIR/server.log" -w \
  -o "-p $PORT -k $DIR -c listen_addresses=127.0.0.1" start >/dev/null
trap 'as_postgres "$PGBIN/pg_ctl" -D "$DIR/data" -m immediate stop >/dev/null; rm -rf "$DIR"' EXIT
"$PGBIN/psql" -h 127.0.0.1 -p "$PORT" -U postgres -q -v ON_ERROR_STOP=1 \
  -c "CREATE USER gxplorer PASSWORD 'gxplorer'" -c "CREATE DATABASE gxplorer OWNER gxplorer"
for file in "${LOAD[@]}"; do
  "$PGBIN/psql" -h 127.0.0.1 -p "$PORT" -U gxplorer -d gxplorer -q -v ON_ERROR_STOP=1 -f "$file"
done
"$@"
