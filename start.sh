#!/usr/bin/env bash
# Builds the screen, creates the database from db/*.sql when it is missing, and serves
# UID02212L.aspx through nginx and mono-fastcgi-server4 on 127.0.0.1.
# PORT (default 8080) and FCGI_PORT (default 9000) change the ports.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-9000}"
dotnet build src/UID02212L.csproj -c Release -o web/bin -nologo -v quiet
[ -f web/UID02212L.db ] || cat db/*.sql | sqlite3 web/UID02212L.db
mkdir -p run
cat > run/nginx.conf <<CONF
$([ "$(id -u)" = 0 ] && echo "user root;")
pid $PWD/run/nginx.pid;
error_log $PWD/run/nginx-error.log;
events {}
http {
  access_log $PWD/run/nginx-access.log;
  client_body_temp_path $PWD/run/body;
  fastcgi_temp_path $PWD/run/fastcgi;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $PWD/web\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 --applications=/:"$PWD/web" --socket=tcp:127.0.0.1:"$FCGI_PORT" &
nginx -c "$PWD/run/nginx.conf" -g 'daemon off;' &
echo "Open http://127.0.0.1:$PORT/UID02212L.aspx?ZZLiveBlock=DEMO&ZZPanel.UID02212J.XPN_WCZ_CODE=Z1"
wait
