#!/bin/bash
# Stand-in for SQL Server: starts MariaDB on this machine, unless it runs already, and loads
# comptabilite.mariadb.sql into it.
set -e
cd "$(dirname "$0")"
if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe > /dev/null 2>&1 &)
    for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql --default-character-set=utf8mb4 < comptabilite.mariadb.sql
