/*
 * Lists the DB_Shippingarea rows that belong to the shipping method named by shippingid, and
 * deletes them one at a time through the grid's delete command or in bulk from checked rows.
 * Page_Load checks the admin session and binds the grid on the first request. RowDeleting rebinds
 * after its delete, while the bulk delete reloads the page by script instead. RowDataBound adds
 * column widths, row hover colours and the header's select-all box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_pay_shipping_area : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // CheckSelect must return true on the client for the bulk delete to post back.
        ImageButton1.Attributes["onclick"] = "return CheckSelect(true,'del');";
        if (!IsPostBack)
        {
            Bind();
        }
    }
    private void Bind()
    {
        // A missing shippingid converts to 0, so the grid simply shows no rows.
        string strSql = "select * from DB_Shippingarea where shippingid=" + Convert.ToInt32(Request.QueryString["shippingid"]) + "";
        GridView1.DataSource = access.GreatDs(strSql);
        GridView1.DataBind();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int id = (int)GridView1.DataKeys[e.RowIndex].Value;
        string strSql = "DELETE FROM DB_shippingarea where areaid=" + id + "";
        access.DoSql(strSql);
        Bind();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only header and data rows are touched; Cells[3] and Cells[4] need the grid to have at
        // least five columns.
        if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Cells[0].Width = 5;
            e.Row.Cells[3].Width = 30;
            e.Row.Cells[4].Width = 30;
            CheckBox cb = new CheckBox();
            cb = (CheckBox)e.Row.FindControl("CheckBox1");
            if (cb != null)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // onmouseout restores the colour the row had when it was bound.
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + e.Row.Style["BACKGROUND-COLOR"] + "\"");
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#efefef\"");

                }
                else if (e.Row.RowType == DataControlRowType.Header)
                {
                    cb.Attributes.Add("onclick", "SelectAll(this.checked)");
                }
            }
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Rows[i] and DataKeys[i] share an index, so each checked box deletes the key of its own
        // row.
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
            if (cb.Checked)
            {
                string strsql = "DELETE FROM DB_shippingarea where areaid=" + GridView1.DataKeys[i].Value + "";
                access.DoSql(strsql);
            }
        }
        // The shippingid is URL-encoded and then JavaScript-encoded so it fits inside the script's
        // string literal.
        Response.Write("<script language=javascript>window.location.href='shipping_area.aspx?shippingid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["shippingid"])) + "';</script>");
        Response.End();
    }
}
