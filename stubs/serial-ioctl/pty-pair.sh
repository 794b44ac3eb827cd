#!/usr/bin/env bash
# Stand-in for two COM ports joined by a cable: a pseudo-terminal pair made by socat.
# The print module's side is linked as DEVICE (default /dev/ttyUSB9, a name that
# SerialPort.GetPortNames() lists under Mono), the POS program's side as POS_SIDE
# (default /tmp/pos-side). Also builds libserial_ioctl.so beside this script: start the
# print module with LD_PRELOAD pointing at it so that SerialPort.Open() works on the pty.
# Runs until killed.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
device=${1:-/dev/ttyUSB9}
pos_side=${2:-/tmp/pos-side}
[ -f "$here/libserial_ioctl.so" ] || gcc -shared -fPIC -o "$here/libserial_ioctl.so" "$here/serial_ioctl.c" -ldl
link="/tmp/pty-$$"
socat pty,raw,echo=0,link="$link" pty,raw,echo=0,link="$pos_side" &
pid=$!
trap 'kill $pid 2>/dev/null; rm -f "$device"' EXIT
for _ in $(seq 50); do [ -e "$link" ] && [ -e "$pos_side" ] && break; sleep 0.1; done
ln -sf "$(readlink -f "$link")" "$device"
echo "print module side: $device, POS side: $pos_side"
wait $pid
