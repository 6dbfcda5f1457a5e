#!/usr/bin/env bash
# Builds every project and runs the tests under Mono with Xvfb; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build Parts.slnx -nologo -v q || exit 1
export MONO_IOMAP=all
export XDG_DATA_HOME=$(mktemp -d)
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
out=$(mktemp)
xvfb-run -a mono "$runner" Tests/bin/Debug/net48/Tests.dll -noshadow 2>&1 | tee "$out"
summary=$(grep -E 'Total: [0-9]+' "$out" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
[ "$((failed + errors))" -eq 0 ]
