using System.Configuration;

/// <summary>
/// The page's access to the database: dbManager on web.config's connection string.
/// </summary>
public class AccessDB
{
    public DBManager dbManager = new DBManager(ConfigurationManager.ConnectionStrings["ConnectionString"]);
}
