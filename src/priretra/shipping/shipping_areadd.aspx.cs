/*
 * Edits or creates one shipping-area row with five prices and a comma-joined list of area names.
 * Page_Load checks the admin session, fills the first-level region dropdown on the first load, and
 * on every request builds strAreaData, a script holding arrays of lower-level areas for the page's
 * client code. Button1_Click appends the name of the deepest chosen region to the area list box
 * and rebinds the second level. ImageButton1_Click joins the selected list entries, then updates
 * the row named by shipareaid or inserts one under shippingid, and redirects to
 * shipping_area.aspx. SqlNumber turns every numeric input into an invariant decimal or NULL before
 * it enters SQL text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_shipping_shipping_areadd : System.Web.UI.Page
{
    /// <summary>
    /// Script markup with the area arrays; it is assigned outside the IsPostBack check, so it is
    /// rebuilt on postbacks too.
    /// </summary>
    protected string strAreaData;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the admin session, the written script sends the top window to the login page and
        // Response.End stops the rest of the request.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // If CheckFrm returns false, the browser cancels the image-button submit, so
        // ImageButton1_Click runs only after that client check passes.
        ImageButton1.Attributes["onclick"] = "return CheckFrm();";
        Ddl_AreaOne.Attributes.Add("onchange", "changearea1()");
        Ddl_AreaTwo.Attributes.Add("onchange", "changearea2()");
        Ddl_AreaThree.Attributes.Add("onchange", "changearea3()");
        if (!IsPostBack)
        {            
            // Only the first load with shipareaid prefills the form from the stored row; on
            // postbacks the controls keep their posted and view-state values.
            if (Request.QueryString["shipareaid"] != null)
            {
                Bind();
            }
            string strSql = "select * from DB_Area where parentid=0 and typeid=1";
            DataSet dsTemp = access.GreatDs(strSql);
            Ddl_AreaOne.DataSource = dsTemp;
            Ddl_AreaOne.DataTextField = "area";
            Ddl_AreaOne.DataValueField = "areaid";
            Ddl_AreaOne.DataBind();
        }
        //area
        strAreaData = "<script language = 'JavaScript' type='text/javascript'>var onecount; onecount=0; subcat = new Array(); ";
        // Each typeid 2 row becomes subcat[j], holding its third, second and first columns as
        // strings, with the second passed through JavaScriptStringEncode; the typeid 3 and 4
        // blocks below repeat this into subcat1 and subcat2.
        string strAreaTemp = "select * from DB_Area where parentid<>0 and typeid=2";
        DataTable dtTemp = new DataTable();
        dtTemp = access.GreatDs(strAreaTemp).Tables[0];
        int i = 0;
        for (int j = 0; j < dtTemp.Rows.Count; j++)
        {
            strAreaData = strAreaData + "subcat[" + j.ToString() + "] = new Array('" + dtTemp.Rows[j][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtTemp.Rows[j][1].ToString().Trim()) + "','" + dtTemp.Rows[j][0].ToString().Trim() + "'); ";
            i += 1;
        }
        // i always ends equal to Rows.Count, so onecount matches the length of subcat; no rows
        // give an empty array and onecount=0.
        strAreaData = strAreaData + "onecount=" + i.ToString() + "; ";

        strAreaData += "var onecount1; onecount1=0; subcat1 = new Array(); ";
        string strAreaTemp1 = "select * from DB_Area where parentid<>0 and typeid=3";
        DataTable dtTemp1 = new DataTable();
        dtTemp1 = access.GreatDs(strAreaTemp1).Tables[0];
        int j1 = 0;
        for (int j = 0; j < dtTemp1.Rows.Count; j++)
        {
            strAreaData = strAreaData + "subcat1[" + j.ToString() + "] = new Array('" + dtTemp1.Rows[j][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtTemp1.Rows[j][1].ToString().Trim()) + "','" + dtTemp1.Rows[j][0].ToString().Trim() + "'); ";
            j1 += 1;
        }
        strAreaData = strAreaData + "onecount1=" + j1.ToString() + ";";
        strAreaData += "var onecount2; onecount2=0; subcat2 = new Array(); ";
        string strAreaTemp2 = "select * from DB_Area where parentid<>0 and typeid=4";
        DataTable dtTemp2 = new DataTable();
        dtTemp2 = access.GreatDs(strAreaTemp2).Tables[0];
        int j2 = 0;
        for (int j = 0; j < dtTemp2.Rows.Count; j++)
        {
            strAreaData = strAreaData + "subcat2[" + j.ToString() + "] = new Array('" + dtTemp2.Rows[j][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtTemp2.Rows[j][1].ToString().Trim()) + "','" + dtTemp2.Rows[j][0].ToString().Trim() + "'); ";
            j2 += 1;
        }
        strAreaData = strAreaData + "onecount2=" + j2.ToString() + ";</script>";
    }
    /// <summary>
    /// Parses the trimmed value as an invariant-culture decimal and returns its invariant text,
    /// otherwise the literal NULL; for example " 12.50 " gives "12.50", "1,000" gives "1000", and
    /// "abc" or null gives "NULL".
    /// </summary>
    private static string SqlNumber(string value)
    {
        decimal number;
        if (value != null && decimal.TryParse(value.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        return "NULL";
    }
    private void Bind()
    {
        // A non-numeric shipareaid becomes "areaid=NULL", which matches no row, and Rows[0] on the
        // empty table then throws.
        string strSql = "select top 1 * from DB_Shippingarea where areaid=" + SqlNumber(Request.QueryString["shipareaid"]) + "";
        DataTable dtTemp = new DataTable();
        dtTemp = access.GreatDs(strSql).Tables[0];
        areaname.Value = dtTemp.Rows[0]["areaname"].ToString();
        price1.Value = dtTemp.Rows[0]["price1"].ToString();
        price2.Value = dtTemp.Rows[0]["price2"].ToString();
        price3.Value = dtTemp.Rows[0]["price3"].ToString();
        price4.Value = dtTemp.Rows[0]["price4"].ToString();
        price5.Value = dtTemp.Rows[0]["price5"].ToString();
        string strTemp = dtTemp.Rows[0]["area"].ToString();
        // The stored list is split on commas and each piece is re-added as a selected item, so
        // "North,South" gives two selected entries and an empty value gives one empty selected
        // entry.
        string[] arrTemp = strTemp.Split(',');
        for (int j = 0; j <= arrTemp.Length - 1; j++)
        {
            area.Items.Add(arrTemp[j]);
            area.Items[j].Selected = true;
        }
    }    
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strSql;
        if(Request.Form["Ddl_AreaOne"]!=null)
        {
            // The deepest level holding something other than empty or "0" is looked up: Four, then
            // Three, then Two, else One. For example, One=5, Two=12, Three="0" looks up areaid 12.
            if (Request.Form["Ddl_AreaFour"] != null && Request.Form["Ddl_AreaFour"].ToString() != "0" && Request.Form["Ddl_AreaFour"].ToString() != "")
            {
                strSql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaFour"].ToString()) + "";
            }
            else if (Request.Form["Ddl_AreaThree"] != null && Request.Form["Ddl_AreaThree"].ToString() != "0" && Request.Form["Ddl_AreaThree"].ToString() != "")
            {
                strSql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaThree"].ToString()) + "";
            }
            else if (Request.Form["Ddl_AreaTwo"] != null && Request.Form["Ddl_AreaTwo"].ToString() != "0" && Request.Form["Ddl_AreaTwo"].ToString() != "")
            {
                strSql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaTwo"].ToString()) + "";
            }
            else
            {
                strSql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaOne"].ToString()) + "";
            }
            DataTable dtTemp = new DataTable();
            dtTemp = access.GreatDs(strSql).Tables[0];
            // Only a found row adds its name, and nothing checks for duplicates, so adding the
            // same region twice lists it twice.
            if (dtTemp.Rows.Count > 0)
            {
                area.Items.Add(dtTemp.Rows[0]["area"].ToString());
            }
        }
        // Rebinding Ddl_AreaTwo from the posted first-level id keeps its server-side items matched
        // to the current top-level choice after this postback.
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            strSql = "select * from DB_Area where parentid=" + SqlNumber(Request.Form["Ddl_AreaOne"].ToString()) + " and typeid=2";
            DataSet dsTemp = access.GreatDs(strSql);
            Ddl_AreaTwo.DataSource = dsTemp;
            Ddl_AreaTwo.DataTextField = "area";
            Ddl_AreaTwo.DataValueField = "areaid";
            Ddl_AreaTwo.DataBind();
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strTemp = "";
        string strSql;
        for (int j = 0; j < area.Items.Count; j++)
        {
            if (area.Items[j].Selected == true)
            {
                // A comma follows every selected entry except the final list item, so if that last
                // item is unselected a trailing comma is left: A and B selected, C not, gives
                // "A,B," and TrimEnd makes it "A,B".
                if (j == area.Items.Count - 1)
                {
                    strTemp = strTemp + area.Items[j].Text + "";
                }
                else
                {
                    strTemp = strTemp + area.Items[j].Text + ",";
                }
            }
        }
        strTemp = strTemp.TrimEnd(',');
        // With shipareaid present the row is updated in place; its shippingid is read first so the
        // redirect goes back to the same shipping method's list.
        if (Request.QueryString["shipareaid"] != null)
        {
            strSql = "select top 1 * from DB_Shippingarea where areaid=" + SqlNumber(Request.QueryString["shipareaid"]) + "";
            DataTable dtTemp = new DataTable();
            dtTemp = access.GreatDs(strSql).Tables[0];
            string shippingid = dtTemp.Rows[0]["shippingid"].ToString();
            // Prices go through SqlNumber, so an empty or non-numeric price field is stored as
            // NULL; the name and area text go through re.replace.
            strSql = "update DB_Shippingarea set areaname='" + re.replace(areaname.Value) + "',price1=" + SqlNumber(price1.Value) + ",price2=" + SqlNumber(price2.Value) + ",price3=" + SqlNumber(price3.Value) + ",price4=" + SqlNumber(price4.Value) + ",price5=" + SqlNumber(price5.Value) + ",area='" + re.replace(strTemp.ToString()) + "' where areaid=" + SqlNumber(Request.QueryString["shipareaid"]) + "";
            access.DoSql(strSql);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(shippingid)) + "';</script>");
            Response.End();
            return;
        }
        // Without shipareaid a new row is inserted under the query-string shippingid, stored as
        // NULL when that value is missing or non-numeric.
        strSql = "Insert into DB_Shippingarea (areaname,price1,price2,price3,price4,price5,area,shippingid) values ('" + re.replace(areaname.Value) + "'," + SqlNumber(price1.Value) + "," + SqlNumber(price2.Value) + "," + SqlNumber(price3.Value) + "," + SqlNumber(price4.Value) + "," + SqlNumber(price5.Value) + ",'" + re.replace(strTemp.ToString()) + "'," + SqlNumber(Request.QueryString["shippingid"]) + ")";
        access.DoSql(strSql);
        // shippingid is URL-encoded and then JavaScript-encoded before being placed in the
        // redirect script; Response.End stops any further output.
        Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["shippingid"])) + "';</script>");
        Response.End();
    }
}
