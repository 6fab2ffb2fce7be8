#!/bin/bash
# Builds the game, starts the game-server stand-in in the background on a port, runs the host
# against it with the given arguments, then stops the server. Exit code: the host's.
# usage: host/start.sh [--frames N] [--until SceneName] [--tap ButtonName]...
#   no arguments: run the start until the Logo scene is requested, agreeing to the terms of use
#   port: GAME_SERVER_PORT (default 18181); data folder: GAME_DATA_PATH (default under temp);
#   GAME_SERVER_URL, when set, is where the host is pointed instead of the started server
set -e
cd "$(dirname "$0")/.."
PORT=${GAME_SERVER_PORT:-18181}
dotnet build host/Host.csproj -nologo -v q
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q
[ $# -eq 0 ] && set -- --until Logo --tap option_btn_consent_yes

set +e
SERVER_LOG=$(mktemp)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$PORT" > >(tee "$SERVER_LOG") &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' INT TERM
# the server prints this line once it listens
for i in $(seq 100); do grep -q "game server stand-in at" "$SERVER_LOG" && break; sleep 0.1; done

GAME_SERVER_URL=${GAME_SERVER_URL:-http://127.0.0.1:$PORT/taj/} dotnet host/bin/Debug/net10.0/Host.dll "$@"
RC=$?
kill $SERVER 2>/dev/null
wait $SERVER 2>/dev/null
rm -f "$SERVER_LOG"
exit $RC
