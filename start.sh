#!/usr/bin/env bash
# Builds the program if needed, starts the stand-in devices, then the program under Mono.
set -e
cd "$(dirname "$0")"
dotnet build src/NodeGatewayUtil.csproj -nologo -v q > /dev/null

# Stand-in devices: none yet.

cd src/bin/Debug/net48
exec mono NodeGatewayUtil.exe
