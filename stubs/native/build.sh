#!/bin/sh
# Builds the native stand-ins libusb5100.so, libXRAY.so and libG3_DLL.so into the folder given (default: here);
# Mono finds lib<name>.so beside the exe. Usage: sh stubs/native/build.sh <folder of PrivoVan.exe>
set -e
src=$(cd "$(dirname "$0")" && pwd)
out=${1:-$src}
mkdir -p "$out"
for name in usb5100 XRAY G3_DLL; do
	gcc -shared -fPIC -O2 -Wall -o "$out/lib$name.so" "$src/$name.c" -lm -lpthread
done
