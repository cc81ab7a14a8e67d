/*
 * Runs commands against whichever database provider the connection string's provider name selects,
 * with that provider's factory creating the connection, parameters and adapter. Callers size the
 * parameter array with CreateParameters, fill each slot with AddParameters, then call
 * ExecuteDataSet, which attaches the whole array to a new command. The parameter array stays on
 * the instance between calls.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

/// <summary>
/// Runs commands through the DbProviderFactory that the connection string's providerName names.
/// </summary>
public class DBManager
{
    private DbProviderFactory factory;
    private DbConnection connection;
    private DbParameter[] parameters;

    public DBManager(ConnectionStringSettings settings)
    {
        factory = DbProviderFactories.GetFactory(settings.ProviderName);
        connection = factory.CreateConnection();
        connection.ConnectionString = settings.ConnectionString;
    }

    public void Open()
    {
        connection.Open();
    }

    public void CreateParameters(int paramsCount)
    {
        // Replaces any earlier array, dropping its parameters; with paramsCount 2, AddParameters
        // accepts only indexes 0 and 1.
        parameters = new DbParameter[paramsCount];
    }

    public void AddParameters(int index, string paramName, object objValue, ParameterDirection direction, int size = 0)
    {
        parameters[index] = factory.CreateParameter();
        parameters[index].ParameterName = paramName;
        parameters[index].Value = objValue;
        parameters[index].Direction = direction;
        parameters[index].Size = size;
    }

    /// <summary>
    /// Fills a DataSet from the command on the open connection, then closes it for the next Open.
    /// </summary>
    public DataSet ExecuteDataSet(CommandType commandType, string commandText)
    {
        DbCommand command = connection.CreateCommand();
        command.CommandType = commandType;
        command.CommandText = commandText;
        command.Parameters.AddRange(parameters);
        DbDataAdapter adapter = factory.CreateDataAdapter();
        adapter.SelectCommand = command;
        DataSet dataSet = new DataSet();
        try
        {
            adapter.Fill(dataSet);
        }
        finally
        {
            // Sits in finally so the connection closes even when Fill throws.
            connection.Close();
        }
        return dataSet;
    }
}
