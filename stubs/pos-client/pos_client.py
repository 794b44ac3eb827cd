#!/usr/bin/env python3
"""Stand-in for a POS program's side of the COM port.

Sends one Shtrih command frame to the emulated fiscal register and prints the reply:
ENQ; on NAK it sends STX LEN DATA LRC, waits for ACK, reads the reply frame STX LEN DATA LRC
and answers it with ACK. With --bad-lrc it sends a wrong LRC and prints what came back (NAK).

    pos_client.py /tmp/pos-side 13 1E 00 00 00     # beep (0x13), operator password 30
"""
import os
import select
import sys
import tty

STX, ENQ, ACK, NAK = 0x02, 0x05, 0x06, 0x15


def read(fd, n, timeout):
    data = b""
    while len(data) < n:
        if not select.select([fd], [], [], timeout)[0]:
            raise TimeoutError("no answer from the register (got %s)" % data.hex(" "))
        data += os.read(fd, n - len(data))
    return data


def lrc(body):
    value = 0
    for b in body:
        value ^= b
    return value


def read_frame(fd, timeout):
    if read(fd, 1, timeout)[0] != STX:
        raise ValueError("reply does not start with STX")
    length = read(fd, 1, timeout)[0]
    data = read(fd, length, timeout)
    if read(fd, 1, timeout)[0] != lrc(bytes([length]) + data):
        os.write(fd, bytes([NAK]))
        raise ValueError("bad LRC in the reply")
    os.write(fd, bytes([ACK]))
    return data


def main(argv):
    bad_lrc = "--bad-lrc" in argv
    args = [a for a in argv if a != "--bad-lrc"]
    if len(args) < 2:
        print(__doc__)
        return 2
    timeout = float(os.environ.get("POS_TIMEOUT", "5"))
    data = bytes.fromhex("".join(args[1:]))
    fd = os.open(args[0], os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    try:
        os.write(fd, bytes([ENQ]))
        answer = read(fd, 1, timeout)[0]
        if answer == ACK:
            print("pending reply:", read_frame(fd, timeout).hex(" "))
            os.write(fd, bytes([ENQ]))
            answer = read(fd, 1, timeout)[0]
        if answer != NAK:
            print("unexpected answer to ENQ: %02x" % answer)
            return 1
        body = bytes([len(data)]) + data
        os.write(fd, bytes([STX]) + body + bytes([lrc(body) ^ (0xFF if bad_lrc else 0)]))
        answer = read(fd, 1, timeout)[0]
        if answer != ACK:
            print("frame refused: %s" % ("NAK" if answer == NAK else "%02x" % answer))
            return 1 if not bad_lrc else 0
        reply = read_frame(fd, timeout)
        print("reply:", reply.hex(" "))
        code = 2 if reply[0] == 0xFF else 1  # extended commands: FF xx
        if len(reply) > code:
            print("command %s, error code %02x" % (reply[:code].hex(" "), reply[code]))
        return 0
    finally:
        os.close(fd)


if __name__ == "__main__":
    sys.exit(main(sys.argv[1:]))
