#!/usr/bin/env python3
"""Stand-in for the Arduino: a device on a pseudo-terminal.

Prints the pseudo-terminal's path first, then every line the program sends. Holds 96 sensor bits
and 16 analog readings, set by lines on standard input ("s N 0|1", "a N V"), and sends them to the
program as "S ..." and "I ..." lines every 200 ms.
"""
import os
import select
import sys
import time
import tty

sensors = [0] * 96
analog = [0] * 16


def command(line):
    """Applies one standard-input line; a line that does not fit is reported and skipped."""
    words = line.split()
    try:
        kind, number, value = words[0], int(words[1]), int(words[2])
        if kind == "s" and 1 <= number <= 96 and value in (0, 1):
            sensors[number - 1] = value
        elif kind == "a" and 1 <= number <= 16 and 0 <= value <= 1023:
            analog[number - 1] = value
        else:
            raise ValueError
    except (ValueError, IndexError):
        print("? " + line.strip(), flush=True)


def main():
    master, slave = os.openpty()
    tty.setraw(slave)
    os.set_blocking(master, False)
    print(os.ttyname(slave), flush=True)
    received = b""
    commands = b""
    inputs = [master, sys.stdin]
    next_send = time.monotonic()
    while True:
        ready, _, _ = select.select(inputs, [], [], max(0.0, next_send - time.monotonic()))
        if master in ready:
            try:
                received += os.read(master, 4096)
            except BlockingIOError:
                pass
            while b"\n" in received:
                line, received = received.split(b"\n", 1)
                print(line.decode(errors="replace").strip("\r"), flush=True)
        if sys.stdin in ready:
            typed = os.read(sys.stdin.fileno(), 4096)
            if not typed:
                inputs.remove(sys.stdin)
            commands += typed
            while b"\n" in commands:
                line, commands = commands.split(b"\n", 1)
                if line.strip():
                    command(line.decode(errors="replace"))
        if time.monotonic() >= next_send:
            next_send += 0.2
            state = "S " + "".join(str(bit) for bit in sensors) + "\n"
            state += "I " + " ".join(str(value) for value in analog) + "\n"
            try:
                os.write(master, state.encode())
            except BlockingIOError:
                pass  # nobody reads the port yet: drop this round


if __name__ == "__main__":
    main()
