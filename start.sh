#!/usr/bin/env bash
# Builds the site, sets up its MariaDB database where it is not yet there (rows already in it stay),
# serves it with fastcgi-mono-server4 behind nginx on 127.0.0.1 and prints the page's URL.
# Arguments, which the tests set to their own: site folder, database, port (fastcgi listens on port + 1).
# The ids of the processes it starts are left in /tmp/challan-PORT/*.pid.
set -e
cd "$(dirname "$0")"
SITE=${1:-$PWD/site} DB=${2:-challan} PORT=${3:-8080}
RUN=/tmp/challan-$PORT
mkdir -p "$RUN/logs"
dotnet build -nologo -v q ChallanDetails.csproj > "$RUN/build.log" || { cat "$RUN/build.log"; exit 1; }
if ! mariadb-admin --silent ping > /dev/null 2>&1; then
  service mariadb start > /dev/null
  cp /run/mysqld/mysqld.pid "$RUN/mariadb.pid"
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS $DB; CREATE USER IF NOT EXISTS challan@localhost IDENTIFIED BY 'challan';
  GRANT ALL ON $DB.* TO challan@localhost;"
mariadb "$DB" < db.sql
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
sed "s/8080/$PORT/; s/8081/$((PORT + 1))/; s|root site|root $SITE|" nginx.conf > "$RUN/nginx.conf"
nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/logs/error.log" -g "pid $RUN/nginx.pid;"
URL=http://127.0.0.1:$PORT/MasterForms/frmChallanDetails.aspx
for i in $(seq 60); do curl -sf -o /dev/null "$URL" && break; sleep 1; done
echo "$URL"
