# Sourced by start.sh and test.sh: builds the stand-ins of stubs/ and starts or stops the two
# stand-in devices (a Node on /dev/ttyUSB0, a Gateway on /dev/ttyUSB1).
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
STANDIN="$STUBS/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe"

build_stubs() {
    mkdir -p "$STUBS/bin"
    gcc -shared -fPIC -o "$STUBS/bin/ptymodem.so" "$STUBS/ptymodem.c" -ldl
    dotnet build "$STUBS/DeviceStandIn/DeviceStandIn.csproj" -nologo -v q > /dev/null
    # Mono, and avrdude that the program starts, get the pty modem-line shim.
    export LD_PRELOAD="$STUBS/bin/ptymodem.so"
}

# link_avrdude DIR: the program starts avrdude.exe -C"avrdude.conf" from its working directory, as
# it ships on Windows; here both are links to Debian's avrdude and its configuration.
link_avrdude() {
    ln -sf /usr/bin/avrdude "$1/avrdude.exe"
    ln -sf /etc/avrdude.conf "$1/avrdude.conf"
}

# start_standins LOGDIR: logs go to LOGDIR/ttyUSB0.log and LOGDIR/ttyUSB1.log.
start_standins() {
    mkdir -p "$1"
    mono "$STANDIN" /dev/ttyUSB0 Node 1001 > "$1/ttyUSB0.log" 2>&1 &
    STANDIN_PIDS="$!"
    mono "$STANDIN" /dev/ttyUSB1 Gateway 2001 > "$1/ttyUSB1.log" 2>&1 &
    STANDIN_PIDS="$STANDIN_PIDS $!"
    for port in /dev/ttyUSB0 /dev/ttyUSB1; do
        for _ in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done
    done
}

stop_standins() {
    [ -n "${STANDIN_PIDS:-}" ] && kill $STANDIN_PIDS 2> /dev/null && wait $STANDIN_PIDS 2> /dev/null
    return 0
}
