#!/bin/bash
# Builds the camera library stand-in and the loader stand-in with gcc into the program's folder
# (bin/) and beside the tests' copy of the program.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root="$here/../.."
mkdir -p "$root/bin"
gcc -shared -fPIC -O2 -o "$root/bin/libCameraConnect.so" "$here/CameraConnect.c"
gcc -shared -fPIC -O2 -o "$root/bin/libWinLoader.so" "$here/WinLoader.c" -ldl
if [ -d "$root/tests/YTUploader.Tests/bin" ]; then
    cp "$root/bin/libCameraConnect.so" "$root/bin/libWinLoader.so" "$root/tests/YTUploader.Tests/bin/"
fi
