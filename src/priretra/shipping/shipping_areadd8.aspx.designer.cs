public partial class priretra_shipping_shipping_areadd8
{
    /// <summary>
    /// areaname 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText areaname;

    /// <summary>
    /// price1 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText price1;

    /// <summary>
    /// price2 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText price2;

    /// <summary>
    /// price3 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText price3;

    /// <summary>
    /// area 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList area;

    /// <summary>
    /// Ddl_AreaOne 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox Ddl_AreaOne;

    /// <summary>
    /// Ddl_AreaTwo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox Ddl_AreaTwo;

    /// <summary>
    /// Ddl_AreaThree 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox Ddl_AreaThree;

    /// <summary>
    /// ImageButton1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
}
