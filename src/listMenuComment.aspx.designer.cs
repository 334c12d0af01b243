public partial class MenuCommentSetting_listMenuComment
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl result;
}
