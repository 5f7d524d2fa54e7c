#!/bin/bash
# Starts the uploader the way its calling application would: ./run.sh OPTIONS PATH
# (for example ./run.sh -v -l clips.list). Builds if needed, writes the settings the installer
# would have written to the registry, starts the stand-ins the run needs and runs the program
# under Mono, inside xvfb-run when there is no display.
set -e
here=$(cd "$(dirname "$0")" && pwd)
for built in bin/YTUploader.exe bin/libCameraConnect.so stubs/RegAdd/bin/RegAdd.exe stubs/VideoService/bin/VideoService.exe \
             stubs/SceneEditor/bin/SceneEditor.exe stubs/Previewer/bin/Previewer.exe; do
    [ -f "$here/$built" ] || { "$here/build.sh"; break; }
done

export MONO_IOMAP=all
export MONO_REGISTRY_PATH=${MONO_REGISTRY_PATH:-$HOME/.ytuploader/registry}
app='SOFTWARE\Lorvolin\CNG\YTUploader'
regadd() { mono "$here/stubs/RegAdd/bin/RegAdd.exe" "$@"; }
regadd 'HKEY_LOCAL_MACHINE\SOFTWARE\Lorvolin\CNG' AppRootRegistryPath string "$app"

pids=()
trap 'for p in "${pids[@]}"; do kill "$p" 2>/dev/null; done' EXIT

# The scene editor's and the previewer's stand-ins: the programs the installer's settings name.
regadd "HKEY_LOCAL_MACHINE\\$app\\Settings" SceneEditorPath string "$here/stubs/SceneEditor/bin/SceneEditor.exe"
regadd "HKEY_LOCAL_MACHINE\\$app\\Settings" PreviewerPath string "$here/stubs/Previewer/bin/Previewer.exe"

# The video-sharing service's stand-in (YT_SERVICE=off leaves it stopped): its accounts and
# categories are the files in stubs/VideoService/, the uploads land below $YT_SERVICE_DIR.
service_port=${YT_SERVICE_PORT:-18080}
regadd "HKEY_LOCAL_MACHINE\\$app\\YouTube\\Settings" ServiceURL string "http://127.0.0.1:$service_port/"
if [ "${YT_SERVICE:-on}" != off ]; then
    mono "$here/stubs/VideoService/bin/VideoService.exe" "$service_port" "${YT_SERVICE_DIR:-$HOME/.ytuploader/service}" &
    service_pid=$!
    pids+=($service_pid)
    until (exec 3<>"/dev/tcp/127.0.0.1/$service_port") 2>/dev/null; do
        kill -0 "$service_pid"
        sleep 0.2
    done
fi

if [ -n "$DISPLAY" ]; then
    mono "$here/bin/YTUploader.exe" "$@"
else
    xvfb-run -a mono "$here/bin/YTUploader.exe" "$@"
fi
