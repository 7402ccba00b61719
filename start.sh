#!/usr/bin/env bash
# Arranca el sitio: PostgreSQL (crea el rol, la base bdvideo y su esquema si faltan), compila src/
# y lo sirve con fastcgi-mono-server4 detras de nginx en http://localhost:8080, en segundo plano.
set -e
cd "$(dirname "$0")"
root=$(pwd)
run=/tmp/p_taller3
mkdir -p "$run"

pg_ctlcluster 15 main start 2>/dev/null || true
psql_pg() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(psql_pg "SELECT 1 FROM pg_roles WHERE rolname = 'video'")" = 1 ] || psql_pg "CREATE ROLE video LOGIN PASSWORD 'video'"
if [ "$(psql_pg "SELECT 1 FROM pg_database WHERE datname = 'bdvideo'")" != 1 ]; then
    psql_pg "CREATE DATABASE bdvideo OWNER video"
    PGPASSWORD=video psql -q -h 127.0.0.1 -U video -d bdvideo -f db/schema.sql
fi

dotnet build src -nologo -v q

pkill -f fastcgi-mono-server4 || true
[ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
nginx -p "$run" -c "$run/nginx.conf"

for i in $(seq 120); do
    curl -sf -o /dev/null http://localhost:8080/Alquilar.aspx && break
    sleep 1
done
for page in Alquilar Alquilar_Video Alquiler_Video Devolver; do echo "http://localhost:8080/$page.aspx"; done
