#!/bin/bash
# stubs/scale/build.sh OUTDIR - builds the native parts of the scale stand-ins (not part of the POS)
# into OUTDIR, normally the folder of SOLRANIX.ZM.POS.exe (Mono finds libSensorDll.so / libPS1DLL.so
# there for DllImport("SensorDll.dll") / ("PS1DLL.dll")):
#   libSensorDll.so, libPS1DLL.so  DJ-OS2X / DJ-PS1 vendor libraries (scale_dll.c)
#   libptyserial.so                LD_PRELOAD shim so SerialPort opens a pty (ptyserial.c, DH-PSX)
set -e
out=${1:-.}
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$out"
gcc -shared -fPIC -O2 -o "$out/libSensorDll.so" "$here/scale_dll.c" -lpthread
gcc -shared -fPIC -O2 -o "$out/libPS1DLL.so" "$here/scale_dll.c" -lpthread
gcc -shared -fPIC -O2 -o "$out/libptyserial.so" "$here/ptyserial.c" -ldl
