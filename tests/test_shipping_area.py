import re

from conftest import BASE, add_method, query, signed_out, submit

SAVE = {"ImageButton1.x": "1", "ImageButton1.y": "1"}


def areas(session, sid):
    return session.get(BASE + "shipping/shipping_area.aspx?shippingid=%d" % sid)


def options(page, name):
    return re.findall(r'value="(\d+)">([^<]+)<', re.search(r'name="%s".*?</select>' % name, page.text, re.S).group(0))


def add_area(session, sid, name):
    form = session.get(BASE + "shipping/shipping_areadd.aspx?shippingid=%d" % sid)
    submit(session, form, dict(SAVE, areaname=name, Ddl_AreaOne="1"))


def test_list_shows_only_the_methods_areas(admin, site):
    sid = add_method(admin, site, "韵达")
    other = add_method(admin, site, "中通")
    add_area(admin, sid, "江浙沪")
    add_area(admin, other, "京津冀")
    page = areas(admin, sid).text
    assert "江浙沪" in page and "京津冀" not in page
    assert "shipping_areadd.aspx?shippingid=%d" % sid in page
    assert 'onclick="SelectAll(this.checked)"' in page


def test_add_area_through_the_region_lists(admin, site):
    sid = add_method(admin, site, "德邦")
    assert "window.top.location.href='../login.aspx'" in signed_out().get(BASE + "shipping/shipping_areadd.aspx?shippingid=%d" % sid).text
    query(site, "insert into DB_Area (area, parentid, typeid) values ('Tai''an', 5, 3)")
    form = admin.get(BASE + "shipping/shipping_areadd.aspx?shippingid=%d" % sid)
    assert "subcat1[0] = new Array('3','南京','6');" in form.text
    assert "new Array('5','Tai\\u0027an'," in form.text
    assert options(form, "Ddl_AreaOne")[0] == ("0", "请选择")
    # down to the third level: 华东 / 江苏 / 南京
    form = submit(admin, form, {"areaname": "南京", "Ddl_AreaOne": "1", "Ddl_AreaTwo": "3", "Ddl_AreaThree": "6", "Ddl_AreaFour": "0", "Button1": "添加"})
    assert 'name="area$0" value="南京"' in form.text
    # nothing below the first level chosen: 华北 itself
    form = submit(admin, form, {"areaname": "南京", "Ddl_AreaOne": "2", "Ddl_AreaTwo": "0", "Ddl_AreaThree": "0", "Ddl_AreaFour": "0", "Button1": "添加"})
    assert 'name="area$1" value="华北"' in form.text
    assert options(form, "Ddl_AreaTwo") == [("0", "请选择"), ("5", "河北")]
    # lower lists that post nothing count as 请选择: 华东 itself
    form = submit(admin, form, {"Ddl_AreaOne": "1", "Button1": "添加"})
    assert 'name="area$2" value="华东"' in form.text
    done = submit(admin, form, dict(SAVE, areaname="南京", price1="10", price2="abc", price3="2.5", price4="", price5="1", **{"area$0": "南京"}))
    assert "shipping_area.aspx?shippingid=%d" % sid in done.text
    assert "<td>南京</td><td>南京</td>" in areas(admin, sid).text
    assert query(site, "select price1, price2, price3, price4, price5, area from DB_Shippingarea where shippingid=%d" % sid) == [(10, None, 2.5, None, 1, "南京")]


def test_edit_area(admin, site):
    sid = add_method(admin, site, "天天")
    form = admin.get(BASE + "shipping/shipping_areadd.aspx?shippingid=%d" % sid)
    form = submit(admin, form, {"Ddl_AreaOne": "1", "Ddl_AreaTwo": "4", "Ddl_AreaThree": "8", "Ddl_AreaFour": "11", "Button1": "添加"})
    submit(admin, form, dict(SAVE, areaname="杭州", price1="8", **{"area$0": "西湖区"}))
    aid = query(site, "select areaid from DB_Shippingarea where shippingid=%d" % sid)[0][0]
    form = admin.get(BASE + "shipping/shipping_areadd.aspx?shipareaid=%d" % aid)
    assert 'value="杭州"' in form.text and 'id="price1" type="text" value="8"' in form.text
    assert 'name="area$0" checked="checked" value="西湖区"' in form.text
    done = submit(admin, form, dict(SAVE, areaname="浙江", price1="9", price2="1"))
    assert "window.location.href='shipping_area.aspx?shippingid=%d'" % sid in done.text
    assert query(site, "select areaname, price1, price2, area from DB_Shippingarea where areaid=%d" % aid) == [("浙江", 9, 1, "")]


def test_delete_one_area(admin, site):
    sid = add_method(admin, site, "宅急送")
    for name in ("甲区", "乙区"):
        add_area(admin, sid, name)
    page = submit(admin, areas(admin, sid), {"__EVENTTARGET": "GridView1", "__EVENTARGUMENT": "Delete$0"})
    assert "甲区" not in page.text and "乙区" in page.text
    assert query(site, "select areaname from DB_Shippingarea where shippingid=%d" % sid) == [("乙区",)]


def test_delete_ticked_areas(admin, site):
    sid = add_method(admin, site, "百世")
    for name in ("一区", "二区", "三区"):
        add_area(admin, sid, name)
    page = areas(admin, sid)
    assert "return CheckSelect(true,&#39;del&#39;);" in page.text
    done = submit(admin, page, dict(SAVE, **{"GridView1$ctl02$CheckBox1": "on", "GridView1$ctl04$CheckBox1": "on"}))
    assert "shipping_area.aspx?shippingid=%d" % sid in done.text
    assert query(site, "select areaname from DB_Shippingarea where shippingid=%d" % sid) == [("二区",)]
