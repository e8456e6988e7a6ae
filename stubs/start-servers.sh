#!/bin/bash
# Starts the stand-in servers in the background: the broker host (https://localhost), the data
# server (https://localhost:8443, the feature master's DS1 row), the analytics service
# (https://localhost:8445, its ANALYTICSIP row), the market-data feed (localhost:22110) and the
# broker API with its sign-in (http://127.0.0.1:5780, out/BrokerApi.exe).
# Their certificate for "localhost" is made once a user, in ~/.config/terminal-stand-ins, so that
# every checkout serves the one that Mono's own store trusts (cert-sync); PIDs and logs go to
# stubs/.run. Servers it started before are stopped first.
# Returns once all five listen.
set -e
cd "$(dirname "$0")"
mkdir -p .run
./stop-servers.sh
cert=${XDG_CONFIG_HOME:-$HOME/.config}/terminal-stand-ins
mkdir -p "$cert"
exec 9>"$cert/lock"
flock 9
if ! openssl x509 -checkend 86400 -noout -in "$cert/server.crt" >/dev/null 2>&1; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj /CN=localhost \
        -addext subjectAltName=DNS:localhost -addext basicConstraints=critical,CA:FALSE \
        -addext extendedKeyUsage=serverAuth -keyout "$cert/server.key" -out "$cert/server.crt" 2>/dev/null
fi
# every start: the store keeps only the list it is given. It files a certificate by its subject,
# which a new one shares with the last, so the pass that adds the new one also takes it out again
# with the old; a second pass adds it to the emptied store.
cert-sync --quiet --user "$cert/server.crt"
cert-sync --quiet --user "$cert/server.crt"
exec 9>&-
for s in brokerhost dataserver analytics feed; do
    python3 $s/$s.py "$cert/server.crt" "$cert/server.key" >.run/$s.log 2>&1 &
    echo $! >.run/$s.pid
done
mono ../out/BrokerApi.exe >.run/BrokerApi.log 2>&1 &
echo $! >.run/BrokerApi.pid
for s in brokerhost dataserver analytics feed BrokerApi; do
    for i in $(seq 100); do
        grep -q "listening\|stand-in on" .run/$s.log && continue 2
        kill -0 "$(cat .run/$s.pid)" 2>/dev/null || break
        sleep 0.1
    done
    echo "$s did not start:" >&2; cat .run/$s.log >&2; exit 1
done
