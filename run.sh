#!/usr/bin/env bash
# BrasaVik on this machine: builds it, starts the stand-ins (stubs/), mono-fastcgi-server4 and nginx,
# and serves http://127.0.0.1:8080/Service1.svc/...
#   bash run.sh         start; stays up until Ctrl-C
#   bash run.sh stop    stop what a backgrounded run.sh started
#   bash run.sh test    start, run the tests, stop
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run

stop() {
    for name in nginx fastcgi apis sqlserver; do
        if [ -f "$RUN/$name.pid" ]; then
            pid=$(cat "$RUN/$name.pid")
            kill "$pid" 2>/dev/null || true
            wait "$pid" 2>/dev/null || true
            rm -f "$RUN/$name.pid"
        fi
    done
}

start() {
    stop
    mkdir -p "$RUN/nginx"
    dotnet build src/BrasaVik/BrasaVik.csproj -nologo -v q
    python3 stubs/sqlserver/sqlserver.py > "$RUN/sqlserver.log" 2>&1 & echo $! > "$RUN/sqlserver.pid"
    python3 stubs/apis/apis.py > "$RUN/apis.log" 2>&1 & echo $! > "$RUN/apis.pid"
    TZDIR=$ROOT/stubs/tz fastcgi-mono-server4 /applications=/:"$ROOT/src/BrasaVik" /socket=tcp:127.0.0.1:9000 \
        > "$RUN/fastcgi.log" 2>&1 & echo $! > "$RUN/fastcgi.pid"
    nginx -p "$ROOT" -c stubs/iis/nginx.conf -e "$RUN/nginx-error.log" > "$RUN/nginx.log" 2>&1 & echo $! > "$RUN/nginx.pid"
    for _ in $(seq 120); do
        code=$(curl -s -o /dev/null -w '%{http_code}' -X POST -H 'Content-Type: application/json' -d '{}' \
            http://127.0.0.1:8080/Service1.svc/GroupQQ || true)
        if [ "$code" = 200 ]; then
            echo "BrasaVik answers on http://127.0.0.1:8080/Service1.svc"
            return 0
        fi
        sleep 1
    done
    echo "BrasaVik did not answer; see $RUN/*.log" >&2
    stop
    return 1
}

case "${1:-start}" in
    stop) stop ;;
    test)
        trap stop EXIT
        dotnet build tests/BrasaVik.Tests/BrasaVik.Tests.csproj -nologo -v q
        start
        dotnet test tests/BrasaVik.Tests/BrasaVik.Tests.csproj -nologo --no-build
        ;;
    start)
        trap stop EXIT
        trap 'exit 130' INT TERM
        start
        wait
        ;;
esac
