#!/usr/bin/env bash
# Installs MariaDB when it is missing, starts it on localhost, makes the test database manager_test
# afresh with src/Model/schema.sql, builds the whole solution and runs the tests. Run it as root.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mariadbd >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server
fi
mysqladmin ping >/dev/null 2>&1 || service mariadb start

mariadb -e "DROP DATABASE IF EXISTS manager_test; CREATE DATABASE manager_test CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'manager'@'localhost' IDENTIFIED BY 'manager';
    GRANT ALL ON manager_test.* TO 'manager'@'localhost';"
mariadb manager_test < src/Model/schema.sql

export MANAGER_DB="Server=localhost;Database=manager_test;User ID=manager;Password=manager"
dotnet build Manager.sln
dotnet test Manager.sln --no-build
