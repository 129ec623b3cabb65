#!/bin/sh
# Starts the tray program (bin/JalleLix.exe) the way its users run it, on this machine: with a system tray
# (trayer) on $DISPLAY, the report server stand-in (report_server.py, reached through http_proxy), the browser
# stand-in (stubs/browser on PATH) and the service, each started only when it is not running yet.
root=$(cd "$(dirname "$0")/.." && pwd)
export DISPLAY="${DISPLAY:-:99}" MONO_IOMAP=all ProgramData="${ProgramData:-/var/tmp/ProgramData}"
export http_proxy="http://127.0.0.1:${REPORT_PORT:-8025}" no_proxy=127.0.0.1,localhost
export PATH="$root/stubs/browser:$PATH"
pgrep -x trayer >/dev/null || { setsid trayer --edge bottom --align right --widthtype pixel --width 100 & }
pgrep -f report_server.py >/dev/null || { setsid python3 "$root/stubs/report_server.py" "${REPORT_PORT:-8025}" "${REPORTS:-/tmp/jallelix-reports.log}" & }
pgrep -f JalleLix.Service.exe >/dev/null || (cd "$root/bin" && mono-service -l:/tmp/jallelix-service.lock -d:. JalleLix.Service.exe)
sleep 2
cd "$root/bin" && exec mono JalleLix.exe
