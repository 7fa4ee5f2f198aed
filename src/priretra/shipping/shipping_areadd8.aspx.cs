/*
 * Admin form for one destination-area entry of a shipping method with three prices, price1, price2
 * and price3, all entered on the form. The first of four area drop-downs is bound on the server,
 * while strAreaData sends the typeid 2, 3 and 4 areas to the browser as the arrays subcat, subcat1
 * and subcat2. Button1_Click appends the most specific chosen area to the area list.
 * ImageButton1_Click joins the selected names with commas and either updates the row given by
 * shipareaid or inserts one for shippingid, then returns to shipping_area.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class priretra_shipping_shipping_areadd8 : System.Web.UI.Page
{
    /// <summary>
    /// Holds the generated script block; it is protected so the .aspx page can reach it.
    /// </summary>
    protected string strAreaData;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Adminlogin"] == null)
        {
            Response.Write("<script language=javascript>window.top.location.href='../login.aspx';</script>");
            Response.End();
        }
        // The save posts back only if the client function CheckFrm returns true.
        ImageButton1.Attributes["onclick"] = "return CheckFrm();";
        Ddl_AreaOne.Attributes.Add("onchange", "changearea1()");
        Ddl_AreaTwo.Attributes.Add("onchange", "changearea2()");
        Ddl_AreaThree.Attributes.Add("onchange", "changearea3()");
        if (!IsPostBack)
        {
            // In edit mode the stored values are loaded first; the top-level list is bound either
            // way.
            if (Request.QueryString["shipareaid"] != null)
            {
                Bind();
            }
            string strSql = "select * from DB_Area where parentid=0 and typeid=1";
            DataSet ds = access.GreatDs(strSql);
            this.Ddl_AreaOne.DataSource = ds;
            Ddl_AreaOne.DataTextField = "area";
            Ddl_AreaOne.DataValueField = "areaid";
            Ddl_AreaOne.DataBind();
        }
        // This is built outside the IsPostBack test because the field holds nothing at the start
        // of a request.
        this.strAreaData = "<script language = 'JavaScript' type='text/javascript'>var onecount; onecount=0; subcat = new Array(); ";
        string areastr = "select * from DB_Area where parentid<>0 and typeid=2";
        DataTable dtArea = new DataTable();
        dtArea = access.GreatDs(areastr).Tables[0];
        int onecount = 0;
        for (int i = 0; i < dtArea.Rows.Count; i++)
        {
            // Per row this writes columns 2, 1 and 0 of DB_Area in that order, with column 1
            // JavaScript-encoded. Two typeid 2 rows produce subcat[0], subcat[1] and onecount=2.
            this.strAreaData += "subcat[" + i + "] = new Array('" + dtArea.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtArea.Rows[i][1].ToString().Trim()) + "','" + dtArea.Rows[i][0].ToString().Trim() + "'); ";
            onecount += 1;
        }
        this.strAreaData = strAreaData + "onecount=" + onecount + "; ";
        this.strAreaData += "var onecount1; onecount1=0; subcat1 = new Array(); ";
        // typeid 3 rows fill subcat1, and their total ends up in onecount1.
        string areastr1 = "select * from DB_Area where parentid<>0 and typeid=3";
        DataTable dtArea1 = new DataTable();
        dtArea1 = access.GreatDs(areastr1).Tables[0];
        int onecount1 = 0;
        for (int i = 0; i < dtArea1.Rows.Count; i++)
        {
            this.strAreaData += "subcat1[" + i + "] = new Array('" + dtArea1.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtArea1.Rows[i][1].ToString().Trim()) + "','" + dtArea1.Rows[i][0].ToString().Trim() + "'); ";
            onecount1 += 1;
        }
        strAreaData = strAreaData + "onecount1=" + onecount1 + ";";
        this.strAreaData += "var onecount2; onecount2=0; subcat2 = new Array(); ";
        // typeid 4 rows fill subcat2; onecount2 is written last, just before the closing script
        // tag.
        string areastr2 = "select * from DB_Area where parentid<>0 and typeid=4";
        DataTable dtArea2 = new DataTable();
        dtArea2 = access.GreatDs(areastr2).Tables[0];
        int onecount2 = 0;
        for (int i = 0; i < dtArea2.Rows.Count; i++)
        {
            this.strAreaData += "subcat2[" + i + "] = new Array('" + dtArea2.Rows[i][2].ToString().Trim() + "','" + HttpUtility.JavaScriptStringEncode(dtArea2.Rows[i][1].ToString().Trim()) + "','" + dtArea2.Rows[i][0].ToString().Trim() + "'); ";
            onecount2 += 1;
        }
        this.strAreaData = strAreaData + "onecount2=" + onecount2 + ";</script>";
    }
    private void Bind()//供修改用
    {
        // A non-numeric shipareaid throws in Convert.ToInt32, and an id without a row throws at
        // Rows[0].
        string strSql = "select top 1 * from DB_Shippingarea where areaid=" + Convert.ToInt32(Request.QueryString["shipareaid"]) + "";
        DataTable ds = new DataTable();
        ds = access.GreatDs(strSql).Tables[0];
        areaname.Value = ds.Rows[0]["areaname"].ToString();
        price1.Value = ds.Rows[0]["price1"].ToString();
        price2.Value = ds.Rows[0]["price2"].ToString();
        price3.Value = ds.Rows[0]["price3"].ToString();
        string[] temp;
        string str = ds.Rows[0]["area"].ToString();
        // Splitting 'X,Y,Z' on commas restores three items, each marked selected. Items[i] lines
        // up with temp[i] because the list box is empty beforehand.
        temp = str.Split(',');
        for (int i = 0; i <= temp.Length - 1; i++)
        {
            this.area.Items.Add(temp[i]);
            this.area.Items[i].Selected = true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)//供添加目的地用
    {
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            string strSql;
            // The checks go from Ddl_AreaFour down to Ddl_AreaTwo and fall back to Ddl_AreaOne; a
            // value of 0 or empty counts as nothing chosen.
            if (Request.Form["Ddl_AreaFour"] != null && Request.Form["Ddl_AreaFour"].ToString() != "0" && Request.Form["Ddl_AreaFour"].ToString() != "")
            {
                strSql = "select * from DB_Area where areaid=" + Convert.ToInt32(Request.Form["Ddl_AreaFour"]) + "";
            }
            else if (Request.Form["Ddl_AreaThree"] != null && Request.Form["Ddl_AreaThree"].ToString() != "0" && Request.Form["Ddl_AreaThree"].ToString() != "")
            {
                strSql = "select * from DB_Area where areaid=" + Convert.ToInt32(Request.Form["Ddl_AreaThree"]) + "";
            }
            else if (Request.Form["Ddl_AreaTwo"] != null && Request.Form["Ddl_AreaTwo"].ToString() != "0" && Request.Form["Ddl_AreaTwo"].ToString() != "")
            {
                strSql = "select * from DB_Area where areaid=" + Convert.ToInt32(Request.Form["Ddl_AreaTwo"]) + "";
            }
            else
            {
                strSql = "select * from DB_Area where areaid=" + Convert.ToInt32(Request.Form["Ddl_AreaOne"]) + "";
            }

            DataTable ds = new DataTable();
            ds = access.GreatDs(strSql).Tables[0];
            // An id with no row adds nothing, and duplicates are not filtered.
            if (ds.Rows.Count > 0)
            {
                this.area.Items.Add(ds.Rows[0]["area"].ToString());
            }
        }
        if (Request.Form["Ddl_AreaOne"] != null)
        {
            // Afterwards the second level is filled on the server with the typeid 2 children of
            // the posted top-level id.
            string strSql = "select * from DB_Area where parentid=" + Convert.ToInt32(Request.Form["Ddl_AreaOne"]) + " and typeid=2";
            DataSet ds = access.GreatDs(strSql);
            this.Ddl_AreaTwo.DataSource = ds;
            Ddl_AreaTwo.DataTextField = "area";
            Ddl_AreaTwo.DataValueField = "areaid";
            Ddl_AreaTwo.DataBind();
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        string area = "";
        // Unselected items are dropped, so a list of P, Q and R with only Q selected saves 'Q'.
        for (int i = 0; i < this.area.Items.Count; i++)
        {
            if (this.area.Items[i].Selected == true)
            {
                if (area != "")
                {
                    area += ',';
                }
                area += this.area.Items[i].Text;
            }
        }
        string strSql;
        decimal p1, p2, p3;
        // Each price that fails to parse is saved as 0.
        decimal.TryParse(price1.Value, out p1);
        decimal.TryParse(price2.Value, out p2);
        decimal.TryParse(price3.Value, out p3);
        if (Request.QueryString["shipareaid"] != null)
        {
            // The existing row is read for its shippingid, which the redirect needs because only
            // shipareaid is in the URL.
            strSql = "select top 1 * from DB_Shippingarea where areaid=" + Convert.ToInt32(Request.QueryString["shipareaid"]) + "";
            DataTable ds = new DataTable();
            ds = access.GreatDs(strSql).Tables[0];
            string shippingid = ds.Rows[0]["shippingid"].ToString();

            strSql = "update DB_Shippingarea set areaname='" + re.replace(areaname.Value) + "',price1=" + p1 + ",price2=" + p2 + ",price3=" + p3 + ",area='" + re.replace(area.ToString()) + "' where areaid=" + Convert.ToInt32(Request.QueryString["shipareaid"]) + "";
            access.DoSql(strSql);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + shippingid + "';</script>");

            Response.End();
        }
        else
        {
            // All three parsed prices are stored; without shippingid in the query the row gets
            // shippingid 0.
            strSql = "Insert into DB_Shippingarea (areaname,price1,price2,price3,area,shippingid) values ('" + re.replace(areaname.Value) + "'," + p1 + "," + p2 + "," + p3 + ",'" + re.replace(area.ToString()) + "'," + Convert.ToInt32(Request.QueryString["shippingid"]) + ")";
            access.DoSql(strSql);
            Response.Write("<script language='javascript'>window.location.href='shipping_area.aspx?shippingid=" + Request.QueryString["shippingid"] + "';</script>");
            Response.End();
        }
    }
}
