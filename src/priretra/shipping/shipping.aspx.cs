/*
 * Shows the shipping methods in a grid for a logged-in admin and switches a method's flag between
 * 1 and 0 through the action and shippingid query values. Page_Load turns away requests with no
 * admin session. On a first load, Bind fills the grid and then applies any requested flag change.
 * After the update it redirects to the bare page, so the next load shows the changed row.
 * GridView1_RowDataBound hides the flag and id columns and uses them to build an uninstall link
 * for rows whose flag is 1.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_shipping : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            // Response.End stops the page here, so nothing below runs without a session.
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>"); Response.End();
        }
        if (!IsPostBack)
        {
            Bind();
        }
    }
    private static string SqlId(string value)
    {
        int id;
        // Any text that is not an integer becomes "0", including null; for example "12abc" gives
        // "0" and "7" gives "7".
        return int.TryParse(value, out id) ? id.ToString(CultureInfo.InvariantCulture) : "0";
    }
    private void Bind()
    {
        string sql = "select * from DB_Shipping";
        DataSet ds = new DataSet();
        ds = access.GreatDs(sql);
        GridView1.DataSource = ds;
        GridView1.DataBind();
        // Both query values must be present. An action other than install or uninstall changes
        // nothing but still redirects.
        if (Request.QueryString["shippingid"] != null && Request.QueryString["action"] != null)
        {
            if (Request.QueryString["action"].ToString() == "install")
            {
                string sql1 = "update DB_Shipping set flag=1 where shippingid=" + SqlId(Request.QueryString["shippingid"].ToString()) + "";
                access.DoSql(sql1);
            }
            else if (Request.QueryString["action"].ToString() == "uninstall")
            {
                string sql1 = "update DB_Shipping set flag=0 where shippingid=" + SqlId(Request.QueryString["shippingid"].ToString()) + "";
                access.DoSql(sql1);
            }
            Response.Write("<script language='javascript'>window.location.href='shipping.aspx';</script>"); Response.End();
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[1].Width = 180;
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");
                // Column 3 holds the flag and column 4 the id. Both stay hidden below, but their
                // text can still be read here.
                if (e.Row.Cells[3].Text == "1")
                {
                    e.Row.Cells[5].Text = "<a href='shipping.aspx?action=uninstall&amp;shippingid=" + e.Row.Cells[4].Text.ToString() + "'>卸载</a>";

                }
            }

            // Hiding these cells in the header row as well keeps the header lined up with the data
            // columns.
            e.Row.Cells[3].Visible = false;
            e.Row.Cells[4].Visible = false;
        }
    }
}
