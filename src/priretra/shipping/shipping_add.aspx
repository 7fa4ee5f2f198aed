<%@ Page Language="C#" AutoEventWireup="true" Inherits="priretra_shipping_shipping_add" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>编辑配送方式</title></head>
<body>
    <form id="form1" runat="server">
        <p>配送方式名称：<input id="shippingname" type="text" runat="server" /></p>
        <p>配送方式描述：<asp:TextBox ID="shippingcontent" runat="server" TextMode="MultiLine" Rows="5"></asp:TextBox></p>
        <p>保价费用：<input id="shippingpay" type="text" runat="server" /></p>
        <p>货到付款：<asp:CheckBox ID="ispay" runat="server" /></p>
        <p>版本：<input id="payban" type="text" runat="server" /></p>
        <p>作者：<input id="author" type="text" runat="server" /></p>
        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
    </form>
</body>
</html>
