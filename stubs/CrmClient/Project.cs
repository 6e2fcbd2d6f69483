// Stand-in for the CRM Windows client: an open project. Its data is a SQLite database: one table per
// view plus the client's own sys_ tables. SQL built here takes its values as parameters.
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace CrmClient;

public partial class Project : IDisposable
{
    internal readonly Application App;
    internal SqliteConnection? Connection;

    private Project(Application app, string filePath, string user)
    {
        App = app;
        FilePath = Path.GetFullPath(filePath);
        CurrentUser = user;
    }

    /// <summary>Creates a project database from SQL files (schema and rows), run in the given order.</summary>
    public static void Create(string filePath, params string[] sqlFiles)
    {
        if (File.Exists(filePath)) File.Delete(filePath);
        using var connection = new SqliteConnection($"Data Source={filePath};Version=3");
        connection.Open();
        foreach (var file in sqlFiles)
        {
            using var command = new SqliteCommand(File.ReadAllText(file), connection);
            command.ExecuteNonQuery();
        }
    }

    internal static Project Open(Application app, string filePath, string user, string password)
    {
        if (!File.Exists(filePath)) throw new COMException($"Das Projekt '{filePath}' wurde nicht gefunden.");
        var project = new Project(app, filePath, user);
        project.Connection = new SqliteConnection($"Data Source={project.FilePath};Version=3");
        project.Connection.Open();
        if (!Equals(project.Scalar("SELECT password FROM sys_users WHERE name = @p0", user), password))
        {
            project.Dispose();
            throw new COMException($"Die Anmeldung von '{user}' ist fehlgeschlagen: Benutzer oder Kennwort falsch.");
        }
        project.OnOpen();
        project.OpenNewViewByName(project.ViewConfigs.Item(1)!.Name);
        return project;
    }

    /// <summary>Work that other parts of the client do when a project opens.</summary>
    partial void OnOpen();

    /// <summary>Closes the project with its views: the main view, opened at login (the first view), and the others.</summary>
    public void Dispose()
    {
        ActiveViews.Items.Clear();
        ActiveViews.ActiveView = null;
        Connection?.Dispose();
        Connection = null;
        if (App.CurrentProject == this) App.CurrentProject = null;
    }

    #region Facts
    public string FilePath { get; }
    public string ProjectDir => Path.GetDirectoryName(FilePath)!;
    public string DatabaseName => Path.GetFileNameWithoutExtension(FilePath);
    public string CurrentUser { get; }
    public string Name => Info("Name");
    public string Title => Info("Title");
    public string ID => Info("ID");
    public string Description => Info("Description");
    public long DBSystemType => App.DBSystemType;
    public long DBSystemVersion => App.DBSystemVersion;
    public bool IsDirty => false;

    private string Info(string key) => Scalar("SELECT value FROM sys_project WHERE key = @p0", key) as string ?? "";
    #endregion

    #region Database
    /// <summary>A command on the project database; the values bind to @p0, @p1, …</summary>
    internal SqliteCommand Command(string sql, params object?[] values)
    {
        if (Connection == null) throw new COMException("Das Projekt ist geschlossen.");
        var command = new SqliteCommand(sql, Connection);
        for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue($"@p{i}", values[i] ?? DBNull.Value);
        return command;
    }

    internal object? Scalar(string sql, params object?[] values)
    {
        using var command = Command(sql, values);
        var result = command.ExecuteScalar();
        return result is DBNull ? null : result;
    }

    internal int Execute(string sql, params object?[] values)
    {
        using var command = Command(sql, values);
        return command.ExecuteNonQuery();
    }

    /// <summary>All rows, each as its columns by name.</summary>
    internal List<Dictionary<string, object?>> Query(string sql, params object?[] values)
    {
        using var command = Command(sql, values);
        using var reader = command.ExecuteReader();
        var rows = new List<Dictionary<string, object?>>();
        while (reader.Read())
        {
            var row = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            rows.Add(row);
        }
        return rows;
    }
    #endregion
}
