#!/bin/sh
# Starts the program with its stand-ins: builds both, starts the stand-in game and update server
# (stubs/GameServer) on 127.0.0.1:18080, then the program under Mono with the stand-in browser
# engine (stubs/mono-webkit). Without a DISPLAY it runs under xvfb-run.
set -e
cd "$(dirname "$0")"
dotnet build -v q -nologo stubs/GameServer/GameServer.csproj
dotnet build -v q -nologo src/SytaRix/SytaRix.csproj
mono stubs/GameServer/bin/Debug/net48/GameServer.exe 18080 &
server=$!
trap 'kill $server' EXIT
export MONO_IOMAP=all MONO_BROWSER_ENGINE=webkit http_proxy=http://127.0.0.1:18080 no_proxy=localhost,127.0.0.1
# Without a sound card the notifications' sounds go to the stand-in null device (stubs/alsa).
[ -e /dev/snd ] || export ALSA_CONFIG_PATH="$PWD/stubs/alsa/asound.conf"
if [ -n "$DISPLAY" ]; then
    mono src/SytaRix/bin/Debug/net48/SytaRix.exe
else
    xvfb-run -a mono src/SytaRix/bin/Debug/net48/SytaRix.exe
fi
