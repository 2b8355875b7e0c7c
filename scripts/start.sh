#!/usr/bin/env bash
# Starts the service at http://127.0.0.1:${PORT:-8080}/ContainerService.svc: nginx in front of
# fastcgi-mono-server4, which serves src/ (built by scripts/setup.sh) on 127.0.0.1:9000. An instance
# that this script started before is stopped first. Logs go to /var/lib/containerverwaltung/Logs.
set -euo pipefail
cd "$(dirname "$0")/.."
app=$(pwd)/src
run=/tmp/containerverwaltung
port=${PORT:-8080}

service mariadb status >/dev/null || service mariadb start
mkdir -p /var/lib/containerverwaltung/Logs /var/lib/containerverwaltung/Vorgaenge "$run"
for f in "$run/nginx.pid" "$run/fastcgi.pid"; do
    pid=$(cat "$f" 2>/dev/null) || continue
    kill "$pid" 2>/dev/null || true
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
done

cd "$app"
nohup fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"

cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    server {
        listen 127.0.0.1:$port;
        root $app;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$run/nginx.conf"
for i in $(seq 30); do
    (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null && break
    sleep 1
done
echo "Service: http://127.0.0.1:$port/ContainerService.svc"
