#!/bin/bash
# Builds the solution and runs every test under Mono and Xvfb; installs what a new machine lacks.
# Last line: "N passed, N failed". Exit code 0 only when the build and all tests pass.
set -o pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v xdotool >/dev/null || need+=(xdotool)
command -v gbak >/dev/null || need+=(firebird3.0-server firebird3.0-utils)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
fi
if ! dotnet build Alrato.sln -nologo -v q 2>&1 | tee "${TMPDIR:-/tmp}"/alrato-build.log | grep -E "error|Error" ; then :; fi
if [ "${PIPESTATUS[0]}" != 0 ] || grep -q " error " "${TMPDIR:-/tmp}"/alrato-build.log; then
  echo "build failed"; echo "0 passed, 1 failed"; exit 1
fi
# the embedded Firebird client (bin/libfbembed.so, made by the build) and Windows-style paths
export LD_LIBRARY_PATH="$PWD/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
timeout -k 30 1800 xvfb-run -a mono "$runner" tests/Alrato.Tests/bin/Alrato.Tests.dll -parallel none -noshadow 2>&1 | tee "${TMPDIR:-/tmp}"/alrato-tests.log
rc=${PIPESTATUS[0]}
sum=$(grep -E "Total: [0-9]+" "${TMPDIR:-/tmp}"/alrato-tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$sum"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$sum")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$sum"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$sum")
[ -z "$sum" ] && { total=0; failed=1; errors=0; skipped=0; rc=1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
