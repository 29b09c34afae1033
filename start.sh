#!/usr/bin/env bash
# Serves the web service OpenErp.asmx with nginx and mono-fastcgi-server4 on 127.0.0.1, with the
# stand-ins it needs (started here unless they already run; stopped by "stop" only if started here).   Usage: bash start.sh [stop]     (ports: WEB_PORT 8080, FASTCGI_PORT 9000)
set -euo pipefail
cd "$(dirname "$0")"
top=$(pwd)
run="$top/.run"
site="$top/.site"
WEB_PORT=${WEB_PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
mkdir -p "$run"

stop() {
    for name in nginx fastcgi; do
        if [ -f "$run/$name.pid" ]; then kill "$(cat "$run/$name.pid")" 2>/dev/null || true; rm -f "$run/$name.pid"; fi
    done
    if [ -f "$run/site.db" ]; then bash stubs/db.sh stop; rm -f "$run/site.db"; fi
    if [ -f "$run/site.crm" ]; then bash stubs/crm.sh stop; rm -f "$run/site.crm"; fi
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi
stop

dotnet build OpenErp.slnx -nologo -v q
if ! bash stubs/db.sh status; then bash stubs/db.sh start; touch "$run/site.db"; fi
if ! bash stubs/crm.sh status; then bash stubs/crm.sh start; touch "$run/site.crm"; fi

rm -rf "$site"; mkdir -p "$site/bin"
cp 004_Web/src/Web/OpenErp.asmx 004_Web/src/Web/Web.config "$site/"
cp 004_Web/bin/Debug/*.dll "$site/bin/"

setsid nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
    > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"

cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.run.pid;
error_log $run/nginx.error.log;
events {}
http {
    access_log $run/nginx.access.log;
    client_body_temp_path $run/nginx-body;
    fastcgi_temp_path $run/nginx-fastcgi;
    proxy_temp_path $run/nginx-proxy;
    uwsgi_temp_path $run/nginx-uwsgi;
    scgi_temp_path $run/nginx-scgi;
    server {
        listen 127.0.0.1:$WEB_PORT;
        root $site;
        location / {
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
setsid nohup nginx -c "$run/nginx.conf" > "$run/nginx.log" 2>&1 &
echo $! > "$run/nginx.pid"

for _ in $(seq 100); do
    curl -sf -o /dev/null "http://127.0.0.1:$WEB_PORT/OpenErp.asmx" && break
    sleep 0.5
done
curl -sf -o /dev/null "http://127.0.0.1:$WEB_PORT/OpenErp.asmx" || { echo "the site did not start, see $run/fastcgi.log" >&2; exit 1; }
echo "OpenErp is served at http://127.0.0.1:$WEB_PORT/OpenErp.asmx (stop: bash start.sh stop)"
