#!/usr/bin/env bash
# Serves Web on http://127.0.0.1:${PORT:-8080}/ : Mono's ASP.NET (fastcgi-mono-server4)
# on a loopback FastCGI socket, behind nginx in the foreground. Ctrl-C stops both.
set -eu
root=$(cd "$(dirname "$0")" && pwd)
site=$root/Web
run=$root/.run
port=${1:-${PORT:-8080}}
fcgi=${FCGI_PORT:-$((port + 1000))}
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log $run/access.log;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:$fcgi --logfile="$run/fastcgi.log" &
trap 'kill $! 2>/dev/null' EXIT
nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log"
