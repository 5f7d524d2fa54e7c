#!/bin/bash
# Builds the program, its stand-ins (stubs/) and the tests: every project file, then every
# stand-in's own build.sh (the native ones).
set -e
cd "$(dirname "$0")"
for project in YTUploader.csproj stubs/*/*.csproj tests/*/*.csproj; do
    [ -f "$project" ] || continue
    dotnet build "$project" -nologo -v q "-clp:ErrorsOnly;NoSummary"
done
for script in stubs/*/build.sh; do
    [ -f "$script" ] || continue
    bash "$script"
done
