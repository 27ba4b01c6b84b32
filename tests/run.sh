#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono in Xvfb; ends with "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build TaskTracker.sln -nologo -v q
runner="$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -name xunit.console.exe -path '*net48*' | head -n 1)"
out="$(mktemp)"
set +e
xvfb-run -a mono "$runner" tests/TaskTracker.Tests/bin/Debug/net48/TaskTracker.Tests.dll -noappdomain "$@" 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
line="$(grep -E 'Total: [0-9]+' "$out" | tail -n 1)"
[ -n "$line" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
