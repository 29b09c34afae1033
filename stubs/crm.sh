#!/usr/bin/env bash
# Stand-ins for the CRM's card server and the SMS gateway (stubs/CrmSmsServer) on 127.0.0.1.
# Usage: bash stubs/crm.sh start | stop | status
#   CRM_PORT (8091), BASE64_KEY, CRM_PWD, SMS_CO_ID, SMS_PWD: as in Web.config / the tests' App.config.
#   Messages the SMS gateway sends are recorded in .run/sms.log.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run="$here/../.run"
mkdir -p "$run"
CRM_PORT=${CRM_PORT:-8091}

case "${1:-}" in
start)
    "$0" stop
    exe="$here/CrmSmsServer/bin/Debug/CrmSmsServer.exe"
    [ -f "$exe" ] || dotnet build "$here/CrmSmsServer/CrmSmsServer.csproj" -v q -nologo >/dev/null
    setsid nohup mono "$exe" "$CRM_PORT" "${BASE64_KEY:-Wu8Crm26}" "${CRM_PWD:-crm-pass-01}" "${SMS_CO_ID:-SMS001}" "${SMS_PWD:-sms-pass-01}" \
        "$run/sms.log" > "$run/crm.log" 2>&1 &
    echo $! > "$run/crm.pid"
    for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$CRM_PORT") 2>/dev/null && break; sleep 0.2; done
    echo "CRM card server and SMS gateway stand-ins: http://127.0.0.1:$CRM_PORT/"
    ;;
status)
    [ -f "$run/crm.pid" ] && kill -0 "$(cat "$run/crm.pid")" 2>/dev/null
    ;;
stop)
    if [ -f "$run/crm.pid" ]; then kill "$(cat "$run/crm.pid")" 2>/dev/null || true; rm -f "$run/crm.pid"; fi
    ;;
*)
    echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
