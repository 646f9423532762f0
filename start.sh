#!/usr/bin/env bash
# Builds the screen, creates the database from db/schema.sql when it is missing, (re)starts
# fastcgi-mono-server4 and nginx on 127.0.0.1 and prints the address to open.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build UID02811B.csproj
mkdir -p web/App_Data run
if [ ! -f web/App_Data/UID02811B.db ]; then
	sqlite3 web/App_Data/UID02811B.db < db/schema.sql
fi
if [ -f run/fastcgi.pid ]; then
	kill "$(cat run/fastcgi.pid)" 2>/dev/null || true
fi
if [ -f run/nginx.pid ]; then
	nginx -p "$PWD/" -c conf/nginx.conf -s stop 2>/dev/null || true
fi
nohup fastcgi-mono-server4 /applications=/:"$PWD/web/" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nginx -p "$PWD/" -c conf/nginx.conf
echo "Open http://127.0.0.1:8080/UID02811B.aspx?ZZLiveBlock=LB-DEMO&ZZPNL.UID02811A.XFG_NO=<FG_NO> (see README)"
