#!/usr/bin/env bash
# Starts the program (bin/Alrato.Ff.App.exe) on Mono.
#
# Usage: ./run.sh [DATABASE.ffnl | switches]
#   DATABASE.ffnl         opens that database (a missing file: a warning, then the choice of a database)
#   -register FILE        makes FILE the default database and ends
#   -restore BACKUP       restores a gbak backup into a new database and ends
#   -decrypt FILE         restores an encrypted (online) backup and ends
#   -backup DB FOLDER     backs DB up into FOLDER and ends
# Without an argument the program opens the default database or asks for one.
#
# Builds the solution first when bin/Alrato.Ff.App.exe is missing or older than a source. Starts the
# stand-in for the vendor's web services (stubs/CommonService, port 8765, which bin/Alrato.Ff.App.exe.config
# points the program at) and stops it again when the program ends, or when the AutoUpgrade.exe that the
# program started has ended. Without DISPLAY the program runs under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
root="$(pwd)"

exe="$root/bin/Alrato.Ff.App.exe"
if [ ! -f "$exe" ] || [ -n "$(find src projects stubs -newer "$exe" \
       \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' -o -name '*.config' \) \
       -not -path '*/obj/*' -not -path '*/bin/*' -print -quit 2>/dev/null)" ]; then
  log="$(mktemp /tmp/alrato-build.XXXXXX.log)"
  if ! dotnet build Alrato.sln -nologo -v q >"$log" 2>&1; then
    grep -E " error |error :" "$log" | sort -u >&2 || tail -20 "$log" >&2
    echo "build failed, see $log" >&2
    exit 1
  fi
  rm -f "$log"
fi

# Embedded Firebird: the client opens databases through the library named "fbembed" (ServerType=1);
# the build links bin/libfbembed.so to Debian's libfbclient and puts the backup tool forwarder into
# bin/BackupTool (projects/Alrato.Ff.Firebird). The mail stand-in answers as xdg-email.
export LD_LIBRARY_PATH="$root/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" PATH="$root/stubs/MailClient:$PATH"

pid=""
cleanup() {
  if [ -n "$pid" ]; then kill "$pid" 2>/dev/null || true; fi
}
trap cleanup EXIT
pid="$(stubs/CommonService/start.sh 8765)"
echo "web service stand-in running (pid $pid)" >&2

status=0
if [ -n "${DISPLAY:-}" ]; then
  mono "$exe" "$@" || status=$?
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@" || status=$?
fi
# AutoUpgrade.exe, started by the program for a database of a newer version, needs the stand-in too.
while pgrep -f "$root/bin/AutoUpgrade.exe" >/dev/null; do sleep 1; done
exit "$status"
