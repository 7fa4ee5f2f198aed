public partial class priretra_shipping_shipping_add
{
    /// <summary>
    /// shippingname 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText shippingname;

    /// <summary>
    /// shippingcontent 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox shippingcontent;

    /// <summary>
    /// shippingpay 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText shippingpay;

    /// <summary>
    /// ispay 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ispay;

    /// <summary>
    /// payban 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText payban;

    /// <summary>
    /// author 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText author;
}
