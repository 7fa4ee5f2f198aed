public partial class priretra_pay_shipping_area
{
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;

    /// <summary>
    /// ImageButton1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
}
