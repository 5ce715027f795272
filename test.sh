#!/usr/bin/env bash
# Builds every part and runs all the tests under Mono inside Xvfb; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all MONO_REGISTRY_PATH="$(mktemp -d)"
dotnet build TaldeRia.sln -nologo -v q || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
# Mono's WinForms now and then dies natively (SIGSEGV) under Xvfb; a run that wrote no results
# is started again, twice at most.
for attempt in 1 2 3; do
  rm -f "$out"
  xvfb-run -a mono "$runner" tests/TaldeRia.Tests/bin/Debug/TaldeRia.Tests.dll -noappdomain -xml "$out" "$@"
  rc=$?
  [ -s "$out" ] && break
  echo "test run $attempt ended without results (exit $rc)"
done
passed=$(grep -o 'passed="[0-9]*"' "$out" 2>/dev/null | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$out" 2>/dev/null | head -1 | tr -dc 0-9)
[ -s "$out" ] || failed=1
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
