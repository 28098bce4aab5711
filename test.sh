#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, starts the stand-in devices, then runs
# every test under Xvfb (the tests create the form).
set -e
cd "$(dirname "$0")"
source stubs/standins.sh
build_stubs
dotnet build src/NodeGatewayUtil.csproj -nologo -v q
dotnet build tests/NodeGatewayUtil.Tests.csproj -nologo -v q

cd tests/bin/Debug/net48
link_avrdude .
# The tests share the stand-in devices; their logs are read from standins/.
start_standins "$PWD/standins"
trap stop_standins EXIT
set +e
# Mono's Windows Forms traces every WM_SETREDRAW the terminal sends; those lines are left out.
xvfb-run -a mono xunit.console.exe NodeGatewayUtil.Tests.dll -parallel none -noshadow \
    | grep --line-buffered -v '^SendMessage (' | tee /tmp/ngu-test.log
rc=${PIPESTATUS[0]}
# One plain closing line for CI: "N passed, N failed".
awk -F'[:,]' '/Total:/ { print $2-$4-$6-$8 " passed, " $4+$6 " failed" }' /tmp/ngu-test.log | tail -1
exit $rc
