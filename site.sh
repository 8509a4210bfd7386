#!/usr/bin/env bash
# ./site.sh test  : installs what is missing, builds, starts PostgreSQL and the site, runs the tests, stops the site.
# ./site.sh serve : the same set-up, then serves http://127.0.0.1:8080/LBS/OrderEntryM.aspx until stopped.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
run="$top/.run"

setup() {
    if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mcs >/dev/null || ! command -v pg_ctlcluster >/dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light postgresql
    fi
    dotnet build "$top/src/LBS.csproj" -nologo -v q
    service postgresql start
    su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
SELECT 'CREATE ROLE lbs LOGIN PASSWORD ''lbs''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'lbs')\gexec
SELECT 'CREATE DATABASE om OWNER lbs' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'om')\gexec
SQL
    PGPASSWORD=lbs psql -q -h 127.0.0.1 -U lbs -d om -v ON_ERROR_STOP=1 -f "$top/src/App_Data/OM.sql"
    mkdir -p "$run"
    sed -e "s|@RUN@|$run|g" -e "s|@ROOT@|$top/src|g" "$top/conf/nginx.conf" > "$run/nginx.conf"
}

start() {
    stop
    fastcgi-mono-server4 /applications=/:"$top/src/" /socket=tcp:127.0.0.1:9000 /logfile="$run/fastcgi.log" > "$run/mono.out" 2>&1 &
    echo $! > "$run/mono.pid"
    nginx -c "$run/nginx.conf"
    for _ in $(seq 60); do
        curl -s -o /dev/null http://127.0.0.1:8080/CSS/OrderEntry.css && return 0
        sleep 1
    done
    echo "the site did not start" >&2; return 1
}

stop() {
    [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s quit 2>/dev/null || true
    [ -f "$run/mono.pid" ] && kill "$(cat "$run/mono.pid")" 2>/dev/null || true
    rm -f "$run/nginx.pid" "$run/mono.pid"
    sleep 1
}

case "${1:-}" in
    test)
        setup; rm -f "$top/src/App_Data/ErrorLog.log"; start; trap stop EXIT
        dotnet test "$top/tests/LBS.Tests.csproj" -nologo --logger "console;verbosity=normal" 2>&1 | tee "$run/test.out"
        status=${PIPESTATUS[0]}
        passed=$(sed -nE 's/^ +Passed: ([0-9]+)$/\1/p' "$run/test.out" | tail -1)
        failed=$(sed -nE 's/^ +Failed: ([0-9]+)$/\1/p' "$run/test.out" | tail -1)
        if [ -s "$top/src/App_Data/ErrorLog.log" ]; then
            echo "the error log has entries:" >&2; cat "$top/src/App_Data/ErrorLog.log" >&2; status=1
        fi
        echo "${passed:-0} passed, ${failed:-0} failed"
        exit "$status" ;;
    serve)
        setup; start; trap stop EXIT
        echo "serving http://127.0.0.1:8080/LBS/OrderEntryM.aspx (Ctrl-C stops)"
        wait "$(cat "$run/mono.pid")" ;;
    *) echo "usage: $0 test|serve" >&2; exit 2 ;;
esac
