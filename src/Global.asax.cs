namespace ASP
{
    /// <summary>
    /// The application class; site/Global.asax makes it the application, as the page's ApplicationInstance expects.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
