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
# points the program at) and stops it again when the program ends. Makes sure of what the Windows
# program has beside its exe: the embedded Firebird client (bin/libfbembed.so, Debian's libfbclient)
# and the backup tool (bin/BackupTool/gbak.exe, running Debian's gbak). Without DISPLAY the program
# runs under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
root="$(pwd)"

exe="$root/bin/Alrato.Ff.App.exe"
if [ ! -f "$exe" ] || [ -n "$(find 001_Alrato 002_Alrato projects stubs -newer "$exe" \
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

# Embedded Firebird: the client opens databases through the library named "fbembed" (ServerType=1),
# which is Firebird 3's libfbclient with its embedded engine. The build links bin/libfbembed.so to it
# and puts the backup tool forwarder into bin/BackupTool (projects/Alrato.Ff.Firebird); when one of
# them is missing they are made here: the link, and gbak.exe as a script running Debian's gbak. The
# program builds the tool's path with a Windows separator ("BackupTool\gbak.exe"), which Mono keeps as
# one file name, so that name is linked to the tool as well.
if [ ! -e "$root/bin/libfbembed.so" ]; then
  fbclient="$( { ldconfig -p 2>/dev/null || /sbin/ldconfig -p; } | awk '/libfbclient\.so\.2 /{print $NF; exit}')"
  if [ -z "$fbclient" ]; then
    echo "libfbclient.so.2 not found; install firebird3.0-server (or libfbclient2 and firebird3.0-server-core)" >&2
    exit 1
  fi
  ln -sfn "$fbclient" "$root/bin/libfbembed.so"
fi
if [ ! -e "$root/bin/BackupTool/gbak.exe" ]; then
  gbak="$(command -v gbak || true)"
  if [ -z "$gbak" ]; then
    echo "gbak not found; install firebird3.0-utils" >&2
    exit 1
  fi
  mkdir -p "$root/bin/BackupTool"
  cat >"$root/bin/BackupTool/gbak.exe" <<SCRIPT
#!/bin/sh
# Stands in for the gbak.exe of the Windows program: Debian's Firebird gbak with the same arguments.
exec "$gbak" "\$@"
SCRIPT
  chmod +x "$root/bin/BackupTool/gbak.exe"
fi
if [ ! -e "$root/bin/BackupTool\\gbak.exe" ]; then
  ln -sfn "BackupTool/gbak.exe" "$root/bin/BackupTool\\gbak.exe"
fi
export LD_LIBRARY_PATH="$root/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"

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
exit "$status"
