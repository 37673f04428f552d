#!/usr/bin/env bash
# Runs a command with the stand-ins for Windows in place: the programs in stubs/bin first on PATH
# (this machine has a real shutdown), the Windows API libraries on LD_LIBRARY_PATH (built here
# when missing), the null sound device, the font stand-ins, MONO_IOMAP for the code's backslash
# paths, and the Windows environment variables the actions read. Usage: stubs/env.sh COMMAND [ARGS...]
set -e
stubs="$(cd "$(dirname "$0")" && pwd)"
lib="$stubs/lib"
# Without the stand-in, a run would reach this machine's real shutdown.
[ -x "$stubs/bin/shutdown" ] || { echo "env.sh: $stubs/bin/shutdown is missing" >&2; exit 1; }
if [ ! -f "$lib/libuser32.so" ] || [ "$stubs/winapi.c" -nt "$lib/libuser32.so" ]; then
    mkdir -p "$lib"
    gcc -shared -fPIC -o "$lib/libuser32.so" "$stubs/winapi.c"
    for name in kernel32 shell32 Shell32; do cp "$lib/libuser32.so" "$lib/lib$name.so"; done
fi
export PATH="$stubs/bin:$PATH"
export LD_LIBRARY_PATH="$lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all
export ALSA_CONFIG_PATH="$stubs/alsa-null.conf"
export FONTCONFIG_FILE="$stubs/fonts.conf"
export STUBS_LOG="${STUBS_LOG:-$HOME/stubs.log}"
export ProgramFiles="$stubs/ProgramFiles"
# Windows names its variables without regard to case; the code reads APPDATA and AppData.
export APPDATA="${XDG_CONFIG_HOME:-$HOME/.config}"
export AppData="$APPDATA"
export SystemRoot="${SystemRoot:-$HOME/Windows}"
exec "$@"
