#!/usr/bin/env bash
# Runs the AutoUpgrade program (bin/AutoUpgrade.exe, src/Ff/AutoUpgrade) against the
# stand-in for the vendor's web services (stubs/CommonService), which AutoUpgrade.exe.config points
# it at (127.0.0.1:8765). The program asks for the newest release; with none it says so and ends,
# otherwise it downloads the release's setup through the BITS stand-in into $TMPDIR (a fresh folder
# each run), starts it and ends.
#
# Usage: ./autoupgrade.sh                    releases published in stubs/CommonService/releases/
#                                            (ProductReleasePackageData XML files, see Releases.cs)
#        ./autoupgrade.sh SETUP.exe [VERSION] also publishes SETUP.exe, for this run only, as
#                                            release VERSION (default 99.0.0.0)
#        ./autoupgrade.sh --sample [VERSION]  the same with a small setup compiled here (mcs) that
#                                            only writes down that it was started (setup-started.txt
#                                            of the data folder)
# A published release carries the two messages the program shows (AvailableMessage when it finds the
# release, StartInstallMessage when the setup is downloaded); the sample's are empty, so the
# program asks its own questions.
# With COMMONSERVICE_DATA set, the stand-in uses that data folder and the release is published into
# its releases/ and kept there, so that the program, started afterwards against that data folder
# (./run.sh's default is stubs/CommonService/data), offers it too.
# Without DISPLAY it runs under xvfb-run and is ended after $AUTOUPGRADE_TIMEOUT seconds (default
# 120), since nobody can close a message box there.
set -euo pipefail
cd "$(dirname "$0")"
root="$(pwd)"

if [ ! -f bin/AutoUpgrade.exe ]; then
  dotnet build -nologo -v q projects/Alrato.Ff.AutoUpgrade/Alrato.Ff.AutoUpgrade.csproj >&2
fi

run="$(mktemp -d /tmp/alrato-autoupgrade.XXXXXX)"
data="${COMMONSERVICE_DATA:-$run/data}"
mkdir -p "$data" "$run/tmp"
data="$(cd "$data" && pwd)"
pid=""
cleanup() {
  [ -n "$pid" ] && kill "$pid" 2>/dev/null || true
  rm -rf "$run"
}
trap cleanup EXIT

setup="${1:-}"
version="${2:-99.0.0.0}"
if [ "$setup" = "--sample" ]; then
  cat >"$run/SampleSetup.cs" <<'EOF'
// The setup of a sample release: writes down that it was started, with its arguments.
class SampleSetup
{
    static void Main(string[] args)
    {
        string text = "sample setup started: " + System.Environment.GetCommandLineArgs()[0] + " " + string.Join(" ", args);
        if (args.Length > 0) System.IO.File.WriteAllText(args[0], text + "\n");
    }
}
EOF
  mcs -nologo -out:"$run/setup.exe" "$run/SampleSetup.cs" >&2
  setup="$run/setup.exe"
fi

if [ -n "$setup" ]; then
  IFS=. read -r major minor build revision <<<"$version"
  mkdir -p "$data/releases"
  name="setup-$version$( [[ "$setup" == *.* ]] && echo ".${setup##*.}" )"
  cp "$setup" "$data/releases/$name"
  cat >"$data/releases/$version.xml" <<EOF
<?xml version="1.0" encoding="utf-8"?>
<ProductReleasePackageData>
  <ProductRelease xmlns="http://pridelin.com/Services/Common">
    <Product xmlns="http://vendor.example/Services/Common">GalsarixFaktura_Dutch</Product>
    <Beta xmlns="http://vendor.example/Services/Common">false</Beta>
    <ReleaseDate xmlns="http://vendor.example/Services/Common">$(date +%Y-%m-%dT00:00:00)</ReleaseDate>
    <MajorVersion xmlns="http://vendor.example/Services/Common">${major:-0}</MajorVersion>
    <MinorVersion xmlns="http://vendor.example/Services/Common">${minor:-0}</MinorVersion>
    <BuildNumber xmlns="http://vendor.example/Services/Common">${build:-0}</BuildNumber>
    <Revision xmlns="http://vendor.example/Services/Common">${revision:-0}</Revision>
  </ProductRelease>
  <SetupUrl xmlns="http://pridelin.com/Services/Common">$name</SetupUrl>
  <ExecuteArguments xmlns="http://pridelin.com/Services/Common">$data/setup-started.txt</ExecuteArguments>
  <AvailableMessage xmlns="http://pridelin.com/Services/Common">
    <Subject>Versie $version is beschikbaar</Subject>
    <Body />
  </AvailableMessage>
  <StartInstallMessage xmlns="http://pridelin.com/Services/Common">
    <Subject>Versie $version installeren</Subject>
    <Body />
  </StartInstallMessage>
</ProductReleasePackageData>
EOF
  rm -f "$data/setup-started.txt"
  echo "published release $version: $data/releases/$version.xml with $name" >&2
fi

pid="$(stubs/CommonService/start.sh 8765 "$data")"
echo "web service stand-in running (pid $pid)" >&2

status=0
if [ -n "${DISPLAY:-}" ]; then
  TMPDIR="$run/tmp" mono "$root/bin/AutoUpgrade.exe" || status=$?
else
  TMPDIR="$run/tmp" xvfb-run -a timeout "${AUTOUPGRADE_TIMEOUT:-120}" mono "$root/bin/AutoUpgrade.exe" || status=$?
fi

ls "$run/tmp" | grep -v '^\.' | sed 's/^/downloaded: /' >&2 || true
for _ in 1 2 3 4 5 6 7 8 9 10; do
  [ -f "$data/setup-started.txt" ] && break
  [ -n "$setup" ] || break
  sleep 0.5
done
[ -f "$data/setup-started.txt" ] && cat "$data/setup-started.txt"
echo "AutoUpgrade.exe ended (exit code $status)" >&2
exit "$status"
