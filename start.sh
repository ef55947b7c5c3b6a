#!/usr/bin/env bash
# Starts the SQL Server stand-in (stubs/), fastcgi-mono-server4 and nginx: the site answers
# at http://127.0.0.1:8080/. `bash start.sh` runs until stopped; `bash start.sh CMD...` runs CMD, then stops.
set -eu
cd "$(dirname "$0")"
top=$PWD run=$PWD/.run
mkdir -p "$run"
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
/usr/bin/python3 stubs/sqlserver.py &
fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:9000 >"$run/mono.log" 2>&1 &
sed "s|RUN|$run|; s|SRC|$top/src|" nginx.conf >"$run/nginx.conf"
nginx -c "$run/nginx.conf" &
for i in $(seq 60); do curl -so /dev/null http://127.0.0.1:8080/ && break; sleep 1; done
if [ $# -gt 0 ]; then "$@"; else wait; fi
