#!/usr/bin/env bash
# Builds every part and runs all the tests under Mono inside Xvfb; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all MONO_REGISTRY_PATH="$(mktemp -d)"
dotnet build TaldeRia.sln -nologo -v q || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
xvfb-run -a mono "$runner" tests/TaldeRia.Tests/bin/Debug/TaldeRia.Tests.dll -noappdomain -xml "$out" "$@"
rc=$?
passed=$(grep -o 'passed="[0-9]*"' "$out" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$out" | head -1 | tr -dc 0-9)
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
