#!/bin/sh
# Sets up the database of the center stand-in (SolvoriaCenter): database `solvoriacenter`, user
# center/center, the program's tables (002_MisaFen/sql/*.sql except seed.sql, the local program's
# seed) and center-seed.sql (the center's own rows). Idempotent. Needs MariaDB running and
# `mysql -uroot` working. Does not start the server (mono build/SolvoriaCenter.exe does).
set -e
here=$(cd "$(dirname "$0")" && pwd)
sql="$here/../../002_MisaFen/sql"
db="mysql -uroot --default-character-set=utf8mb4"
$db <<'SQL'
-- MySql.Data 6.9.12 cannot open a connection while SHOW COLLATION lists MariaDB 10.10+'s collations with a NULL id; this hides them (server-wide, until restart).
SET GLOBAL old_mode = IF(FIND_IN_SET('NO_NULL_COLLATION_IDS', @@global.old_mode), @@global.old_mode, CONCAT_WS(',', NULLIF(@@global.old_mode, ''), 'NO_NULL_COLLATION_IDS'));
CREATE DATABASE IF NOT EXISTS solvoriacenter DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'center'@'localhost' IDENTIFIED BY 'center';
CREATE USER IF NOT EXISTS 'center'@'127.0.0.1' IDENTIFIED BY 'center';
GRANT ALL ON solvoriacenter.* TO 'center'@'localhost', 'center'@'127.0.0.1';
SQL
$db solvoriacenter < "$sql/schema.sql"
for f in "$sql"/*.sql; do
  case "${f##*/}" in schema.sql|seed.sql) ;; *) $db solvoriacenter < "$f" ;; esac
done
$db solvoriacenter < "$here/center-seed.sql"
