#!/bin/bash
# Compila e sobe o stand-in do SIGA, o fastcgi-mono-server4 com a API e o nginx na frente dela
set -e
cd "$(dirname "$0")"
dotnet build stubs && dotnet build Selnonor.Robots.SigaApi
mono stubs/bin/Debug/net48/SigaStub.exe > /tmp/siga-stub.log 2>&1 &
fastcgi-mono-server4 /applications=/:$PWD/Selnonor.Robots.SigaApi /socket=tcp:127.0.0.1:9000 > /tmp/siga-fastcgi.log 2>&1 &
nginx -c $PWD/nginx.conf
echo "API em http://127.0.0.1:8080/ ; para parar: nginx -c $PWD/nginx.conf -s stop; pkill -f 'SigaStub|fastcgi-mono'"
