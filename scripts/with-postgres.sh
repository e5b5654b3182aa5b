#!/usr/bin/env bash
# Starts a throwaway PostgreSQL server on 127.0.0.1, exports PRODUCTS_DB, runs the given command,
# then stops and removes the server and exits with the command's status.
set -euo pipefail

find_bin() {
  local dir
  if command -v initdb >/dev/null 2>&1; then
    dirname "$(readlink -f "$(command -v initdb)")"
    return
  fi
  for dir in /usr/lib/postgresql/*/bin; do
    [ -x "$dir/initdb" ] && { echo "$dir"; return; }
  done
  return 1
}

if ! bin=$(find_bin); then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
  bin=$(find_bin)
fi

data=$(mktemp -d)
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
as_owner=()
if [ "$(id -u)" = 0 ]; then
  chown postgres "$data"
  as_owner=(runuser -u postgres --)
fi

cleanup() {
  "${as_owner[@]}" "$bin/pg_ctl" -D "$data/db" -m immediate stop >/dev/null 2>&1 || true
  rm -rf "$data"
}
trap cleanup EXIT

"${as_owner[@]}" "$bin/initdb" -D "$data/db" -U postgres -A trust >/dev/null
"${as_owner[@]}" "$bin/pg_ctl" -D "$data/db" -l "$data/log" -w \
  -o "-c listen_addresses=127.0.0.1 -p $port -k $data" start >/dev/null
"$bin/psql" -h 127.0.0.1 -p "$port" -U postgres -qc 'CREATE DATABASE products' postgres

export PRODUCTS_DB="Host=127.0.0.1;Port=$port;Username=postgres;Database=products"
status=0
"$@" || status=$?
exit "$status"
