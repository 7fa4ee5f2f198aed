<%@ Page Language="C#" AutoEventWireup="true" Inherits="priretra_pay_shipping_area" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>配送区域</title>
<script type="text/javascript">
function SelectAll(checked) {
    var grid = document.getElementById("GridView1");
    for (var i = 1; grid && i < grid.rows.length; i++) {
        grid.rows[i].getElementsByTagName("input")[0].checked = checked;
    }
}
function CheckSelect(ask) {
    var n = 0, grid = document.getElementById("GridView1");
    for (var i = 1; grid && i < grid.rows.length; i++) {
        if (grid.rows[i].getElementsByTagName("input")[0].checked) n++;
    }
    if (n == 0) {
        alert("请先选择要删除的配送区域！");
        return false;
    }
    return !ask || confirm("确定要删除选中的配送区域吗？");
}
</script>
</head>
<body>
    <form id="form1" runat="server">
        <a href="shipping_areadd.aspx?shippingid=<%= HttpUtility.UrlEncode(Request.QueryString["shippingid"]) %>">添加配送区域</a>
        <a href="shipping.aspx">返回配送方式</a>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="areaid" OnRowDataBound="GridView1_RowDataBound" OnRowDeleting="GridView1_RowDeleting">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="配送区域名称" DataField="areaname" />
                <asp:BoundField HeaderText="所辖地区" DataField="area" />
                <asp:HyperLinkField HeaderText="编辑" Text="编辑" DataNavigateUrlFields="areaid" DataNavigateUrlFormatString="shipping_areadd.aspx?shipareaid={0}" />
                <asp:CommandField HeaderText="删除" ShowDeleteButton="True" DeleteText="删除" />
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="删除选中" OnClick="ImageButton1_Click" />
    </form>
</body>
</html>
