from conftest import BASE, add_method, query, signed_out, submit

LIST = BASE + "shipping/shipping.aspx"


def test_sign_in_gate(admin):
    page = signed_out().get(LIST)
    assert "window.top.location.href='../login.aspx'" in page.text
    assert "GridView1" not in page.text
    assert "添加配送方式" in admin.get(LIST).text


def test_add_methods_are_listed(admin, site):
    add_method(admin, site, "顺丰'快递", "次日达\r\n全国", "5")
    add_method(admin, site, "邮政", "平邮")
    page = admin.get(LIST).text
    assert "顺丰'快递" in page
    assert "次日达<br/>全国" in page
    assert "邮政" in page
    assert query(site, "select shippingname, shippingpay from DB_Shipping where shippingname like '顺丰%'") == [("顺丰'快递", 5)]


def test_edit_method(admin, site):
    sid = add_method(admin, site, "申通", "第一行\r\n第二行", "3")
    url = BASE + "shipping/shipping_add.aspx?shippingid=%d" % sid
    form = admin.get(url)
    assert 'value="申通"' in form.text
    assert "第一行\n第二行</textarea>" in form.text
    done = submit(admin, form, {"shippingname": "申通快递", "shippingcontent": "改过", "shippingpay": "4.5", "ispay": "on",
                                "ImageButton1.x": "1", "ImageButton1.y": "1"})
    assert "window.location.href='shipping.aspx'" in done.text
    assert "申通快递" in admin.get(LIST).text
    assert query(site, "select shippingname, shippingcontent, shippingpay, ispay from DB_Shipping where shippingid=%d" % sid) == [("申通快递", "改过", 4.5, 1)]


def test_install_and_uninstall(admin, site):
    sid = add_method(admin, site, "圆通")
    uninstall = "shipping.aspx?action=uninstall&amp;shippingid=%d'>卸载" % sid
    assert "window.location.href='shipping.aspx'" in admin.get(LIST + "?action=install&shippingid=%d" % sid).text
    assert uninstall in admin.get(LIST).text
    assert query(site, "select flag from DB_Shipping where shippingid=%d" % sid) == [(1,)]
    admin.get(LIST + "?action=uninstall&shippingid=%d" % sid)
    page = admin.get(LIST).text
    assert uninstall not in page
    assert "shipping.aspx?action=install&amp;shippingid=%d" % sid in page
    assert query(site, "select flag from DB_Shipping where shippingid=%d" % sid) == [(0,)]
