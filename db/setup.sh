#!/usr/bin/env bash
# 安装并启动 MariaDB，建库 pethis 与用户 pethis/pethis（本机），建表 operate_log；可重复运行
set -e
cd "$(dirname "$0")"
if ! dpkg -s mariadb-server >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS pethis DEFAULT CHARSET utf8mb4;
  CREATE USER IF NOT EXISTS 'pethis'@'localhost' IDENTIFIED BY 'pethis';
  GRANT ALL ON pethis.* TO 'pethis'@'localhost';"
mariadb pethis < operate_log.sql
