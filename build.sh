#!/usr/bin/env bash
# ./build.sh          builds the program (src/bin/Release/net48)
# ./build.sh test [xunit console arguments, e.g. -class X]
#                     builds it and runs the tests under Mono (and Xvfb when no display is set)
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/DesktopCalendar.csproj -c Release -nologo -v q
[ "${1:-}" = test ] || exit 0
dotnet build tests/DesktopCalendar.Tests/DesktopCalendar.Tests.csproj -c Release -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=tests/DesktopCalendar.Tests/bin/Release/net48
export MONO_IOMAP=all FONTCONFIG_FILE="$PWD/stubs/fonts/fonts.conf"
if [ -z "${DISPLAY:-}" ]; then wrap="xvfb-run -a -s -screen\ 0\ 1280x1024x24"; else wrap=""; fi
shift
eval $wrap mono "$runner" "$out/DesktopCalendar.Tests.dll" -parallel none -noshadow "$@"
