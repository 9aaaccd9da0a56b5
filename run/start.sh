#!/bin/sh
# Starts the game's web server stand-in on a free local port and the game with http_proxy
# pointed at it; commands are read from stdin (see README). Saves go to ./save.
cd "$(dirname "$0")/.." || exit 1
dotnet build run -v q -nologo >&2 || exit 1
mkdir -p save
python3 -u stubs/Server/server.py --port 0 --state save/used_codes.txt > save/server.out 2> save/server.log &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for i in $(seq 50); do grep -q listening save/server.out 2>/dev/null && break; sleep 0.1; done
PORT=$(sed -n 's/.*127.0.0.1:\([0-9]*\).*/\1/p' save/server.out)
http_proxy=http://127.0.0.1:$PORT dotnet run/bin/Debug/net10.0/Run.dll
