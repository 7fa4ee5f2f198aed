<%@ Page Language="C#" AutoEventWireup="true" Inherits="priretra_shipping" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>配送方式</title></head>
<body>
    <form id="form1" runat="server">
        <a href="shipping_add.aspx">添加配送方式</a>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:HyperLinkField HeaderText="配送方式名称" DataTextField="shippingname" DataNavigateUrlFields="shippingid" DataNavigateUrlFormatString="shipping_add.aspx?shippingid={0}" />
                <asp:BoundField HeaderText="配送方式描述" DataField="shippingcontent" HtmlEncode="False" />
                <asp:BoundField HeaderText="保价费用" DataField="shippingpay" />
                <asp:BoundField DataField="flag" />
                <asp:BoundField DataField="shippingid" />
                <asp:HyperLinkField HeaderText="操作" Text="安装" DataNavigateUrlFields="shippingid" DataNavigateUrlFormatString="shipping.aspx?action=install&shippingid={0}" />
                <asp:HyperLinkField Text="设置区域" DataNavigateUrlFields="shippingid" DataNavigateUrlFormatString="shipping_area.aspx?shippingid={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
