#!/bin/bash
# Installs what is missing, builds, then runs the tests (bash run.sh test).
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
fi
