#!/usr/bin/env python3
"""Stand-in for a DH-PSX electronic scale (stubs/scale, not part of the POS).

The DH-PSX is read by SOLRANIX.ZM.Device.WeighingDeviceDHPSX through System.IO.Ports.SerialPort.
On this machine the serial port is one end of a pseudo-terminal pair that this script opens;
it then writes the scale's frames to it: the weight in kg followed by a 4-character suffix,
e.g. "1.234kg\r\n" (the driver drops the last 4 characters and parses the rest).

usage: dhpsx_scale.py [--link PATH] [--weight KG] [--weight-file FILE] [--interval SEC]
  --link         make PATH a symlink to the pty device (point the POS's scale port at it)
  --weight       fixed weight to send (default 0.000)
  --weight-file  file holding the weight; read again before every frame (overrides --weight)
  --interval     seconds between frames (default 0.5)
The pty device path is printed on the first line of standard output.
"""
import argparse
import os
import sys
import termios
import time
import tty


def read_weight(args):
    if args.weight_file:
        try:
            with open(args.weight_file) as f:
                return float(f.read().strip() or "0")
        except (OSError, ValueError):
            return 0.0
    return args.weight


def main():
    parser = argparse.ArgumentParser(description="DH-PSX scale stand-in on a pseudo-terminal")
    parser.add_argument("--link")
    parser.add_argument("--weight", type=float, default=0.0)
    parser.add_argument("--weight-file")
    parser.add_argument("--interval", type=float, default=0.5)
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    path = os.ttyname(slave)
    if args.link:
        if os.path.lexists(args.link):
            os.remove(args.link)
        os.symlink(path, args.link)
    print(path, flush=True)

    try:
        while True:
            # keep one frame waiting at most, so the reader always gets a whole, fresh frame
            termios.tcflush(slave, termios.TCIFLUSH)
            os.write(master, ("%.3fkg\r\n" % read_weight(args)).encode("ascii"))
            time.sleep(args.interval)
    except KeyboardInterrupt:
        pass
    finally:
        if args.link and os.path.islink(args.link):
            os.remove(args.link)


if __name__ == "__main__":
    sys.exit(main())
