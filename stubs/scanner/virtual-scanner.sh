#!/usr/bin/env bash
# STAND-IN for the serial barcode scanner device (a scanner such as a Cognex DataMan on a COM port).
# Run it in the folder the program works in, with the WMI stand-in's WMI_STATE_DIR if one is set:
#   virtual-scanner.sh start COMn [device name]  links COMn (the port the program opens) and COMn.scanner
#                                                 (the scanner's end) to a socat pty pair, and adds the
#                                                 caption "<device name> (COMn)" to Win32_PnPEntity
#   virtual-scanner.sh scan COMn <text>           the scanner sends a scan: text + CR LF
#   virtual-scanner.sh stop COMn                  ends the pair and removes the caption
# The program opens the port with DTR raised, which a pty refuses unless it runs with
# LD_PRELOAD=<this folder>/ptymodem.so (built from ptymodem.c).
set -e
state="${WMI_STATE_DIR:-${TMPDIR:-/tmp}/wmi-state}"
case "$1" in
  start)
    mkdir -p "$state"
    socat pty,raw,echo=0,link="$2" pty,raw,echo=0,link="$2.scanner" &
    echo $! > "$2.pid"
    for i in $(seq 50); do [ -e "$2" ] && [ -e "$2.scanner" ] && break; sleep 0.1; done
    printf 'Caption=%s (%s)\n' "${3:-Cognex DataMan 8050}" "$2" >> "$state/Win32_PnPEntity.txt" ;;
  scan)
    printf '%s\r\n' "$3" > "$2.scanner" ;;
  stop)
    kill "$(cat "$2.pid")" || true
    rm -f "$2.pid"
    sed -i "/ ($2)\$/d" "$state/Win32_PnPEntity.txt" ;;
  *)
    echo "usage: $0 start|scan|stop COMn [device name | text]" >&2
    exit 2 ;;
esac
