#!/usr/bin/env bash
# Builds and runs the program on this machine: ./run.sh start | test | stop
#   start  builds, starts PostgreSQL, creates and loads the databases that are missing, starts
#          fastcgi-mono-server4 and nginx on 127.0.0.1:$PORT (default 8080) and prints the entry pages.
#   test   builds, starts the same on fresh databases, runs the tests in tests/, stops what it started.
#   stop   stops the web servers (and PostgreSQL when this script started it).
set -eu
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=$ROOT/.run
export PGUSER=${PGUSER:-dtable} PGPASSWORD=${PGPASSWORD:-dtable} PGHOST=localhost
DATABASES="DTable_App dtable dtableguest mydtable"

as_postgres() {
	if [ "$(id -un)" = postgres ]; then env -u PGUSER -u PGPASSWORD -u PGHOST "$@"
	else su postgres -c "env -u PGUSER -u PGPASSWORD -u PGHOST $(printf '%q ' "$@")"; fi
}

build() {
	for p in DTable_App/DTable_App.csproj dtableguest/dtableguest.csproj mydtable/mydtable.csproj; do
		dotnet build "$p" -nologo -v q
	done
}

database() {
	mkdir -p "$RUN"
	if ! pg_lsclusters -h | awk '$1==15 && $2=="main"' | grep -q online; then
		pg_ctlcluster 15 main start
		touch "$RUN/pg-started"
	fi
	as_postgres psql -tAc "select 1 from pg_roles where rolname='$PGUSER'" | grep -q 1 ||
		as_postgres psql -qc "create role $PGUSER login superuser password '$PGPASSWORD'"
	for db in $DATABASES; do
		name=$(echo "$db" | tr 'A-Z' 'a-z')
		if [ "${1:-}" = fresh ]; then psql -d postgres -qc "drop database if exists $name with (force)"; fi
		if ! psql -d postgres -tAc "select 1 from pg_database where datname='$name'" | grep -q 1; then
			psql -d postgres -qc "create database $name encoding 'UTF8' template template0"
			psql -d "$name" -q -v ON_ERROR_STOP=1 -f db/setup.sql -f "db/$db.sql" >/dev/null
		fi
	done
}

web() {
	stop_web
	mkdir -p "$RUN"
	cat > "$RUN/nginx.conf" <<EOF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
	access_log off;
	client_max_body_size 20m;
	client_body_temp_path $RUN/body;
	fastcgi_temp_path $RUN/fastcgi;
	proxy_temp_path $RUN/proxy;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	server {
		listen 127.0.0.1:$PORT;
		absolute_redirect off;
		root $ROOT/DTable_App/src;
		fastcgi_param QUERY_STRING \$query_string;
		fastcgi_param REQUEST_METHOD \$request_method;
		fastcgi_param CONTENT_TYPE \$content_type;
		fastcgi_param CONTENT_LENGTH \$content_length;
		fastcgi_param SCRIPT_NAME \$fastcgi_script_name;
		fastcgi_param REQUEST_URI \$request_uri;
		fastcgi_param DOCUMENT_ROOT \$document_root;
		fastcgi_param SERVER_PROTOCOL \$server_protocol;
		fastcgi_param REMOTE_ADDR \$remote_addr;
		fastcgi_param SERVER_ADDR \$server_addr;
		fastcgi_param SERVER_PORT \$server_port;
		fastcgi_param SERVER_NAME \$server_name;
		fastcgi_param PATH_INFO "";
		fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		# Mono sends no charset with the pages: nginx adds the one their web.config gives.
		location / { fastcgi_pass 127.0.0.1:$FCGI_PORT; }
		location ~ ^/(dtableguest|mydtable)/.*\.aspx$ { charset utf-8; fastcgi_pass 127.0.0.1:$FCGI_PORT; }
		location ~ \.aspx$ { charset gb2312; fastcgi_pass 127.0.0.1:$FCGI_PORT; }
	}
}
EOF
	mkdir -p "$RUN/tmp"
	cd "$RUN"
	TMPDIR="$RUN/tmp" MONO_IOMAP=all nohup fastcgi-mono-server4 \
		"/applications=/:$ROOT/DTable_App/src,/dtableguest:$ROOT/dtableguest/src,/mydtable:$ROOT/mydtable/src" \
		"/socket=tcp:127.0.0.1:$FCGI_PORT" >"$RUN/fastcgi.log" 2>&1 &
	echo $! >"$RUN/fastcgi.pid"
	cd "$ROOT"
	nginx -c "$RUN/nginx.conf"
	for i in $(seq 60); do
		curl -sf -o /dev/null "http://127.0.0.1:$PORT/DTableBBS/default.aspx" && return 0
		sleep 2
	done
	echo "the site did not answer; see $RUN/fastcgi.log" >&2
	return 1
}

stop_web() {
	[ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
	if [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null; then
		for i in $(seq 20); do kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || break; sleep 0.5; done
	fi
	rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
}

stop() {
	stop_web
	if [ -f "$RUN/pg-started" ]; then pg_ctlcluster 15 main stop; rm -f "$RUN/pg-started"; fi
}

case "${1:-}" in
start)
	build; database; web
	echo "The site runs on http://127.0.0.1:$PORT/ :"
	echo "  forum        http://127.0.0.1:$PORT/DTableBBS/default.aspx"
	echo "  photo album  http://127.0.0.1:$PORT/DTablePhoto/default.aspx"
	echo "  guest book   http://127.0.0.1:$PORT/DTableGuestBook/GuestBookList.aspx"
	echo "  back office  http://127.0.0.1:$PORT/admin/default.html"
	echo "  register     http://127.0.0.1:$PORT/register/"
	echo "  grid demos   http://127.0.0.1:$PORT/DTable_Test/jd.aspx"
	echo "  guest book 2 http://127.0.0.1:$PORT/dtableguest/html/show.aspx"
	echo "  older pages  http://127.0.0.1:$PORT/mydtable/AttributePage.aspx"
	echo "Stop it with ./run.sh stop"
	;;
test)
	build; stop_web; database fresh; web
	status=0
	BASE_URL="http://127.0.0.1:$PORT" dotnet test tests -nologo || status=$?
	stop
	exit $status
	;;
stop) stop ;;
*) echo "usage: $0 start|test|stop" >&2; exit 2 ;;
esac
