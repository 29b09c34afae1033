#!/usr/bin/env bash
# Stand-in for the ERP and CRM database servers (Sybase SQL Anywhere): a private PostgreSQL
# cluster on 127.0.0.1 loaded with stubs/sql/*.sql, behind the SQL relay (stubs/SqlRelay).
# Usage: bash stubs/db.sh start | stop | status     (ports: PG_PORT, default 55432; RELAY_PORT, default 55433)
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run="$here/../.run"
mkdir -p "$run"
PG_PORT=${PG_PORT:-55432}
RELAY_PORT=${RELAY_PORT:-55433}
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
sql() { psql -h 127.0.0.1 -p "$PG_PORT" -v ON_ERROR_STOP=1 -q "$@"; }

case "${1:-}" in
start)
    "$0" stop >/dev/null 2>&1 || true
    data=$(mktemp -d /tmp/openerp-db.XXXXXX)
    [ "$(id -u)" = 0 ] && chown postgres "$data"
    echo "$data" > "$run/db.data"
    as_pg "$bin/initdb" -D "$data" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null
    as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
        -o "-c listen_addresses=127.0.0.1 -p $PG_PORT -k $data" start >/dev/null
    sql -U postgres -c "CREATE ROLE erp LOGIN" -c "CREATE ROLE crm LOGIN" -c "CREATE DATABASE erp OWNER erp"
    sql -U postgres -d erp -c "GRANT ALL ON SCHEMA public TO erp, crm;"
    sql -U erp -d erp -f "$here/sql/erp.sql" -f "$here/sql/crm.sql"
    # each DSN finds its own tables without a schema: the CRM its vellelix tables first
    sql -U postgres -d erp -c "ALTER ROLE erp SET search_path = public, vellelix" -c "ALTER ROLE crm SET search_path = vellelix, public" \
        -c "GRANT ALL ON ALL TABLES IN SCHEMA public, wuerp, wumaster, wueb, wuhis, vellelix TO crm" \
        -c "GRANT USAGE ON SCHEMA wuerp, wumaster, wueb, wuhis, vellelix TO crm" -c "GRANT ALL ON ALL SEQUENCES IN SCHEMA public TO crm"
    exe="$here/SqlRelay/bin/Debug/SqlRelay.exe"
    [ -f "$exe" ] || dotnet build "$here/SqlRelay/SqlRelay.csproj" -v q -nologo >/dev/null
    setsid nohup mono "$exe" "$RELAY_PORT" "$PG_PORT" > "$run/relay.log" 2>&1 &
    echo $! > "$run/relay.pid"
    for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$RELAY_PORT") 2>/dev/null && break; sleep 0.2; done
    echo "database stand-in: PostgreSQL 127.0.0.1:$PG_PORT, relay 127.0.0.1:$RELAY_PORT"
    ;;
status)
    [ -f "$run/db.data" ] && [ -f "$run/relay.pid" ] && kill -0 "$(cat "$run/relay.pid")" 2>/dev/null
    ;;
stop)
    if [ -f "$run/relay.pid" ]; then kill "$(cat "$run/relay.pid")" 2>/dev/null || true; rm -f "$run/relay.pid"; fi
    if [ -f "$run/db.data" ]; then
        data=$(cat "$run/db.data")
        as_pg "$bin/pg_ctl" -D "$data" -m fast -w stop >/dev/null 2>&1 || true
        rm -rf "$data" "$run/db.data"
    fi
    ;;
*)
    echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
