/*
 * Adds or edits a shipping area record, which holds a name, three prices and a comma-separated
 * list of area names. Those names are collected in the area listbox from cascading dropdowns. On
 * every request, Page_Load rebuilds strAreaData, a client script holding three arrays of area rows
 * with typeid 2, 3 and 4. It sits beside the changearea onchange handlers wired here.
 * Button1_Click adds the deepest chosen area to the listbox. ImageButton1_Click joins the selected
 * names and updates the record named by shipareaid, or inserts a new one under shippingid, then
 * returns to shipping_area.aspx.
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

public partial class priretra_shipping_shipping_areadd3 : System.Web.UI.Page
{
    /// <summary>
    /// The script is rebuilt on every request, postbacks included, because the field starts empty
    /// each time.
    /// </summary>
    protected string strAreaData="";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // If CheckFrm() returns false, the image button does not submit.
        ImageButton1.Attributes["onclick"]="return CheckFrm();";

        Ddl_AreaOne.Attributes.Add("onchange", "changearea1()");
        Ddl_AreaTwo.Attributes.Add("onchange", "changearea2()");
        Ddl_AreaThree.Attributes.Add("onchange", "changearea3()");
        if (!IsPostBack)
        {
            if(Request.QueryString["shipareaid"]!=null)
            {
                Bind();
            }
            string SqlOne = "select * from DB_Area where parentid=0 and typeid=1";          
            DataSet ds = access.GreatDs(SqlOne);
            Ddl_AreaOne.DataSource = ds;
            Ddl_AreaOne.DataTextField = "area";
            Ddl_AreaOne.DataValueField = "areaid";
            Ddl_AreaOne.DataBind();
        }

        //客户端输出语句
        strAreaData = "<script language = 'JavaScript' type='text/javascript'>var onecount; onecount=0; subcat = new Array(); ";


        //将一级地区的值转换成客户端代码//
        string sqlstrone = "select * from DB_Area where parentid<>0 and typeid=2";          
        DataTable dtone = new DataTable();
        dtone = access.GreatDs(sqlstrone).Tables[0];
        int intone = 0;
        for (int i = 0; i < dtone.Rows.Count; i++)
        {
            // Each entry holds columns 2, 1 and 0 of the row, taken by position, so a change to
            // the DB_Area column order changes this script. Only column 1 goes through
            // JavaScriptStringEncode.
            strAreaData = strAreaData + "subcat[" + i + "] = new Array('" + dtone.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtone.Rows[i][1].ToString().Trim()) + "','" + dtone.Rows[i][0].ToString().Trim() + "'); ";
            intone = intone + 1;
        }

        // onecount equals the row count, so the client can loop over subcat without reading its
        // length.
        strAreaData = strAreaData + "onecount=" + intone + "; ";

        strAreaData += "var onecount1; onecount1=0; subcat1 = new Array(); ";
        //将二级地区的值转换成客户端代码//
        string sqlstrtwo = "select * from DB_Area where parentid<>0 and typeid=3";
        DataTable dttwo = new DataTable();
        dttwo = access.GreatDs(sqlstrtwo).Tables[0];
        int inttwo = 0;
        for (int i = 0; i < dttwo.Rows.Count; i++)
        {

            strAreaData = strAreaData + "subcat1[" + i + "] = new Array('" + dttwo.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dttwo.Rows[i][1].ToString().Trim()) + "','" + dttwo.Rows[i][0].ToString().Trim() + "'); ";
            inttwo = inttwo + 1;
        }

        strAreaData = strAreaData + "onecount1=" + inttwo + ";";

        //将三级地区的值转换成客户端代码//
        strAreaData += "var onecount2; onecount2=0; subcat2 = new Array(); ";
        string sqlstrthree = "select * from DB_Area where parentid<>0 and typeid=4";
        DataTable dtthree = new DataTable();
        dtthree = access.GreatDs(sqlstrthree).Tables[0];
        int intthree = 0;
        for (int i = 0; i < dtthree.Rows.Count; i++)
        {
            strAreaData = strAreaData + "subcat2[" + i + "] = new Array('" + dtthree.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtthree.Rows[i][1].ToString().Trim()) + "','" + dtthree.Rows[i][0].ToString().Trim() + "'); ";
            intthree = intthree + 1;
        }




        strAreaData = strAreaData + "onecount2=" + intthree + ";</script>";
    }
    private static string SqlId(string value)
    {
        int id;
        return int.TryParse(value, out id) ? id.ToString(CultureInfo.InvariantCulture) : "0";
    }
    private static string SqlNumber(string value)
    {
        decimal number;
        // decimal.TryParse reads the value in the current culture, but the result is written in
        // the invariant form. Text that does not parse becomes "0", for example "abc".
        return decimal.TryParse(value, out number) ? number.ToString(CultureInfo.InvariantCulture) : "0";
    }
    private void Bind()
    {
        // This expects the record to exist, because Rows[0] is read directly. A non-numeric id
        // turns into areaid=0.
        string sql = "select top 1 * from DB_Shippingarea where areaid=" + SqlId(Request.QueryString["shipareaid"]) + "";
        DataTable dt = new DataTable();
        dt = access.GreatDs(sql).Tables[0];
        areaname.Value = dt.Rows[0]["areaname"].ToString();
        price1.Value = dt.Rows[0]["price1"].ToString();
        price2.Value = dt.Rows[0]["price2"].ToString();
        price3.Value = dt.Rows[0]["price3"].ToString();
        string areacheck = Convert.ToString(dt.Rows[0]["area"]);
        // A stored value of "A,B" adds two items, A and B, both selected. An empty value adds one
        // empty item.
        string[] areas = areacheck.Split(',');
        for (int i = 0; i <= areas.Length - 1; i++)
        {
            area.Items.Add(areas[i]);
            // Index i matches the item just added only if the listbox was empty before this loop.
            area.Items[i].Selected = true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            string sql;
            // The deepest level whose posted value is neither empty nor "0" wins. For example,
            // One=5, Two=12 and Three="0" query areaid 12.
            if (Request.Form["Ddl_AreaFour"] != null && Request.Form["Ddl_AreaFour"].ToString() != "0" && Request.Form["Ddl_AreaFour"].ToString() != "")
            {
                sql = "select * from DB_Area where areaid=" + SqlId(Request.Form["Ddl_AreaFour"].ToString()) + "";
            }
            else if (Request.Form["Ddl_AreaThree"] != null && Request.Form["Ddl_AreaThree"].ToString() != "0" && Request.Form["Ddl_AreaThree"].ToString() != "")
            {
                sql = "select * from DB_Area where areaid=" + SqlId(Request.Form["Ddl_AreaThree"].ToString()) + "";
            }
            else if (Request.Form["Ddl_AreaTwo"] != null && Request.Form["Ddl_AreaTwo"].ToString() != "0" && Request.Form["Ddl_AreaTwo"].ToString() != "")
            {
                sql = "select * from DB_Area where areaid=" + SqlId(Request.Form["Ddl_AreaTwo"].ToString()) + "";
            }
            else
            {
                sql = "select * from DB_Area where areaid=" + SqlId(Request.Form["Ddl_AreaOne"].ToString()) + "";
            }
            DataTable dt = new DataTable();
            dt = access.GreatDs(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // The area name is added whether or not it is already listed, so repeated clicks
                // add duplicates.
                area.Items.Add(dt.Rows[0]["area"].ToString());
            }
        }
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            string sql;
            // The level-two list is rebound with the children of the posted level-one area.
            sql = "select * from DB_Area where parentid=" + SqlId(Request.Form["Ddl_AreaOne"].ToString()) + " and typeid=2";          
            DataSet ds;
            ds = access.GreatDs(sql);
            Ddl_AreaTwo.DataSource = ds;
            Ddl_AreaTwo.DataTextField = "area";
            Ddl_AreaTwo.DataValueField = "areaid";
            Ddl_AreaTwo.DataBind();
        }

    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string strArea = "";
        for (int i = 0; i < area.Items.Count; i++)
        {
            if (area.Items[i].Selected)
            {
                // A comma is left off only when the last item itself is selected. If the last item
                // is not selected, a trailing comma remains for TrimEnd to remove.
                if (i == area.Items.Count - 1)
                {

                    strArea += area.Items[i].Text + "";
                }
                else
                {
                    strArea += (area.Items[i].Text + ",");
                }
            }
        }
        // With items A, B and C and only A and B selected, the loop builds "A,B," and this line
        // gives "A,B".
        strArea = strArea.TrimEnd(',');
        if(Request.QueryString["shipareaid"]!=null)
        {
            string sql="select top 1 * from DB_Shippingarea where areaid="+SqlId(Request.QueryString["shipareaid"])+"";
            DataTable dt=new DataTable();
            dt=access.GreatDs(sql).Tables[0];
            // The shippingid is read before the update so the redirect can return to that method's
            // area list.
            string shippingid=dt.Rows[0]["shippingid"].ToString();
            sql = "update DB_Shippingarea set areaname='" + re.replace(areaname.Value) + "'" + ",price1=" + SqlNumber(price1.Value) + ",price2=" + SqlNumber(price2.Value) + ",price3=" + SqlNumber(price3.Value) + ",area='" + re.replace(strArea.ToString()) + "' where areaid="+SqlId(Request.QueryString["shipareaid"])+"";
            access.DoSql(sql);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + shippingid + "';</script>");
            Response.End();
        }
        else
        {
            // If shippingid is missing or not numeric, SqlId stores 0 as the owning shipping id.
            string sql = "Insert into DB_Shippingarea (areaname,price1,price2,price3,area,shippingid) values ('" + re.replace(areaname.Value) + "'," + SqlNumber(price1.Value) + "," + SqlNumber(price2.Value) + "," + SqlNumber(price3.Value) + ",'" + re.replace(strArea.ToString()) + "'," + SqlId(Request.QueryString["shippingid"]) + ")";
            access.DoSql(sql);
            // The id is URL-encoded and then made safe for a JavaScript string, since it goes into
            // a script literal.
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["shippingid"])) + "';</script>");
            Response.End();
        }
    }
}
