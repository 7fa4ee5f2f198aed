import os
import re
import shutil
import signal
import socket
import sqlite3
import subprocess
import time

import pytest
import requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
BASE = "http://127.0.0.1:8080/priretra/"


@pytest.fixture(scope="session")
def site(tmp_path_factory):
    """Starts the program the README's way from a copy of the tree, on a fresh database."""
    with socket.socket() as probe:
        if probe.connect_ex(("127.0.0.1", 8080)) == 0:
            pytest.fail("127.0.0.1:8080 is in use: stop the running program first")
    tree = tmp_path_factory.mktemp("tree")
    shutil.copytree(os.path.join(ROOT, "src"), tree / "src", ignore=shutil.ignore_patterns("shop.db", "obj"))
    for name in ("start.sh", "nginx.conf"):
        shutil.copy2(os.path.join(ROOT, name), tree / name)
    log = open(tree / "start.log", "w")
    proc = subprocess.Popen(["./start.sh"], cwd=tree, stdout=log, stderr=subprocess.STDOUT, start_new_session=True)
    try:
        for _ in range(120):
            try:
                if requests.get(BASE + "login.aspx", timeout=30).status_code == 200:
                    break
            except requests.ConnectionError:
                pass
            time.sleep(0.5)
        else:
            pytest.fail("the program did not answer: " + (tree / "start.log").read_text())
        yield str(tree / "src" / "App_Data" / "shop.db")
    finally:
        os.killpg(proc.pid, signal.SIGTERM)
        proc.wait()


def query(db, sql):
    with sqlite3.connect(db) as conn:
        return conn.execute(sql).fetchall()


def submit(session, page, fields):
    """Posts the form of a page back to its own address, with its hidden fields, as a browser does."""
    data = dict(re.findall(r'<input type="hidden" name="([^"]+)" id="[^"]*" value="([^"]*)"', page.text))
    data.update(fields)
    return session.post(page.url, data=data)


def signed_out():
    session = requests.Session()
    session.hooks["response"].append(lambda r, *args, **kwargs: setattr(r, "encoding", "utf-8"))
    return session


@pytest.fixture
def admin(site):
    session = signed_out()
    submit(session, session.get(BASE + "login.aspx"), {"Adminlogin": "admin", "Button1": "登录"})
    return session


def add_method(session, db, name, content="", pay="0"):
    page = session.get(BASE + "shipping/shipping_add.aspx")
    submit(session, page, {"shippingname": name, "shippingcontent": content, "shippingpay": pay,
                           "payban": "1.0", "author": "测试", "ImageButton1.x": "1", "ImageButton1.y": "1"})
    return query(db, "select max(shippingid) from DB_Shipping")[0][0]
