#!/usr/bin/env python3
# Stand-in for a rate controller (Raven SCS or MicroTrak) on a serial port: a pseudo-terminal instead of the device.
# Usage: controller-sim.py COMPORT raven|microtrak [rate=25.0] [target=25.0] [sections=7] [main=1] [version=047] [interval=1]
# Makes a pseudo-terminal and links it as COM<COMPORT> in the current folder (the program's working folder, where
# Mono opens "COM<n>") and, when allowed, as /dev/ttySCOM<COMPORT> (so SerialPort.GetPortNames lists it); prints the
# pseudo-terminal path as its first output line. Every interval seconds it writes the lines the program parses:
#   raven:     $R<version>,AR,<rate>  and  $R<version>,C1,<status1>,<status2>  (status bytes with bit 7 set:
#              status1 bits 0-6 = sections 1-7, status2 bit 0 = section 8, bit 3 = rate 1)
#   microtrak: D,<target*10>,<rate*10>,0,0,0,0,<sections>,<action>,  (action bit 1 = main off, bit 2 = automatic)
# and prints (as hex and text) whatever the program sends to the controller.
import os
import select
import signal
import sys
import time
import tty


def main():
    if len(sys.argv) < 3 or sys.argv[2] not in ("raven", "microtrak"):
        print(__doc__ or "usage: controller-sim.py COMPORT raven|microtrak [name=value ...]", file=sys.stderr)
        sys.exit(2)
    comport = sys.argv[1]
    device = sys.argv[2]
    opts = {"rate": "25.0", "target": "25.0", "sections": "7", "main": "1", "version": "047", "interval": "1"}
    for arg in sys.argv[3:]:
        name, _, value = arg.partition("=")
        opts[name] = value
    rate = float(opts["rate"])
    target = float(opts["target"])
    sections = int(opts["sections"], 0) & 0xFF
    mainon = opts["main"] == "1"
    interval = float(opts["interval"])

    signal.signal(signal.SIGTERM, lambda signum, frame: sys.exit(0))
    master, slave = os.openpty()
    tty.setraw(slave)
    path = os.ttyname(slave)
    links = ["COM" + comport, "/dev/ttySCOM" + comport]
    made = []
    for link in links:
        try:
            if os.path.lexists(link):
                os.remove(link)
            os.symlink(path, link)
            made.append(link)
        except OSError:
            pass
    print(path, flush=True)

    if device == "raven":
        ver = opts["version"]
        status1 = 0x80 | (sections & 0x7F if mainon else 0)
        status2 = 0x80 | 0x08 | ((sections >> 7) & 0x01 if mainon else 0)
        lines = [("$R%s,AR,%.1f\r\n" % (ver, rate)).encode("latin-1"),
                 ("$R%s,C1," % ver).encode("latin-1") + bytes([status1, 0x2C, status2]) + b"\r\n"]
    else:
        action = 4 | (0 if mainon else 2)
        lines = [("D,%d,%d,0,0,0,0,%d,%d,\r\n" % (round(target * 10), round(rate * 10), sections, action)).encode("latin-1")]

    try:
        next_send = 0.0
        while True:
            now = time.time()
            if now >= next_send:
                for line in lines:
                    os.write(master, line)
                next_send = now + interval
            ready, _, _ = select.select([master], [], [], max(0.0, next_send - time.time()))
            if ready:
                data = os.read(master, 1024)
                if data:
                    print("received: " + data.hex(" ") + "  " + repr(data.decode("latin-1")), flush=True)
    except (KeyboardInterrupt, SystemExit):
        pass
    finally:
        for link in made:
            try:
                os.remove(link)
            except OSError:
                pass


if __name__ == "__main__":
    main()
