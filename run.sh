#!/bin/bash
# Installs what is missing and builds; then runs the tests (bash run.sh test) or starts
# the site at http://127.0.0.1:8080/ (bash run.sh start; stop it with kill $(cat run.pids)).
set -e
cd "$(dirname "$0")"
pkgs="mono-complete mono-fastcgi-server4 libmono-system-web-mvc3.0-cil nginx-light"
dpkg -s $pkgs >/dev/null 2>&1 || { apt-get update; DEBIAN_FRONTEND=noninteractive apt-get install -y $pkgs; }
dotnet build tests
python3 stubs/geonames/server.py & echo $! > run.pids
export http_proxy=http://127.0.0.1:8099
if [ "$1" = test ]; then
  trap 'kill $(cat run.pids)' EXIT
  dotnet test tests --no-build
else
  fastcgi-mono-server4 "/applications=/:$PWD/src" /socket=tcp:127.0.0.1:9000 & echo $! >> run.pids
  nginx -p "$PWD/" -c nginx.conf & echo $! >> run.pids
fi
