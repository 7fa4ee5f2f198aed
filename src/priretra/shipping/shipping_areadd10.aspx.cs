/*
 * Drives an admin page that adds or edits one shipping area: its name, three prices and a
 * comma-joined list of region names in DB_Shippingarea. On first load Bind prefills the form for
 * shipareaid, and the level-one region drop-down is filled from DB_Area. Every request also emits
 * script arrays for region levels two to four. Button1_Click adds the most specific picked region
 * to the list box and narrows Ddl_AreaTwo. ImageButton1_Click joins the selected names, updates or
 * inserts the row and redirects. ToId and ToNumber turn request text into numeric literals for the
 * SQL strings.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class priretra_shipping_shipping_areadd10 : System.Web.UI.Page
{
    /// <summary>
    /// Filled with a complete script element by Page_Load on every request; protected so the page
    /// markup can read it.
    /// </summary>
    protected string strAreaData;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Missing admin session sends the top window to login, and Response.End stops the request
        // before any data access.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // CheckFrm runs first on the client, and a false return keeps the save from posting.
        ImageButton1.Attributes["onclick"] = "return CheckFrm();";
        Ddl_AreaOne.Attributes.Add("onchange", "changearea1()");
        Ddl_AreaTwo.Attributes.Add("onchange", "changearea2()");
        Ddl_AreaThree.Attributes.Add("onchange", "changearea3()");

        // The record and the level-one list load only on first request; postbacks do not reload
        // them here.
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["shipareaid"] != null)
            {
                Bind();
            }

            string str = "select * from DB_Area where parentid=0 and typeid=1";
            DataSet ds = access.GreatDs(str);
            Ddl_AreaOne.DataSource = ds;
            Ddl_AreaOne.DataTextField = "area";
            Ddl_AreaOne.DataValueField = "areaid";
            Ddl_AreaOne.DataBind();
        }

        // Three arrays are built, subcat, subcat1 and subcat2, for typeid 2, 3 and 4, each entry
        // holding columns 2, 1 and 0 of a row with column 1 JavaScript-string-encoded.
        strAreaData = "<script language = 'JavaScript' type='text/javascript'>var onecount; onecount=0; subcat = new Array(); ";
        string strSql = "select * from DB_Area where parentid<>0 and typeid=2";
        DataTable data = new DataTable();
        data = access.GreatDs(strSql).Tables[0];
        int j = 0;
        for (int i = 0; i < data.Rows.Count; i++)
        {
            strAreaData = strAreaData + "subcat[" + i.ToString() + "] = new Array('" + data.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(data.Rows[i][1].ToString().Trim()) + "','" + data.Rows[i][0].ToString().Trim() + "'); ";
            j++;
        }
        // j counts the loop passes, so it always equals data.Rows.Count, with 0 for an empty
        // table.
        strAreaData = strAreaData + "onecount=" + j.ToString() + "; ";

        strAreaData = strAreaData + "var onecount1; onecount1=0; subcat1 = new Array(); ";
        string strSql1 = "select * from DB_Area where parentid<>0 and typeid=3";
        DataTable data1 = new DataTable();
        data1 = access.GreatDs(strSql1).Tables[0];
        int j1 = 0;
        for (int i1 = 0; i1 < data1.Rows.Count; i1++)
        {
            strAreaData = strAreaData + "subcat1[" + i1.ToString() + "] = new Array('" + data1.Rows[i1][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(data1.Rows[i1][1].ToString().Trim()) + "','" + data1.Rows[i1][0].ToString().Trim() + "'); ";
            j1++;
        }
        strAreaData = strAreaData + "onecount1=" + j1.ToString() + ";";

        strAreaData = strAreaData + "var onecount2; onecount2=0; subcat2 = new Array(); ";
        string strSql2 = "select * from DB_Area where parentid<>0 and typeid=4";
        DataTable data2 = new DataTable();
        data2 = access.GreatDs(strSql2).Tables[0];
        int j2 = 0;
        for (int i2 = 0; i2 < data2.Rows.Count; i2++)
        {
            strAreaData = strAreaData + "subcat2[" + i2.ToString() + "] = new Array('" + data2.Rows[i2][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(data2.Rows[i2][1].ToString().Trim()) + "','" + data2.Rows[i2][0].ToString().Trim() + "'); ";
            j2++;
        }
        strAreaData = strAreaData + "onecount2=" + j2.ToString() + ";</script>";
    }

    /// <summary>
    /// int.TryParse always assigns its out value, 0 on failure, so ignoring its result still gives
    /// "0" for null or non-numeric text, while "-7" stays "-7".
    /// </summary>
    private static string ToId(string value)
    {
        int id;
        int.TryParse(value, out id);
        return id.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Parses with NumberStyles.Number under the invariant culture, so "1,234.5" gives "1234.5",
    /// and text such as "abc" leaves number at 0 and gives "0".
    /// </summary>
    private static string ToNumber(string value)
    {
        decimal number;
        decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
        return number.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prefills the form from the first matching row and assumes one exists, since dt.Rows[0] is
    /// read unchecked.
    /// </summary>
    private void Bind()
    {
        string sql = "select top 1 * from DB_Shippingarea where areaid=" + ToId(Request.QueryString["shipareaid"]) + "";
        DataTable dt = new DataTable();
        dt = access.GreatDs(sql).Tables[0];
        areaname.Value = dt.Rows[0]["areaname"].ToString();
        price1.Value = dt.Rows[0]["price1"].ToString();
        price2.Value = dt.Rows[0]["price2"].ToString();
        price3.Value = dt.Rows[0]["price3"].ToString();
        string strArea = dt.Rows[0]["area"].ToString();
        // Every comma-separated name becomes a selected item; index a refers to the new item only
        // while the list box starts empty.
        string[] area1 = strArea.Split(',');
        for (int a = 0; a <= area1.Length - 1; a++)
        {
            area.Items.Add(area1[a]);
            area.Items[a].Selected = true;
        }
    }

    /// <summary>
    /// Looks up one region by id and appends its name unselected, then rebinds Ddl_AreaTwo to the
    /// children of the posted level-one region.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            string sql;
            // The nested checks prefer Ddl_AreaFour, then Three, then Two, skipping empty or "0"
            // values; with Two "8" and the others "0", areaid 8 is used.
            if (Request.Form["Ddl_AreaFour"] != null && Request.Form["Ddl_AreaFour"].ToString() != "0" && Request.Form["Ddl_AreaFour"].ToString() != "")
            {
                sql = "select * from DB_Area where areaid=" + ToId(Request.Form["Ddl_AreaFour"]) + "";
            }
            else
            {
                if (Request.Form["Ddl_AreaThree"] != null && Request.Form["Ddl_AreaThree"].ToString() != "0" && Request.Form["Ddl_AreaThree"].ToString() != "")
                {
                    sql = "select * from DB_Area where areaid=" + ToId(Request.Form["Ddl_AreaThree"]) + "";
                }
                else
                {
                    if (Request.Form["Ddl_AreaTwo"] != null && Request.Form["Ddl_AreaTwo"].ToString() != "0" && Request.Form["Ddl_AreaTwo"].ToString() != "")
                    {
                        sql = "select * from DB_Area where areaid=" + ToId(Request.Form["Ddl_AreaTwo"]) + "";
                    }
                    else
                    {
                        sql = "select * from DB_Area where areaid=" + ToId(Request.Form["Ddl_AreaOne"]) + "";
                    }
                }
            }

            DataTable dt = new DataTable();
            dt = access.GreatDs(sql).Tables[0];
            // No matching row, such as an id reduced to 0, adds nothing.
            if (dt.Rows.Count > 0)
            {
                area.Items.Add(dt.Rows[0]["area"].ToString());
            }
        }
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            string sql = "select * from DB_Area where parentid=" + ToId(Request.Form["Ddl_AreaOne"]) + " and typeid=2";
            DataSet ds = access.GreatDs(sql);
            Ddl_AreaTwo.DataSource = ds;
            Ddl_AreaTwo.DataTextField = "area";
            Ddl_AreaTwo.DataValueField = "areaid";
            Ddl_AreaTwo.DataBind();
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strArea = "";
        // Only selected items are joined; TrimEnd drops the comma left when the last item is
        // unselected, and an empty selection gives "".
        for (int ii = 0; ii < area.Items.Count; ii++)
        {
            if (area.Items[ii].Selected == true)
            {
                if (ii == area.Items.Count - 1)
                {
                    strArea = strArea + area.Items[ii].Text + "";
                }
                else
                {
                    strArea = strArea + area.Items[ii].Text + ",";
                }
            }
        }
        strArea = strArea.TrimEnd(',');

        // An update keeps the area under its stored shippingid, read from the row before the
        // update and used for the redirect.
        if (Request.QueryString["shipareaid"] != null)
        {
            string sql = "select top 1 * from DB_Shippingarea where areaid=" + ToId(Request.QueryString["shipareaid"]) + "";
            DataTable dt = new DataTable();
            dt = access.GreatDs(sql).Tables[0];
            string shippingid = dt.Rows[0]["shippingid"].ToString();

            sql = "update DB_Shippingarea set areaname='" + re.replace(areaname.Value) + "',price1=" + ToNumber(price1.Value) + ",price2=" + ToNumber(price2.Value) + ",price3=" + ToNumber(price3.Value) + ",area='" + re.replace(strArea.ToString()) + "' where areaid=" + ToId(Request.QueryString["shipareaid"]) + "";
            access.DoSql(sql);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + shippingid + "';</script>");
            Response.End();
        }
        else
        {
            // A new row takes shippingid from the query string, with 0 when it is missing or
            // non-numeric.
            string sql = "Insert into DB_Shippingarea (areaname,price1,price2,price3,area,shippingid) values ('" + re.replace(areaname.Value) + "'," + ToNumber(price1.Value) + "," + ToNumber(price2.Value) + "," + ToNumber(price3.Value) + ",'" + re.replace(strArea.ToString()) + "'," + ToId(Request.QueryString["shippingid"]) + ")";
            access.DoSql(sql);
            // ToId limits the redirect value to an integer string before it is placed in the
            // script.
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + ToId(Request.QueryString["shippingid"]) + "';</script>");
            Response.End();
        }
    }
}
