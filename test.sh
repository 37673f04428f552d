#!/usr/bin/env bash
# Builds the scheduler and its tests, then runs the tests under Mono in Xvfb with the stand-ins
# from stubs/ in place, in a HOME of their own (settings, tasks and the Mono registry never touch
# the user's). Arguments go to dotnet test.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$here/tests/Scheduler.Tests.csproj" -nologo -v quiet
export DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}"
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
HOME="$(mktemp -d)"
export HOME
trap 'rm -rf "$HOME"' EXIT
xvfb-run -a "$here/stubs/env.sh" dotnet test "$here/tests/Scheduler.Tests.csproj" --no-build -nologo "$@"
