#!/usr/bin/env bash
# Starts the program on 127.0.0.1: MariaDB (with db/ loaded), the stand-ins (stubs/), one
# fastcgi-mono-server4 per web application and nginx in front of them, then prints the URLs.
#   ./start.sh          build (unless NOBUILD=1), start, print the URLs
#   ./start.sh stop     end, by process id, what ./start.sh started
set -u
top=$(cd "$(dirname "$0")" && pwd)
run="$top/.run"
port=${PORT:-8080}
export MONO_IOMAP=all

# application path -> folder (laid out as IIS expects: Web.config, .svc/.aspx, bin/)
apps=(
  "eInspectionServices:$top/MELNELIN.eInspection.Services"
  "eSalesServices:$top/MELNELIN.eSales.Services"
  "eInspectionAdmin:$top/MELNELIN.eInspectionAdmin"
  "eSalesAdmin:$top/eSales.Admin.UI.Web"
)

stop() {
  [ -d "$run/pids" ] || return 0
  for f in "$run"/pids/*.pid; do
    [ -f "$f" ] || continue
    pid=$(cat "$f")
    kill "$pid" 2>/dev/null && for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    kill -9 "$pid" 2>/dev/null
    rm -f "$f"
  done
}

wait_port() { # host port seconds
  for _ in $(seq 1 $(( $3 * 10 ))); do (echo > /dev/tcp/$1/$2) 2>/dev/null && return 0; sleep 0.1; done
  echo "start: nothing answers on $1:$2" >&2; return 1
}

# spawn NAME command...: runs the command in the background, logs to .run/logs/NAME.log
spawn() {
  local name=$1; shift
  "$@" > "$run/logs/$name.log" 2>&1 &
  echo $! > "$run/pids/$name.pid"
}

# keep NAME command...: as spawn, and starts the command again when it ends by itself (Mono can crash while it
# unloads an application that restarts for a changed Web.config; IIS would start the application pool again)
keep() {
  local name=$1; shift
  spawn "$name" bash -c 'trap "kill \$p 2>/dev/null; exit 0" TERM; while :; do "$@" & p=$!; wait $p; sleep 1; done' keep "$@"
}

# wait while a test run (tests/run.sh) holds the program
[ -n "${MELNELIN_TEST_RUN:-}" ] || flock -w 900 /tmp/melnelin-tests.lock true
if [ "${1:-}" = "stop" ]; then stop; exit 0; fi

stop
mkdir -p "$run/pids" "$run/logs" "$run/nginx"
# Mono's ASP.NET takes an inotify instance for each folder it watches; an application restart
# (a changed Web.config or bin/) needs more than the default 128 per user.
[ "$(cat /proc/sys/fs/inotify/max_user_instances 2>/dev/null || echo 1024)" -ge 1024 ] || sysctl -q -w fs.inotify.max_user_instances=1024 || true

if [ "${NOBUILD:-0}" != "1" ]; then
  dotnet build "$top/MELNELIN.sln" -nologo -v q || exit 1
fi

# MariaDB: started here unless one already answers; db/*.sql loaded in name order.
if ! (echo > /dev/tcp/127.0.0.1/3306) 2>/dev/null; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  spawn mariadb /usr/sbin/mariadbd --user=mysql --bind-address=127.0.0.1 --port=3306
  wait_port 127.0.0.1 3306 30 || exit 1
fi
# FRESH_DB=1 (tests/run.sh) starts from an empty database
[ "${FRESH_DB:-0}" != "1" ] || mariadb -uroot -e "DROP DATABASE IF EXISTS melnelin" || exit 1
for f in "$top"/db/*.sql; do
  [ -f "$f" ] || continue
  mariadb -uroot < "$f" || { echo "start: loading $f failed" >&2; exit 1; }
done

# The stand-ins for outside services: each stubs/*/run.sh names itself and its port.
for s in "$top"/stubs/*/run.sh; do
  [ -f "$s" ] || continue
  spawn "$(basename "$(dirname "$s")")" bash "$s"
done

# One fastcgi-mono-server4 per application, ports 9001...
n=0
locations=""
for a in "${apps[@]}"; do
  name=${a%%:*}; dir=${a#*:}; n=$((n + 1)); fport=$((9000 + n))
  keep "fastcgi-$name" fastcgi-mono-server4 "/applications=/$name:$dir" "/socket=tcp:127.0.0.1:$fport" /printlog=False
  locations+="
    location /$name/ {
      root $top;
      fastcgi_pass 127.0.0.1:$fport;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO \"\";
      fastcgi_param SCRIPT_FILENAME $dir\$fastcgi_script_name;
    }"
done

cat > "$run/nginx/nginx.conf" <<EOF
worker_processes 1;
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/logs/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $run/logs/nginx-access.log;
  client_max_body_size 100m;
  client_body_temp_path $run/nginx/body;
  fastcgi_temp_path $run/nginx/fastcgi;
  proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi;
  scgi_temp_path $run/nginx/scgi;
  fastcgi_read_timeout 300s;
  server {
    listen 127.0.0.1:$port;
    $locations
  }
}
EOF
spawn nginx nginx -c "$run/nginx/nginx.conf" -p "$run/nginx"
wait_port 127.0.0.1 "$port" 30 || exit 1
for i in $(seq 1 $n); do wait_port 127.0.0.1 $((9000 + i)) 60 || exit 1; done
# Warm-up: the first request of a service compiles its application and opens its ServiceHost; under Mono
# several first requests at once can stall one of them past the request timeout, so each .svc is asked once.
for a in "${apps[@]}"; do
  name=${a%%:*}; dir=${a#*:}
  for f in "$dir"/*.svc; do
    [ -f "$f" ] || continue
    timeout 180 bash -c "exec 3<>/dev/tcp/127.0.0.1/$port; printf 'GET /$name/${f##*/} HTTP/1.0\r\n\r\n' >&3; cat <&3 > /dev/null" 2> /dev/null
  done
done

echo "Started. The applications:"
echo "  eInspection services: http://127.0.0.1:$port/eInspectionServices/"
echo "  eSales services:      http://127.0.0.1:$port/eSalesServices/"
echo "  eInspection admin:    http://127.0.0.1:$port/eInspectionAdmin/Default.aspx"
echo "  eSales admin:         http://127.0.0.1:$port/eSalesAdmin/Default.aspx"
echo "Stop with: ./start.sh stop"
