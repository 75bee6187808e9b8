#!/usr/bin/env bash
# Starts UID02580A: builds it into web/bin, creates the database web/App_Data/uid02580a.db from the
# SQL files when it is missing, and serves web/ through fastcgi-mono-server4 behind nginx on
# 127.0.0.1:$PORT (default 8080). Stop it with the kill command it prints.
set -euo pipefail
web="$(cd "$(dirname "$0")" && pwd)"
PORT="${PORT:-8080}"
run="/tmp/uid02580a-$PORT"
dotnet build "$web/../src" -nologo -v q -o "$web/bin"
mkdir -p "$web/App_Data" "$run"
[ -f "$web/App_Data/uid02580a.db" ] || cat "$web/../db/schema.sql" "$web/../stubs/framework.sql" | sqlite3 "$web/App_Data/uid02580a.db"
rm -f "$run/fcgi.sock"
MONO_IOMAP=all nohup fastcgi-mono-server4 --applications=/:"$web" --socket=unix --filename="$run/fcgi.sock" > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi; proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass unix:$run/fcgi.sock;
    }
  }
}
CONF
for i in $(seq 1 60); do [ -S "$run/fcgi.sock" ] && break; sleep 1; done
chmod 666 "$run/fcgi.sock"
nginx -c "$run/nginx.conf"
echo "Open http://127.0.0.1:$PORT/UID02580A.aspx?ZZLiveBlock=DEMO-LIVE-BLOCK"
echo "Stop with: kill $(cat "$run/fastcgi.pid") \$(cat $run/nginx.pid)"
