#!/usr/bin/env python3
"""Stand-in for a receipt printer on a serial port: reads the far end of a pseudo-terminal pair
(stubs/serial-ioctl/pty-pair.sh), keeps every byte it receives and answers as the device would.

    printer_capture.py escpos /tmp/printer-side /tmp/escpos.bin           # ESC/POS printer
    printer_capture.py shtrih /tmp/printer-side /tmp/shtrih.txt           # Shtrih fiscal register used as a printer
    printer_capture.py escpos tcp:59150 /tmp/usb.bin                      # ESC/POS device behind the USB or POS for .NET stand-in

A port "tcp:N" listens on 127.0.0.1:N instead (the device behind stubs/LibUsbDotNet and
stubs/Microsoft.PointOfService), one connection at a time. SIGUSR1 switches the paper off and on.

escpos: appends the raw bytes to OUT and answers the real-time status queries DLE EOT 1..4 with a
status byte made from its state (online, cover closed, paper present unless --no-paper, drawer open after
ESC p), the presenter printer's full status DLE EOT 20 with 6 bytes (10 0F, paper, user, recoverable and
unrecoverable errors) and the paper sensors ESC v with 1 byte.
shtrih: answers the Shtrih protocol (ENQ -> NAK, STX LEN DATA LRC -> ACK and a reply frame), appends
one line per command frame to OUT ("17 1e000000 01 | text"), and answers each command from its state:
status 0x10 (paper flags, --no-paper clears them), font parameters 0x26, table 0x1F, print, feed, cut,
graphics and drawer commands with the operator number; an unknown command gets error 0x37, a wrong
operator password (--password) error 0x4F. Runs until killed.
"""
import argparse
import os
import select
import signal
import socket
import tty

STX, ENQ, ACK, NAK, DLE, EOT, ESC = 0x02, 0x05, 0x06, 0x15, 0x10, 0x04, 0x1B
PRINT_TEXT = {0x12: 6, 0x17: 6, 0x2F: 7}          # command -> offset of the text in the frame data
OPERATOR_ONLY = {0x12, 0x13, 0x17, 0x25, 0x28, 0x29, 0x2F, 0xB0, 0xC0, 0xC1, 0xC2, 0xC3, 0xC4, 0xC5}


def read(fd, n, timeout):
    data = b""
    while len(data) < n:
        if not select.select([fd], [], [], timeout)[0]:
            return None
        data += os.read(fd, n - len(data))
    return data


def lrc(body):
    value = 0
    for b in body:
        value ^= b
    return value


class Shtrih:
    def __init__(self, args, out):
        self.args, self.out = args, out
        self.drawer_open = False

    def flags(self):
        flags = 0x0002 | 0x0080 | 0x0200          # check tape roll, optical sensor sees the roll, lever down
        if self.args.no_paper:
            flags &= ~(0x0002 | 0x0080)
        if self.drawer_open:
            flags |= 0x0800
        return flags

    def answer(self, data):
        cmd = data[0]
        password = int.from_bytes(data[1:5], "little") if len(data) >= 5 else None
        if self.args.password is not None and password != self.args.password:
            return bytes([cmd, 0x4F])
        operator = bytes([30])
        if cmd == 0x10:
            return bytes([cmd, 0]) + operator + self.flags().to_bytes(2, "little") + bytes([4, 0]) + bytes(6) + bytes(3)
        if cmd == 0x26:
            return bytes([cmd, 0]) + (384).to_bytes(2, "little") + bytes([12, 24, 7])
        if cmd == 0x1F:
            return bytes([cmd, 0, 1])
        if cmd in (0x12, 0x17, 0x2F) and self.args.no_paper:
            return bytes([cmd, 0x6B])
        if cmd == 0x28:
            self.drawer_open = True
        if cmd in OPERATOR_ONLY:
            return bytes([cmd, 0]) + operator
        return bytes([cmd, 0x37])

    def record(self, data):
        line = "%02x %s" % (data[0], data[1:].hex())
        if data[0] in PRINT_TEXT:
            line += " | " + data[PRINT_TEXT[data[0]]:].rstrip(b"\0").decode("cp1251", "replace")
        self.out.write(line + "\n")
        self.out.flush()
        print(line, flush=True)

    def serve(self, fd):
        while True:
            first = read(fd, 1, None)
            if first[0] == ENQ:
                os.write(fd, bytes([NAK]))
                continue
            if first[0] != STX:
                continue
            length = read(fd, 1, 1)
            body = read(fd, length[0] + 1, 1) if length else None
            if body is None:
                continue
            data, check = body[:-1], body[-1]
            if lrc(length + data) != check:
                os.write(fd, bytes([NAK]))
                continue
            os.write(fd, bytes([ACK]))
            self.record(data)
            reply = self.answer(data)
            frame = bytes([len(reply)]) + reply
            os.write(fd, bytes([STX]) + frame + bytes([lrc(frame)]))
            read(fd, 1, 1)                         # ACK from the host


class EscPos:
    def __init__(self, args, out):
        self.args, self.out = args, out
        self.tail = b""
        self.drawer_open = False

    def status(self, n):
        value = 0x12                               # fixed bits 1 and 4
        if n == 1 and self.drawer_open:
            value |= 0x04                          # drawer kick-out connector
        if n == 4 and self.args.no_paper:
            value |= 0x6C                          # near end and end sensors
        if n == 2 and self.args.no_paper:
            value |= 0x20                          # stopped by paper end
        return bytes([value])

    def full_status(self):
        paper = 0x05 if self.args.no_paper else 0  # paper out, near paper end
        return bytes([0x10, 0x0F, paper, 0, 0, 0])

    def serve(self, fd):
        while True:
            data = os.read(fd, 4096)
            if not data:
                return
            self.out.write(data)
            self.out.flush()
            stream = self.tail + data
            for i in range(len(stream) - 1):
                pair = stream[i:i + 2]
                if pair == bytes([DLE, EOT]) and len(self.tail) <= i + 2 < len(stream):
                    n = stream[i + 2]
                    os.write(fd, self.full_status() if n == 20 else self.status(n))
                elif i + 1 < len(self.tail):
                    continue
                elif pair == bytes([ESC, 0x76]):
                    os.write(fd, bytes([0x0F if self.args.no_paper else 0]))
                elif pair == bytes([ESC, 0x70]):
                    self.drawer_open = True
            self.tail = stream[-2:]


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("protocol", choices=["escpos", "shtrih"])
    parser.add_argument("port", help="far end of the pseudo-terminal pair")
    parser.add_argument("out", help="file that keeps what the printer received")
    parser.add_argument("--no-paper", action="store_true", help="report that the paper has run out")
    parser.add_argument("--password", type=int, help="operator password the Shtrih device accepts (any if not given)")
    args = parser.parse_args()
    signal.signal(signal.SIGUSR1, lambda *_: setattr(args, "no_paper", not args.no_paper))
    with open(args.out, "ab" if args.protocol == "escpos" else "a") as out:
        device = (EscPos if args.protocol == "escpos" else Shtrih)(args, out)
        if args.port.startswith("tcp:"):
            server = socket.create_server(("127.0.0.1", int(args.port[4:])))
            while True:
                connection, _ = server.accept()
                with connection:
                    device.serve(connection.fileno())
        fd = os.open(args.port, os.O_RDWR | os.O_NOCTTY)
        tty.setraw(fd)
        device.serve(fd)


if __name__ == "__main__":
    main()
