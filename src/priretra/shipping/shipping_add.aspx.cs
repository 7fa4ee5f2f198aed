/*
 * Admin form that creates or edits one DB_Shipping record. Page_Load turns away visitors without
 * an admin session. On the first request with a shippingid in the query string, Bind fills the
 * form from that row. ImageButton1_Click updates that row when shippingid is present, otherwise
 * inserts a new one, and then sends the browser back to shipping.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_shipping_shipping_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin session the top window goes to the login page, and Response.End stops
        // the request before any data is read.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // Filling only on the first request keeps the user's edits from being overwritten by
        // stored values on postback.
        if (!IsPostBack)
        {
            if (Request.QueryString["shippingid"] != null)
            {
                Bind();
            }
        }
    }
    private void Bind()
    {
        // A non-numeric id makes Convert.ToInt32 throw, and an id with no row makes Rows[0] throw.
        string strSql = "select top 1 * from DB_Shipping where shippingid=" + Convert.ToInt32(Request.QueryString["shippingid"]) + "";
        DataTable ds = new DataTable();
        ds = access.GreatDs(strSql).Tables[0];
        shippingname.Value = ds.Rows[0]["shippingname"].ToString();
        // Stored line breaks are <br/> tags; they become newlines again for editing in the text
        // box.
        shippingcontent.Text = ds.Rows[0]["shippingcontent"].ToString().Replace("<br/>", "\n");
        shippingpay.Value = ds.Rows[0]["shippingpay"].ToString();
        ispay.Checked = (bool)ds.Rows[0]["ispay"];
        payban.Value = ds.Rows[0]["payban"].ToString();
        author.Value = ds.Rows[0]["author"].ToString();
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strSql;
        decimal pay;
        // If the price does not parse, pay stays 0 and is saved as 0.
        decimal.TryParse(shippingpay.Value, out pay);
        if (Request.QueryString["shippingid"] != null)
        {
            strSql = "update DB_Shipping set shippingname='" + re.replace(shippingname.Value) + "',shippingcontent='" + re.replace(shippingcontent.Text) + "',shippingpay=" + pay + ",ispay=" + ispay.Checked + ",payban='" + re.replace(payban.Value) + "',author='" + re.replace(author.Value) + "' where shippingid=" + Convert.ToInt32(Request.QueryString["shippingid"]) + "";
            access.DoSql(strSql);
            Response.Write("<script language='javascript'>window.location.href='shipping.aspx';</script>");
            Response.End();
        }
        else
        {
            strSql = "Insert into DB_Shipping (shippingname,shippingcontent,shippingpay,ispay,payban,author) values ('" + re.replace(shippingname.Value) + "','" + re.replace(shippingcontent.Text) + "'," + pay + "," + ispay.Checked + ",'" + re.replace(payban.Value) + "','" + re.replace(author.Value) + "')";
            access.DoSql(strSql);
            Response.Write("<script language='javascript'>window.location.href='shipping.aspx';</script>");
            Response.End();
        }
    }
}
