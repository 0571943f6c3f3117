#!/usr/bin/env bash
# Starts the portal on this machine: builds it if needed, starts PostgreSQL (the engine behind the
# SQL Server stand-in) with the schema and a first user, then Debian's fastcgi-mono-server4 behind
# Debian's nginx-light on 127.0.0.1, and prints the address. Run as root.
# Needs: apt-get install mono-devel postgresql mono-fastcgi-server4 nginx-light
# PORTAL_PORT (default 8080) and PORTAL_FASTCGI_PORT (default 9000) choose the ports.
set -euo pipefail
cd "$(dirname "$0")"
repo=$(pwd)
webroot=$repo/002_timetrackportal
port=${PORTAL_PORT:-8080}
fastcgi_port=${PORTAL_FASTCGI_PORT:-9000}

# Build into the web root's bin/ when the dll is missing or older than a source file
dll=$webroot/bin/timetrackportal.dll
if [ ! -f "$dll" ] || [ -n "$(find 001_DataLayer 002_timetrackportal/src 003_timetracklogic stubs \( -name '*.cs' -o -name '*.csproj' \) -newer "$dll" -print -quit)" ]; then
    dotnet build -nologo -v q 002_timetrackportal/timetrackportal.csproj
fi

run=$(mktemp -d /tmp/timetrackportal.XXXXXX)
chmod 755 "$run"

# PostgreSQL on 127.0.0.1; on a database without the tables, the schema (through the stand-in's
# SchemaInstaller) and the first user's password: user admin, password $PORTAL_ADMIN_PASSWORD (default admin)
bash stubs/SqlServerStandIn/start-postgres.sh
export PGPASSWORD=postgres
connection="Host=127.0.0.1;Username=postgres;Password=postgres;Database=timetrack"
if [ "$(psql -h 127.0.0.1 -U postgres -d timetrack -tAc "SELECT to_regclass('public.users') IS NOT NULL" 2>/dev/null)" != "t" ]; then
    cat >"$run/ApplySchema.cs" <<'CS'
class ApplySchema
{
    static void Main(string[] args)
    {
        SqlServerStandIn.SchemaInstaller.Apply(args[0], args[1]);
    }
}
CS
    mcs -nologo -r:"$webroot/bin/SqlServerStandIn.dll" -r:"$webroot/bin/Npgsql.dll" -out:"$run/ApplySchema.exe" "$run/ApplySchema.cs"
    MONO_PATH="$webroot/bin" mono "$run/ApplySchema.exe" "$connection" 001_DataLayer/Schema.sql
    psql -q -h 127.0.0.1 -U postgres -d timetrack -v ON_ERROR_STOP=1 -v password="${PORTAL_ADMIN_PASSWORD:-admin}" <<'SQL'
UPDATE users SET password = md5(:'password') WHERE username = 'admin';
SQL
fi

# fastcgi-mono-server4 and nginx, their config and logs in the temp dir
fastcgi-mono-server4 --applications=/:"$webroot" --socket=tcp:127.0.0.1:"$fastcgi_port" \
    --logfile="$run/fastcgi.log" --loglevels=Standard </dev/null >"$run/fastcgi.out" 2>&1 &
echo $! >"$run/fastcgi.pid"
cat >"$run/nginx.conf" <<EOF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
    access_log $run/nginx-access.log;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $webroot;
        location = / {
            return 302 /Login.aspx;
        }
        location / {
            fastcgi_split_path_info ^(.+?\.aspx)(/.*)?\$;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO \$fastcgi_path_info;
            fastcgi_pass 127.0.0.1:$fastcgi_port;
        }
    }
}
EOF
nginx -c "$run/nginx.conf"

# Wait for the first page (Mono compiles the pages on the first request)
for i in $(seq 1 60); do
    if curl -sf -o /dev/null "http://127.0.0.1:$port/Login.aspx"; then
        echo "Portal: http://127.0.0.1:$port/Login.aspx"
        echo "Logs in $run; stop with: kill $(cat "$run/fastcgi.pid") \$(cat $run/nginx.pid)"
        exit 0
    fi
    sleep 1
done
echo "The portal did not answer; see $run/fastcgi.log and $run/nginx-error.log" >&2
exit 1
