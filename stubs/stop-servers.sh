#!/bin/bash
# Stops the stand-in servers that start-servers.sh started, by the PIDs it wrote.
cd "$(dirname "$0")"
for f in .run/*.pid; do
    [ -f "$f" ] || continue
    pid=$(cat "$f")
    if grep -qs "$(basename "$f" .pid)\.\(py\|exe\)" /proc/$pid/cmdline; then
        kill "$pid"
        while kill -0 "$pid" 2>/dev/null; do sleep 0.1; done
    fi
    rm -f "$f"
done
exit 0
