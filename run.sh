#!/usr/bin/env bash
# Starts the scheduler under Mono with the stand-ins from stubs/ in place, building it first when
# its sources are newer than the exe. Arguments go to the program (/minimized, -PostInstall PATH,
# -PostUninstall). Without a display, run it as: xvfb-run -a ./run.sh
set -e
here="$(cd "$(dirname "$0")" && pwd)"
exe="$here/src/bin/Debug/net48/Scheduler.exe"
if [ ! -f "$exe" ] || [ -n "$(find "$here/src" "$here/stubs/WMPLib" -type f -newer "$exe" ! -path '*/bin/*' ! -path '*/obj/*' | head -n 1)" ]; then
    dotnet build "$here/src/Scheduler.csproj" -nologo -v quiet
fi
# The About tab starts the updater from the application data folder.
appdata="${XDG_CONFIG_HOME:-$HOME/.config}/PC Cleanup Scheduler"
mkdir -p "$appdata"
cp "$here/stubs/app_updater.exe" "$appdata/"
# The vendor's server stand-in; VENDOR_NEW_VERSION above 1.8 makes it offer an update.
port="${VENDOR_PORT:-8642}"
python3 "$here/stubs/vendor_server.py" "$port" "${VENDOR_NEW_VERSION:-1.8}" "${VENDOR_UPDATE_FILE:-$exe}" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
export http_proxy="http://127.0.0.1:$port"
"$here/stubs/env.sh" mono "$exe" "$@"
