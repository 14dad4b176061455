namespace PaymentSolution
{
    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton sbi;

        protected global::System.Web.UI.WebControls.Image imgIssuerBank1;

        protected global::System.Web.UI.WebControls.Image imgIssuerBank2;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton ICICI;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Axis;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Kotak;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton YES;
    }
}
