namespace PaymentSolution
{
    using System;
    using PaymentSolution.Utils;

    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // The logging methods write nothing while their directories are absent.
            CommonFunctions.CreateRootAndSubDirectoryDirectory();
        }
    }
}
