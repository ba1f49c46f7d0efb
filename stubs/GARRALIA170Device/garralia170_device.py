#!/usr/bin/env python3
"""Plain stand-in for a GARRALIA170 (IXVILIO) instrument on a serial line -- not the device.

It answers the commands RentaZo's IXVILIO link sends (IXVILIO/RS485.cs, GARRALIA170Communication.cs)
on one end of a pseudo-terminal pair, the program being given the other end as its port:

    socat -d -d pty,raw,echo=0,link=/tmp/g170a pty,raw,echo=0,link=/tmp/g170b &
    python3 stubs/GARRALIA170Device/garralia170_device.py /tmp/g170b

Commands end with a carriage return; replies end with "OK" (or "ERR" for a command it refuses)
and a line break:
  SERNUM                  -> "<serial> OK"
  CLOCKREG a v / a        -> "OK" / "0x<register> OK"
  UPLOAD 3 0x<len> 0x<crc> -> "OK", then reads <len> bytes of survey file and answers ACK (0x06)
                             when length and CRC-16/CCITT (start 0xFFFF) match, NAK (0x15) if not
  DOWNLOAD                -> " <len:7 hex> <crc:4 hex> OK", then on the program's ACK sends the file:
                             the uploaded route and point frames, one measure frame per point, 0x1A
  ERASE                   -> "OK" (forgets the survey); EOT (0x04) -> ACK; empty line -> "OK"
It keeps the uploaded survey in memory only, makes up one reading per point (sensor type 18,
20 + the point's memory number, taken now) and never executes anything on this machine.
"""
import datetime
import os
import select
import sys
import tty

SERIAL = 170000042
SENSOR_TYPE = 18          # DM sensor 18: Ultrawave low power compression, soft id 0x0209
ACK, NAK, EOT, EOF_MARK = 0x06, 0x15, 0x04, 0x1A
FRAME = 15                # route and point frames (IXVILIO/DLFrames/RouteFrame.cs, PointFrame.cs)
TIMEOUT = 10.0


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) if crc & 0x8000 else crc << 1
            crc &= 0xFFFF
    return crc


def read_exactly(fd, n):
    data = b""
    while len(data) < n:
        if not select.select([fd], [], [], TIMEOUT)[0]:
            return None
        data += os.read(fd, n - len(data))
    return data


def measure_frame(route, mem, value, when):
    """12 bytes as MeasureFrame's writing constructor lays them out (sensor types other than 21)."""
    raw = int(round((value + 50) * 10))            # read back as raw / 10 - 50
    secs = int((when - datetime.datetime(1970, 1, 1)).total_seconds())
    return bytes([0xA0 | ((mem >> 5) & 0x1F), (mem & 0x1F) << 3, route & 0x7F, SENSOR_TYPE,
                  0, 0, (raw >> 8) & 0x1F, raw & 0xFF]) + secs.to_bytes(4, "big")


def download_file(survey):
    frames = [survey[i:i + FRAME] for i in range(0, len(survey), FRAME)]
    now = datetime.datetime.now().replace(microsecond=0)
    measures = b""
    for f in frames:
        if f[0] & 0xC0 == 0x40:                    # point frame: memory number, route
            mem = ((f[0] << 8 | f[1]) >> 3) & 0x3FF
            measures += measure_frame(f[2] & 0x7F, mem, 20.0 + mem, now)
    return survey + measures + bytes([EOF_MARK])


def answer(fd, line, state):
    words = line.split()
    if not words:
        return b"OK\r\n"
    cmd = words[0]
    if cmd == "SERNUM":
        return b"%d OK\r\n" % SERIAL
    if cmd == "CLOCKREG" and len(words) == 3:
        state["clock"][int(words[1])] = int(words[2])
        return b"OK\r\n"
    if cmd == "CLOCKREG" and len(words) == 2:
        return b"0x%02X OK\r\n" % state["clock"].get(int(words[1]), 0)
    if cmd == "ERASE":
        state["survey"] = b""
        return b"OK\r\n"
    if cmd == "UPLOAD" and len(words) == 4:
        length, crc = int(words[2], 16), int(words[3], 16)
        os.write(fd, b"OK\r\n")
        data = read_exactly(fd, length)
        if data is None or crc16(data) != crc:
            return bytes([NAK])
        state["survey"] = data
        return bytes([ACK])
    if cmd == "DOWNLOAD":
        if not state["survey"]:
            return b" 0000000 0000 OK\r\n"
        data = download_file(state["survey"])
        os.write(fd, b" %07X %04X OK\r\n" % (len(data), crc16(data)))
        go = read_exactly(fd, 1)
        if go and go[0] == ACK:
            os.write(fd, data)
        return b""
    return b"ERR\r\n"


def main():
    fd = os.open(sys.argv[1] if len(sys.argv) > 1 else "/tmp/g170b", os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    state = {"survey": b"", "clock": {}}
    line = b""
    while True:
        try:
            data = os.read(fd, 256)
        except OSError:                            # the other end of the line is gone
            return
        for b in data:
            if b == EOT:
                os.write(fd, bytes([ACK]))
            elif b == 0x0D:
                reply = answer(fd, line.decode("ascii", "replace"), state)
                line = b""
                if reply:
                    os.write(fd, reply)
            elif b != 0x0A:
                line += bytes([b])


if __name__ == "__main__":
    main()
