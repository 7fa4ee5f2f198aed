<%-- 商城后台登录的替身（stand-in）：不查账号，填个名字就记入 Session["Adminlogin"]。 --%>
<%@ Page Language="C#" %>
<script runat="server">
    protected void Button1_Click(object sender, EventArgs e)
    {
        Session["Adminlogin"] = Adminlogin.Text;
        Response.Write("<script language='javascript'>window.location.href='shipping/shipping.aspx';</" + "script>");
        Response.End();
    }
</script>
<html xmlns="http://www.w3.org/1999/xhtml">
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>后台登录</title></head>
<body>
    <form id="form1" runat="server">
        管理员：<asp:TextBox ID="Adminlogin" runat="server"></asp:TextBox>
        <asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
    </form>
</body>
</html>
