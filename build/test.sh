#!/bin/bash
# The README's test command: builds the solution, then runs the xunit tests under Xvfb with Mono.
set -e
cd "$(dirname "$0")/.."
dotnet build SOLRANIX.ZM.sln -nologo -v:q
# scale stand-ins (stubs/scale): vendor libraries beside the tests, and the pty shim for the DH-PSX port
bash stubs/scale/build.sh tests/SOLRANIX.ZM.Tests/bin/Debug/net48
PTY_SHIM="$PWD/tests/SOLRANIX.ZM.Tests/bin/Debug/net48/libptyserial.so"
RUNNER=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
set +e
MONO_IOMAP=all xvfb-run -a env LD_PRELOAD="$PTY_SHIM" mono "$RUNNER" tests/SOLRANIX.ZM.Tests/bin/Debug/net48/SOLRANIX.ZM.Tests.dll -parallel none -noshadow -xml /tmp/solranix-tests.xml "$@"
RC=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as E
a = E.parse('/tmp/solranix-tests.xml').getroot().find('assembly')
print(f"tests: {a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $RC
