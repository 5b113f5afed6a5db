#!/bin/bash
# Starts the stand-ins for the serial line and the controller device: a socat pseudo-terminal pair
# (the program opens /tmp/ttyV0, the controller /tmp/ttyV1) and the controller stand-in on /tmp/ttyV1,
# both sides with the modem-line shim in LD_PRELOAD. Arguments go to the controller, e.g.
#   stubs/start-controller.sh --values v.txt --can c.txt
# Build first (dotnet build at the repository root). socat stops when the controller ends.
here="$(cd "$(dirname "$0")" && pwd)"
shim="$here/serial/bin/libptyshim.so"
controller="$here/Controller/bin/Debug/net48/Controller.exe"
for f in "$shim" "$controller"; do
    [ -f "$f" ] || { echo "missing $f: run dotnet build first" >&2; exit 1; }
done

rm -f /tmp/ttyV0 /tmp/ttyV1
socat pty,raw,echo=0,link=/tmp/ttyV0 pty,raw,echo=0,link=/tmp/ttyV1 &
socat_pid=$!
controller_pid=
cleanup() {
    [ -n "$controller_pid" ] && kill "$controller_pid" 2>/dev/null
    kill "$socat_pid" 2>/dev/null
    wait 2>/dev/null
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

for i in $(seq 50); do
    [ -e /tmp/ttyV0 ] && [ -e /tmp/ttyV1 ] && break
    sleep 0.1
done
[ -e /tmp/ttyV0 ] && [ -e /tmp/ttyV1 ] || { echo "socat did not make /tmp/ttyV0 and /tmp/ttyV1" >&2; exit 1; }

LD_PRELOAD="$shim" mono "$controller" --port /tmp/ttyV1 "$@" &
controller_pid=$!
wait "$controller_pid"
