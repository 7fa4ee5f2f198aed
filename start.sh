#!/bin/bash
# 启动：没有数据库时从 shop.sql 建库，再起 fastcgi-mono-server4 和 nginx（前台），在 http://127.0.0.1:8080/priretra/login.aspx
cd "$(dirname "$0")"
[ -f src/App_Data/shop.db ] || sqlite3 src/App_Data/shop.db < src/App_Data/shop.sql
mkdir -p tmp
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap "kill $!" EXIT
nginx -p "$PWD" -c nginx.conf
