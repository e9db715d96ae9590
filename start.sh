#!/usr/bin/env bash
# Starts DraveTor (build/DraveTor.UI/Debug/DraveTor.UI.exe) under Mono with its stand-ins: first the GT730 stick,
# plugged in with the points of TRACKFILE, then the vendor's web services on 127.0.0.1:3128. When the program ends,
# the stick is unplugged and the web services stop. Build first (./test.sh); the stick needs root.
#
#   ./start.sh TRACKFILE [PROGRAM ARGUMENTS]      # without a display: xvfb-run -a ./start.sh TRACKFILE
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
track=$(realpath "${1:?usage: ./start.sh TRACKFILE [PROGRAM ARGUMENTS]}")
plugged=$(mktemp)

# The stick stays plugged in while its standard input is open: this script holds it on descriptor 3.
exec 3> >(exec mono "$root/build/GT730/Debug/GT730.exe" "$track" > "$plugged")
stick=$!
bash "$root/stubs/WebServices/start.sh" 3128 &
web=$!
trap 'kill "$web" "$stick" 2>/dev/null; wait "$web" "$stick" 2>/dev/null; rm -f "$plugged"' EXIT

until grep -q ' on /dev/' "$plugged"; do
  kill -0 "$stick" 2>/dev/null || { echo "the GT730 stand-in did not start" >&2; exit 1; }
  sleep 0.2
done
cat "$plugged"

cd "$root/build/DraveTor.UI/Debug"
MONO_IOMAP=all MONO_THREADS_SUSPEND=coop mono DraveTor.UI.exe "${@:2}"
