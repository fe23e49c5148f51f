#!/usr/bin/env bash
# ./run.sh start : build, set up the stand-ins, start the program on the display (Xvfb when none).
# ./run.sh test  : the same around the test run; prints "N passed, N failed" last.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
OUT=$ROOT/bin/Debug/net48
export MONO_IOMAP=all

dotnet build LANVITO.csproj -nologo -v q
[ "${1:-start}" = test ] && dotnet build tests/LANVITO.Tests.csproj -nologo -v q

if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:99
  if ! xdpyinfo >/dev/null 2>&1; then
    Xvfb :99 -screen 0 1920x1080x24 -nolisten tcp >/dev/null 2>&1 &
    for _ in $(seq 50); do xdpyinfo >/dev/null 2>&1 && break; sleep 0.2; done
  fi
fi

# Printers: two CUPS queues, the first the default, so that the printer panels list real ones.
pgrep -x cupsd >/dev/null || cupsd
for _ in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
for queue in Office_Laser Office_Color; do
  lpstat -p "$queue" >/dev/null 2>&1 || lpadmin -p "$queue" -E -v socket://localhost:9100 -m drv:///sample.drv/generic.ppd 2>/dev/null
done
lpadmin -d Office_Laser

# The HomeTax stand-in, on a free port of this machine; the driver stand-in maps the site's host
# name to it. Its print log is $HOMETAX_STATE/print.log.
export HOMETAX_STATE=${HOMETAX_STATE:-$(mktemp -d)}
export HOMETAX_PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/hometax/server.py --port "$HOMETAX_PORT" --state "$HOMETAX_STATE" &
HOMETAX_PID=$!
# On exit, end what this run started, and only that: its HomeTax stand-in and every process that
# carries its HOMETAX_PORT (the driver stand-ins, chromedrivers and Chromium started under the
# program or the test runner; not the trap's own commands), then wait until they are gone.
ours() { grep -lzx "HOMETAX_PORT=$HOMETAX_PORT" /proc/[0-9]*/environ 2>/dev/null | cut -d/ -f3; }
trap 'set +e; export -n HOMETAX_PORT; kill $HOMETAX_PID $(ours) 2>/dev/null; for _ in $(seq 50); do [ -z "$(ours)" ] && break; sleep 0.2; done; true' EXIT
for _ in $(seq 50); do python3 -c "import socket; socket.create_connection(('127.0.0.1', $HOMETAX_PORT))" 2>/dev/null && break; sleep 0.2; done

cd "$OUT"
case "${1:-start}" in
  start)
    echo "HomeTax stand-in on port $HOMETAX_PORT; what it prints goes to $HOMETAX_STATE/print.log"
    mono LANVITO.exe
    ;;
  test)
    PACKAGES=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
    NUNIT=$(ls "$PACKAGES"/nunit.consolerunner/*/tools/nunit3-console.exe | tail -n 1)
    export HOME=$(mktemp -d)
    export LD_LIBRARY_PATH=$OUT
    status=0
    mono "$NUNIT" "$ROOT/tests/bin/Debug/net48/LANVITO.Tests.dll" --inprocess --noheader \
      --result="$ROOT/TestResult.xml" "${@:2}" || status=$?
    python3 - "$ROOT/TestResult.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
run = ET.parse(sys.argv[1]).getroot()
print(f"{run.get('passed')} passed, {run.get('failed')} failed, {run.get('skipped')} skipped")
PY
    exit $status
    ;;
esac
