#!/usr/bin/env bash
# Prepares the PostgreSQL database that hibernate.cfg.xml names: installs Debian's postgresql
# where it is missing, starts the local cluster, and creates the role and database "ecommerce"
# where they are missing. Run as root; safe to run again.
set -euo pipefail

if ! command -v pg_lsclusters >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi

read -r version cluster _ status _ < <(pg_lsclusters --no-header | head -n 1)
if [ "$status" != online ]; then
    pg_ctlcluster "$version" "$cluster" start
fi

sql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -tAc "$1"; }
if [ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'ecommerce'")" != 1 ]; then
    sql "CREATE ROLE ecommerce LOGIN PASSWORD 'ecommerce'"
fi
if [ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'ecommerce'")" != 1 ]; then
    sql "CREATE DATABASE ecommerce OWNER ecommerce"
fi
