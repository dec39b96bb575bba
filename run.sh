#!/bin/bash
# Builds the site and serves it at http://127.0.0.1:8080/; arguments: the stand-in's data scripts.
cd "$(dirname "$0")" && mkdir -p src/bin || exit 1
mcs -t:library -r:System.Web -r:System.Data -out:src/bin/Program.dll src/*.cs || exit 1
trap 'kill 0' EXIT
python3 stubs/sqlserver.py src/App_Data/mirilor_news.sql "$@" &
MONO_MANAGED_WATCHER=disabled fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf
