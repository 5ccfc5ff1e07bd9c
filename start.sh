#!/usr/bin/env bash
# Builds the site, then starts the MongoDB stand-in (127.0.0.1:27017), the site under
# fastcgi-mono-server4 (127.0.0.1:9000) and nginx serving it on http://127.0.0.1:8080/.
set -e
cd "$(dirname "$0")"
dotnet build BreakingHubAdmin.slnx
site="$PWD/src/BreakingHubAdmin"
mono "$site/bin/Stubs.exe" 27017 &
MONO_IOMAP=all fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:9000 &
nginx -p "$site/" -e /dev/stderr -c "$PWD/nginx.conf" -g 'daemon off;' &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
wait
