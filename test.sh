#!/bin/bash
# Builds everything and runs every test under Mono inside xvfb-run (forms need a display),
# with a registry and a HOME of its own; ends with the line "N passed, N failed".
cd "$(dirname "$0")"
./build.sh || { echo "0 passed, 1 failed"; exit 1; }
export MONO_IOMAP=all
export MONO_REGISTRY_PATH=$(mktemp -d)
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# Mono keeps HKEY_CURRENT_USER below $HOME (~/.mono/registry): the tests get a HOME of their own,
# so that they leave the user's login and proxy settings alone.
test_home=$(mktemp -d)
export HOME=$test_home
log=$(mktemp)
xvfb-run -a mono "$runner" tests/YTUploader.Tests/bin/YTUploader.Tests.dll -noshadow -parallel none "$@" > "$log" 2>&1
cat "$log"
# Stand-ins a test started and could not stop (the run ended early) are stopped here.
pkill -P 1 -f "YTUploader.Tests/bin/../../../stubs/" 2>/dev/null
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
rm -rf "$log" "$MONO_REGISTRY_PATH" "$test_home"
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}
if [ "$total" = 0 ]; then failed=$((failed + 1)); fi
failed=$((failed + errors))
echo "$((total - failed > 0 ? total - failed : 0)) passed, $failed failed"
[ "$failed" = 0 ]
