#!/usr/bin/env bash
# Builds and serves web/ on http://127.0.0.1:$PORT (default 8080): Debian's fastcgi-mono-server4 behind nginx.
# Stops both on Ctrl+C (or when killed).
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
WEB=$PWD/web
RUN=$PWD/.run/$PORT
mkdir -p "$RUN/tmp"
dotnet build src/Welririx.Billing.csproj -nologo -v q >"$RUN/build.log" || { cat "$RUN/build.log"; exit 1; }
cat >"$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/tmp/body;
  fastcgi_temp_path $RUN/tmp/fastcgi;
  proxy_temp_path $RUN/tmp/proxy;
  uwsgi_temp_path $RUN/tmp/uwsgi;
  scgi_temp_path $RUN/tmp/scgi;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $WEB\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI_PORT >"$RUN/fastcgi.log" 2>&1 &
FCGI=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $FCGI $NGINX 2>/dev/null' EXIT INT TERM
echo "Account Number Generation: http://127.0.0.1:$PORT/start.axd?applet=Welririx.Billing.AccountNumberGenerationSetupApplet"
wait
