#!/bin/bash
# Builds the site and serves it at http://127.0.0.1:8080/Index.aspx until it is stopped.
set -e
cd "$(dirname "$0")"
dotnet build PaymentSolution/PaymentSolution.csproj
site="$PWD/PaymentSolution/src"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap 'exit 143' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
nginx -e /tmp/PaymentSolution-nginx-error.log -p "$site/" -c "$PWD/nginx.conf" -g 'daemon off;' &
wait
