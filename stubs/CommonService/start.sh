#!/usr/bin/env bash
# Starts the stand-in for the vendor's web services (UrlLocator + Common, see CommonWebService.cs)
# in the background on 127.0.0.1:<port>, waits until it answers, and prints its pid (only that, on
# stdout). Stop it with: kill <pid>. Ends with an error when the port is in use already.
#
# Usage: stubs/CommonService/start.sh [port] [data-folder]
#   port         default $COMMONSERVICE_PORT or 8765
#   data-folder  outbox/, attachments/, databases/, errors.log and host.log;
#                default $COMMONSERVICE_DATA or stubs/CommonService/data
# Builds bin/ first when it is missing (dotnet build of Host/CommonServiceHost.csproj).
# xsp4 (Debian's mono-xsp4 4.2) does not start on Mono 6.8, so bin/CommonServiceHost.exe serves
# the ASP.NET application of this folder instead.
set -euo pipefail

here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
port="${1:-${COMMONSERVICE_PORT:-8765}}"
if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
  echo "127.0.0.1:$port is in use already (a stand-in started by ./run.sh or ./autoupgrade.sh?)" >&2
  exit 1
fi
data="${2:-${COMMONSERVICE_DATA:-$here/data}}"
mkdir -p "$data"
data="$(cd "$data" && pwd)"

if [ ! -f "$here/bin/CommonServiceHost.exe" ] || [ ! -f "$here/bin/Alrato.Stubs.CommonService.dll" ] || [ ! -f "$here/bin/Alrato.Common.dll" ]; then
  (cd "$here/Host" && dotnet build -nologo -v q CommonServiceHost.csproj) >&2
fi

log="$data/host.log"
nohup mono "$here/bin/CommonServiceHost.exe" --address 127.0.0.1 --port "$port" --root "$here" --data "$data" \
  >"$log" 2>&1 </dev/null &
pid=$!

url="http://127.0.0.1:$port/v1/Services/UrlLocator.asmx"
body='<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body><IsSecured xmlns="http://vendor.example/Services/UrlLocator" /></soap:Body></soap:Envelope>'
for _ in $(seq 1 120); do
  if ! kill -0 "$pid" 2>/dev/null; then
    echo "CommonService stand-in exited; see $log:" >&2
    cat "$log" >&2
    exit 1
  fi
  if curl -fsS -m 10 -o /dev/null -H 'Content-Type: text/xml; charset=utf-8' \
       -H 'SOAPAction: "http://vendor.example/Services/UrlLocator/IsSecured"' --data "$body" "$url" 2>/dev/null; then
    echo "$pid"
    exit 0
  fi
  sleep 0.5
done
echo "CommonService stand-in did not answer on $url; see $log" >&2
kill "$pid" 2>/dev/null || true
exit 1
