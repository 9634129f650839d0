#!/usr/bin/env bash
# Starts the calendar on this machine: the local stand-ins of its web services, a system tray
# (Debian's trayer) and the program under Mono, in Xvfb when no display is set.
#   ./run.sh            builds if needed, then starts it (Ctrl+C ends it all)
set -euo pipefail
cd "$(dirname "$0")"
out=src/bin/Release/net48
[ -f $out/DesktopCalendar.exe ] || ./build.sh
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:${XVFB_DISPLAY:-77}
  Xvfb $DISPLAY -screen 0 1280x1024x24 >/dev/null 2>&1 &
  sleep 1
fi
pids=()
trap 'kill ${pids[@]} 2>/dev/null' EXIT
trayer --edge bottom --align right --widthtype pixel --width 120 --height 28 --SetDockType true >/dev/null 2>&1 & pids+=($!)
python3 stubs/eventserver/eventserver.py 8711 >/dev/null 2>&1 & pids+=($!)
python3 stubs/regserver/regserver.py 8712 >/dev/null 2>&1 & pids+=($!)
python3 stubs/weather/weather.py 8713 "$(sed -n 's/.*Version *= *"\(.*\)".*/\1/p' src/MainApp.cs | head -1)" >/dev/null 2>&1 & pids+=($!)
# The per-user settings (as the program's first start makes them), pointed at the stand-ins.
user="${XDG_CONFIG_HOME:-$HOME/.config}/CalendarDC"
# Mono's file registry lacks the Run key that Windows always has (as root Mono reads LocalMachine).
mkdir -p "$user" "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
[ "$(id -u)" != 0 ] || mkdir -p /etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/run
[ -f "$user/config.ini" ] || cp $out/config.ini "$user/config.ini"
python3 - "$user/config.ini" <<'PY'
import sys, re
p = sys.argv[1]; s = open(p, encoding='utf-8-sig').read()
keys = {'Event': 'http://127.0.0.1:8711', 'Reg': 'http://127.0.0.1:8712', 'Weather': 'http://127.0.0.1:8713',
        'Location': 'http://127.0.0.1:8713', 'Update': 'http://127.0.0.1:8713'}
if '[Server]' not in s: s += '\n[Server]\n'
head, sec = s.split('[Server]', 1)
body, sep, rest = sec.partition('\n[')
for k, v in keys.items():
    if re.search(r'(?m)^%s=' % k, body): body = re.sub(r'(?m)^%s=.*$' % k, '%s=%s' % (k, v), body)
    else: body = body.rstrip('\n') + '\n%s=%s\n' % (k, v)
open(p, 'w', encoding='utf-8').write(head + '[Server]' + body + sep + rest)
PY
MONO_IOMAP=all FONTCONFIG_FILE="$PWD/stubs/fonts/fonts.conf" mono $out/DesktopCalendar.exe
