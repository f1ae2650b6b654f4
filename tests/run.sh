#!/usr/bin/env bash
# Builds the solution, starts the program (./start.sh), runs the xunit tests under Mono with
# xunit.runner.console's net48 runner, stops what it started and prints "N passed, N failed".
set -u
top=$(cd "$(dirname "$0")/.." && pwd)
cd "$top"
# one run at a time on this machine: the program's ports are fixed
exec 9>/tmp/melnelin-tests.lock; flock 9; export MELNELIN_TEST_RUN=1
export MONO_IOMAP=all
dotnet build MELNELIN.sln -nologo -v q -nodeReuse:false 9>&- || exit 1
FRESH_DB=1 NOBUILD=1 ./start.sh 9>&- || { ./start.sh stop; exit 1; }
rm -f .run/tests.xml
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
mono "$runner" tests/bin/Debug/MELNELIN.Tests.dll -noshadow -xml .run/tests.xml "$@"
rc=$?
./start.sh stop
passed=$(grep -o 'result="Pass"' .run/tests.xml 2>/dev/null | wc -l)
failed=$(grep -o 'result="Fail"' .run/tests.xml 2>/dev/null | wc -l)
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
