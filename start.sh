#!/usr/bin/env bash
# Starts the SQL Server and mail server stand-ins (stubs/), fastcgi-mono-server4 and nginx: the site answers
# at http://127.0.0.1:8080/. `bash start.sh` runs until stopped; `bash start.sh CMD...` runs CMD, then stops.
set -eu
cd "$(dirname "$0")"
top=$PWD run=$PWD/.run
mkdir -p "$run"
if [ ! -f "$run/cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/O=E-Cards $(date +%s%N)" \
    -addext subjectAltName=DNS:localhost,IP:127.0.0.1 -keyout "$run/key.pem" -out "$run/cert.pem" 2>/dev/null
fi
cert-sync --user "$run/cert.pem" >/dev/null
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
/usr/bin/python3 stubs/sqlserver.py &
/usr/bin/python3 stubs/mailserver.py "$run/cert.pem" "$run/key.pem" stubs/mail &
fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:9000 >"$run/mono.log" 2>&1 &
sed "s|RUN|$run|; s|SRC|$top/src|" nginx.conf >"$run/nginx.conf"
nginx -c "$run/nginx.conf" &
for i in $(seq 60); do curl -so /dev/null http://127.0.0.1:8080/ && break; sleep 1; done
if [ $# -gt 0 ]; then "$@"; else wait; fi
