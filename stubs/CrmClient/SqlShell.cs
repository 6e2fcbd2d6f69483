// Part of the CRM client stand-in: the SQL shell of a project, which runs SQL on the project database as
// it is given and keeps the error of the last command.
using Mono.Data.Sqlite;

namespace CrmClient;

public partial class Project
{
    private SqlShell? sqlShell;
    public SqlShell SqlShell => sqlShell ??= new(this);
}

public class SqlShell(Project project)
{
    /// <summary>OLE DB's "the command contained one or more errors".</summary>
    public const int ErrorsInCommand = unchecked((int)0x80040E14);

    /// <summary>The error of the last command; all zero and empty after a command that succeeded.</summary>
    public OLEError LastError { get; private set; } = new();

    /// <summary>Runs the command and returns the rows it changed; on a failure -1 and the error in LastError.
    /// The stand-in's SQL knows no XTRACEREL, so no XTRACEREL failure can arise.</summary>
    public long ExecuteCommandRaw(string sqlCommand, bool xtraceRelFailureAsError = false)
    {
        try
        {
            using var command = project.Command(sqlCommand);
            var rows = command.ExecuteNonQuery();
            LastError = new();
            return rows;
        }
        catch (Exception e) when (e is SqliteException or ArgumentException)
        {
            var lines = e.Message.Split(['\n'], 2);
            LastError = new(ErrorsInCommand, e.Message, lines.Length > 1 ? lines[1].Trim() : "", (long?)(e as SqliteException)?.ErrorCode ?? 0);
            return -1;
        }
    }
}
