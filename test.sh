#!/bin/bash
# Builds everything and runs every test under Mono inside xvfb-run (forms need a display),
# with a registry of its own; ends with the line "N passed, N failed".
cd "$(dirname "$0")"
./build.sh || { echo "0 passed, 1 failed"; exit 1; }
export MONO_IOMAP=all
export MONO_REGISTRY_PATH=$(mktemp -d)
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" tests/YTUploader.Tests/bin/YTUploader.Tests.dll -noshadow -parallel none "$@" > "$log" 2>&1
cat "$log"
# Stand-ins a test started and could not stop (the run ended early) are stopped here.
pkill -P 1 -f "YTUploader.Tests/bin/../../../stubs/" 2>/dev/null
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
rm -rf "$log" "$MONO_REGISTRY_PATH"
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}
if [ "$total" = 0 ]; then failed=$((failed + 1)); fi
failed=$((failed + errors))
echo "$((total - failed > 0 ? total - failed : 0)) passed, $failed failed"
[ "$failed" = 0 ]
