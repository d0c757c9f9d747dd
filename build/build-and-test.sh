#!/bin/bash
# Builds the program and its tests, then runs the tests under Mono with xunit's net48 console runner.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/MineSched.Tests/MineSched.Tests.csproj -nologo -v q -clp:NoSummary
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out="$(mktemp)"
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/MineSched.Tests/bin/MineSched.Tests.dll -noshadow -parallel none | tee "$out"
status=${PIPESTATUS[0]}
set -e
# The runner's totals, as one closing line.
grep -aoE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -1 |
  awk -F'[:,] ' '{ printf "tests: %d passed, %d failed, %d skipped\n", $2-$4-$6-$8, $4+$6, $8 }'
exit $status
