#!/usr/bin/env bash
# Builds if needed, starts the stand-in devices (Node on /dev/ttyUSB0, Gateway on /dev/ttyUSB1),
# then the program under Mono from the exe's folder. The stand-ins stop when the program ends.
set -e
cd "$(dirname "$0")"
source stubs/standins.sh
build_stubs
dotnet build src/NodeGatewayUtil.csproj -nologo -v q > /dev/null
link_avrdude src/bin/Debug/net48

start_standins "$PWD/stubs/bin/logs"
trap stop_standins EXIT

cd src/bin/Debug/net48
mono NodeGatewayUtil.exe
