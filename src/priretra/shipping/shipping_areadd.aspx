<%@ Page Language="C#" AutoEventWireup="true" Inherits="priretra_shipping_shipping_areadd" EnableEventValidation="false" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>编辑配送区域</title></head>
<body>
    <%= strAreaData %>
    <script type="text/javascript">
    function fillarea(list, data, count, parentid) {
        list.length = 0;
        list.options[0] = new Option("请选择", "0");
        for (var i = 0; i < count; i++) {
            if (data[i][0] == parentid) list.options[list.length] = new Option(data[i][1], data[i][2]);
        }
    }
    function changearea1() {
        fillarea(document.getElementById("Ddl_AreaTwo"), subcat, onecount, document.getElementById("Ddl_AreaOne").value);
        fillarea(document.getElementById("Ddl_AreaThree"), subcat1, 0, 0);
        fillarea(document.getElementById("Ddl_AreaFour"), subcat2, 0, 0);
    }
    function changearea2() {
        fillarea(document.getElementById("Ddl_AreaThree"), subcat1, onecount1, document.getElementById("Ddl_AreaTwo").value);
        fillarea(document.getElementById("Ddl_AreaFour"), subcat2, 0, 0);
    }
    function changearea3() {
        fillarea(document.getElementById("Ddl_AreaFour"), subcat2, onecount2, document.getElementById("Ddl_AreaThree").value);
    }
    function CheckFrm() {
        if (document.getElementById("areaname").value == "") {
            alert("请填写配送区域名称！");
            return false;
        }
        return true;
    }
    </script>
    <form id="form1" runat="server">
        <p>配送区域名称：<input id="areaname" type="text" runat="server" /></p>
        <p>价格1：<input id="price1" type="text" runat="server" />
           价格2：<input id="price2" type="text" runat="server" />
           价格3：<input id="price3" type="text" runat="server" />
           价格4：<input id="price4" type="text" runat="server" />
           价格5：<input id="price5" type="text" runat="server" /></p>
        <p>所辖地区：<asp:CheckBoxList ID="area" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList></p>
        <p>
            <asp:ListBox ID="Ddl_AreaOne" runat="server" Rows="1" AppendDataBoundItems="true"><asp:ListItem Value="0">请选择</asp:ListItem></asp:ListBox>
            <asp:ListBox ID="Ddl_AreaTwo" runat="server" Rows="1" AppendDataBoundItems="true" EnableViewState="false"><asp:ListItem Value="0">请选择</asp:ListItem></asp:ListBox>
            <asp:ListBox ID="Ddl_AreaThree" runat="server" Rows="1"><asp:ListItem Value="0">请选择</asp:ListItem></asp:ListBox>
            <asp:ListBox ID="Ddl_AreaFour" runat="server" Rows="1"><asp:ListItem Value="0">请选择</asp:ListItem></asp:ListBox>
            <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
        </p>
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
    </form>
</body>
</html>
