#!/bin/bash
# The README's start command: builds the POS, starts the HQ stand-in (stubs/hqserver) and starts the
# POS in ./run (its Config/pos.ini, local DBs, logs and device port files live there).
set -e
cd "$(dirname "$0")/.."
dotnet build SOLRANIX.ZM.sln -nologo -v:q
bash stubs/scale/build.sh bin/Debug/net48
mkdir -p run/Config
[ -f run/Config/pos.ini ] || cp SOLRANIX.ZM.POS/Config/pos.ini run/Config/pos.ini
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
    python3 stubs/hqserver/hqserver.py --port 14330 --db run/hq.db --seed stubs/hqserver/seed.sql > run/hqserver.log 2>&1 &
    sleep 1
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/18092) 2>/dev/null; then
    python3 stubs/lhpay/lhpay_gateway.py --port 18092 --key test > run/lhpay.log 2>&1 &
fi
cd run
LD_PRELOAD="$PWD/../bin/Debug/net48/libptyserial.so" MONO_IOMAP=all exec mono ../bin/Debug/net48/SOLRANIX.ZM.POS.exe
