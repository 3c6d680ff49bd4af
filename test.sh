#!/bin/bash
# Builds both programs and runs GetUnfinished as its users do.
cd "$(dirname "$0")"
export LANG=C.UTF-8
dotnet build -v q src/GetUnfinished/GetUnfinished && dotnet build -v q stubs/SmartApi || exit 1
passed=0 failed=0
check()
{
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: $2"; fi
}
run() { mono src/GetUnfinished/GetUnfinished/bin/Debug/net48/GetUnfinished.exe; }
check "no Smart API" "$(run)" Timeout
mono stubs/SmartApi/bin/Debug/net48/SmartApi.exe stubs/SmartApi/orders.csv & pid=$!
trap 'kill $pid' EXIT
sleep 3
check "unfinished orders" "$(run)" "09:01:12,TXFL6,A0001,B,23100,2,委託成功
09:03:05,MXFL6,A0003,B,23080,3,部分成交
over"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
