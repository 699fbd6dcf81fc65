#!/bin/sh
# Builds the native stand-ins into the folder given (default: here): libusb5100.so, libXRAY.so and libG3_DLL.so, which
# Mono finds beside the exe, and libptymodem.so, to preload (LD_PRELOAD) into mono when a serial port is a pty.
# Usage: sh stubs/native/build.sh <folder of PrivoVan.exe>
set -e
src=$(cd "$(dirname "$0")" && pwd)
out=${1:-$src}
mkdir -p "$out"
for name in usb5100 XRAY G3_DLL ptymodem; do
	gcc -shared -fPIC -O2 -Wall -o "$out/lib$name.so" "$src/$name.c" -lm -lpthread -ldl
done
