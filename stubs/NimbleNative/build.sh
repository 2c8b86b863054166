#!/bin/sh
# Builds the stand-in native SDK libraries (libNimbleCInterface.so, libNimblePlugin.so) with the machine's C compiler.
# Usage: stubs/NimbleNative/build.sh [output-dir]   (default: stubs/NimbleNative/bin)
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/bin}
cc=${CC:-cc}
mkdir -p "$out"
$cc -shared -fPIC -O2 -Wl,-soname,libNimbleCInterface.so -o "$out/libNimbleCInterface.so" "$here/NimbleCInterface.c"
$cc -shared -fPIC -O2 -Wl,-z,defs -o "$out/libNimblePlugin.so" "$here/NimblePlugin.c" -L"$out" -lNimbleCInterface -Wl,-rpath,'$ORIGIN'
