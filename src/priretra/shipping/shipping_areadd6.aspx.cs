/*
 * Drives an admin form that creates or edits a DB_Shippingarea row with a name, three prices and a
 * comma-joined list of area names. Page_Load checks the Adminlogin session, binds level one and
 * any edited row on first load, and rebuilds the subcat arrays each request. Button1_Click appends
 * the deepest chosen area to the checkbox list and refreshes level two. ImageButton1_Click joins
 * the checked names and runs an update or insert that touches only price1 to price3, then
 * redirects back to the area list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Web.SessionState;
using System.Data;

public partial class priretra_shipping_shipping_areadd6 : System.Web.UI.Page
{

    protected string strAreaData;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the session value the login script is written and Response.End stops all further
        // processing.
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        ImageButton1.Attributes["onclick"] = "return CheckFrm();";
        Ddl_AreaOne.Attributes.Add("onchange", "changearea1()");
        Ddl_AreaTwo.Attributes.Add("onchange", "changearea2()");
        Ddl_AreaThree.Attributes.Add("onchange", "changearea3()");

        // Bind and the level-one binding run once; repeating them on postback would duplicate
        // checkbox items and lose the chosen level-one entry.
        if (!IsPostBack)
        {
            if (Request.QueryString["shipareaid"] != null)
            {
                Bind();
            }
            string strsql = "select * from DB_Area where parentid=0 and typeid=1";
            DataSet ds = access.GreatDs(strsql);
            Ddl_AreaOne.DataSource = ds;
            Ddl_AreaOne.DataTextField = "area";
            Ddl_AreaOne.DataValueField = "areaid";
            Ddl_AreaOne.DataBind();
        }

        
        strAreaData = "<script language = 'JavaScript' type='text/javascript'>var onecount; onecount=0; subcat = new Array(); ";
        // All level-two rows are read regardless of parent; typeid 3 and 4 repeat the pattern for
        // subcat1 and subcat2.
        string sql2 = "select * from DB_Area where parentid<>0 and typeid=2";
        DataTable dt2 = new DataTable();
        dt2 = access.GreatDs(sql2).Tables[0];
        int count2 = 0;

        for (int n = 0; n < dt2.Rows.Count; n++)
        {
            // Positional columns 2, 1, 0 fill each entry, and only column 1 is JavaScript-encoded.
            // Example: row (5, West, 2) at n=0 gives subcat[0] = new Array('2','West','5');
            strAreaData = strAreaData + "subcat[" + n + "] = new Array('" + dt2.Rows[n][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dt2.Rows[n][1].ToString().Trim()) + "','" + dt2.Rows[n][0].ToString().Trim() + "'); ";
            count2++;
        }
        // count2 equals dt2.Rows.Count when the loop ends, so onecount matches subcat's length,
        // which is 0 for no rows.
        strAreaData = strAreaData + "onecount=" + count2 + "; ";

        strAreaData = strAreaData + "var onecount1; onecount1=0; subcat1 = new Array(); ";
        string sql3 = "select * from DB_Area where parentid<>0 and typeid=3";
        DataTable dt3 = new DataTable();
        dt3 = access.GreatDs(sql3).Tables[0];
        int count3 = 0;

        for (int n = 0; n < dt3.Rows.Count; n++)
        {
            strAreaData = strAreaData + "subcat1[" + n + "] = new Array('" + dt3.Rows[n][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dt3.Rows[n][1].ToString().Trim()) + "','" + dt3.Rows[n][0].ToString().Trim() + "'); ";
            count3++;
        }
        strAreaData = strAreaData + "onecount1=" + count3 + ";";

        strAreaData = strAreaData + "var onecount2; onecount2=0; subcat2 = new Array(); ";
        string sql4 = "select * from DB_Area where parentid<>0 and typeid=4";
        DataTable dt4 = new DataTable();
        dt4 = access.GreatDs(sql4).Tables[0];
        int count4 = 0;

        for (int n = 0; n < dt4.Rows.Count; n++)
        {
            strAreaData = strAreaData + "subcat2[" + n + "] = new Array('" + dt4.Rows[n][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dt4.Rows[n][1].ToString().Trim()) + "','" + dt4.Rows[n][0].ToString().Trim() + "'); ";
            count4++;
        }
        strAreaData = strAreaData + "onecount2=" + count4 + ";</script>";
    }

    private void Bind()
    {
        // Rows[0] throws when no row matches, and an unparseable shipareaid becomes 0 here.
        string str1 = "select top 1 * from DB_Shippingarea where areaid=" + SqlNumber(Request.QueryString["shipareaid"]) + "";
        DataTable dt1 = new DataTable();
        dt1 = access.GreatDs(str1).Tables[0];
        areaname.Value = dt1.Rows[0]["areaname"].ToString();
        price1.Value = dt1.Rows[0]["price1"].ToString();
        price2.Value = dt1.Rows[0]["price2"].ToString();
        price3.Value = dt1.Rows[0]["price3"].ToString();
        // Only three prices are loaded; the area string is split on commas into checked items, and
        // an empty value gives one blank item.
        string strArea = dt1.Rows[0]["area"].ToString();
        string[] areas = strArea.Split(',');
        for (int i = 0; i <= areas.Length - 1; i++)
        {
            area.Items.Add(areas[i]);
            area.Items[i].Selected = true;
            
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string strsql="";
        if(Request.Form["Ddl_AreaOne"]!=null)
        {
        // Choices are tried from level four upward, skipping "0" and empty values. Example: Four
        // "0", Three "12" gives areaid=12, and with nothing deeper set, Ddl_AreaOne's value is
        // used.
        if (Request.Form["Ddl_AreaFour"] != null && Request.Form["Ddl_AreaFour"].ToString() != "0"&&Request.Form["Ddl_AreaFour"].ToString()!="")
        {
            strsql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaFour"].ToString()) + "";
        }
        else
        {
            if (Request.Form["Ddl_AreaThree"] != null && Request.Form["Ddl_AreaThree"].ToString() != "0" && Request.Form["Ddl_AreaThree"].ToString() != "")
            {
                strsql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaThree"].ToString()) + "";
            }
            else
            {
                if (Request.Form["Ddl_AreaTwo"] != null && Request.Form["Ddl_AreaTwo"].ToString() != "0" && Request.Form["Ddl_AreaTwo"].ToString() != "")
                {
                    strsql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaTwo"].ToString()) + "";
                }
                else
                {
                    strsql = "select * from DB_Area where areaid=" + SqlNumber(Request.Form["Ddl_AreaOne"].ToString()) + "";
                }
            }
        }

        DataTable dt = new DataTable();
        dt = access.GreatDs(strsql).Tables[0];
        // A match adds its name unchecked, with no check for an existing item; no match adds
        // nothing.
        if (dt.Rows.Count > 0)
        {
            area.Items.Add(dt.Rows[0]["area"].ToString());
        }
        }
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            // Ddl_AreaTwo is refilled with the level-two children of the posted level-one id.
            strsql = "select * from DB_Area where parentid=" + SqlNumber(Request.Form["Ddl_AreaOne"].ToString()) + " and typeid=2";
            DataSet ds = access.GreatDs(strsql);
            Ddl_AreaTwo.DataSource = ds;
            Ddl_AreaTwo.DataTextField = "area";
            Ddl_AreaTwo.DataValueField = "areaid";
            Ddl_AreaTwo.DataBind();
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string AreaStr = "";
        for (int i = 0; i < area.Items.Count; i ++)
        {
            if (area.Items[i].Selected)
            {
                // A trailing comma remains whenever the last item is unchecked, and TrimEnd
                // removes it. Example: A and B checked of A, B, C give "A,B," and then "A,B".
                if (i == area.Items.Count - 1)
                {
                    AreaStr = AreaStr + area.Items[i].Text+"";
                }
                else
                {
                    AreaStr = AreaStr + area.Items[i].Text+",";
                }
            }
        }
        AreaStr = AreaStr.TrimEnd(',');
        
        if (Request.QueryString["shipareaid"] != null)
        {
            // The existing row is read only for its shippingid, which the redirect uses.
            string str1 = "select top 1 * from DB_Shippingarea where areaid=" + SqlNumber(Request.QueryString["shipareaid"]) + "";
            DataTable dt1 = new DataTable();
            dt1 = access.GreatDs(str1).Tables[0];
            string shippingid = dt1.Rows[0]["shippingid"].ToString();
            // Only price1 to price3 are set, and each is passed through re.replace and then
            // SqlNumber, so bad input is stored as 0.
            str1 = "update DB_Shippingarea set areaname='" + re.replace(areaname.Value) + "',price1=" + SqlNumber(re.replace(price1.Value)) + ",price2=" + SqlNumber(re.replace(price2.Value)) + ",price3=" + SqlNumber(re.replace(price3.Value)) + ",area='" + re.replace(AreaStr.ToString()) + "' where areaid=" + SqlNumber(Request.QueryString["shipareaid"]) + "";
            access.DoSql(str1);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + shippingid + "';</script>");
            Response.End();
        }
        else
        {
            // The insert lists only three price columns; a missing shippingid query value is
            // inserted as 0.
            string str1 = "Insert into DB_Shippingarea (areaname,price1,price2,price3,area,shippingid) values ('" + re.replace(areaname.Value) + "'," + SqlNumber(re.replace(price1.Value)) + "," + SqlNumber(re.replace(price2.Value)) + "," + SqlNumber(re.replace(price3.Value)) + ",'" + re.replace(AreaStr.ToString()) + "'," + SqlNumber(Request.QueryString["shippingid"]) + ")";
            access.DoSql(str1);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["shippingid"])) + "';</script>");
            Response.End();
        }
    }

    /// <summary>
    /// Parses with NumberStyles.Number in invariant culture, so spaces, a sign and thousands
    /// separators are accepted. Examples: "7.25" gives 7.25, "1,500" gives 1500, and null or "abc"
    /// give 0.
    /// </summary>
    private static string SqlNumber(string value)
    {
        decimal number;
        if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }
        return "0";
    }
}
