#!/usr/bin/env bash
# Stand-in for the tracking server, which is no part of this project: sends each line of standard
# input as one datagram to 127.0.0.1 on the port given (default 12000).
while IFS= read -r line; do
    printf '%s' "$line" > /dev/udp/127.0.0.1/"${1:-12000}"
done
