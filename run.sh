#!/bin/bash
# Starts the uploader the way its calling application would: ./run.sh OPTIONS PATH
# (for example ./run.sh -v -l clips.list). Builds if needed, writes the settings the installer
# would have written to the registry, starts the stand-ins the run needs and runs the program
# under Mono, inside xvfb-run when there is no display.
set -e
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/bin/YTUploader.exe" ] || "$here/build.sh"

export MONO_IOMAP=all
export MONO_REGISTRY_PATH=${MONO_REGISTRY_PATH:-$HOME/.ytuploader/registry}
app='SOFTWARE\Lorvolin\CNG\YTUploader'
regadd() { mono "$here/stubs/RegAdd/bin/RegAdd.exe" "$@"; }
regadd 'HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG' AppRootRegistryPath string "$app"

pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null; done' EXIT

if [ -n "$DISPLAY" ]; then
    mono "$here/bin/YTUploader.exe" "$@"
else
    xvfb-run -a mono "$here/bin/YTUploader.exe" "$@"
fi
